/*
 * Owns the shared player data and numbers every Door-tagged object. Each frame it decays fear and
 * clamps it to the range 0 to MaxFear. Once five seconds have passed since the last
 * SendNewHintTime, it also blanks the hint tooltip.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalVars : MonoBehaviour {
	
	public PlayerClass _playerD;
	public float TicCount = 0;
	public List<Transform> _doorInstances;
	public float LastTime = 0.0f;
	
	// Use this for initialization
	void Start () {
		_playerD = new PlayerClass();
		
		foreach(GameObject D in GameObject.FindGameObjectsWithTag("Door")) {
			_doorInstances.Add(D.transform);
			// The count is read after adding, so doors are numbered from 1; Doors compares this
			// number with the DoorID of GetTrackLength.
			D.SendMessage("SetInstanceID", _doorInstances.Count);
		}
	}
	
	void OnEnable() {
		 Messenger<float>.AddListener("SendNewHintTime", GetHintTime);
	}
	
	void OnDisable () {
		Messenger<float>.RemoveListener("SendNewHintTime", GetHintTime);
	}
	
	void GetHintTime(float HintTime) {
		LastTime = HintTime;
	}
	
	// Update is called once per frame
	void Update () {
		HandleFearData();
	}
	
	void LateUpdate() {
		// Once the window has passed, this broadcast repeats every frame.
		if(Time.time >= LastTime+5.0f)
			Messenger<string, int>.Broadcast("Show Tooltip", string.Empty, 2);
	}
	
	void HandleFearData() {
		TicCount += Time.deltaTime;
		
		// Runs every two seconds, and only if no fear was added in the last five. Fear drops by 2
		// below 10 per cent fill, by 1 below 25, and FearSecs shrinks by 1. For example, FearSecs
		// 20 of MaxFear 100 is 20 per cent, so 1 is taken.
		if(TicCount >= 2.0f) {
			if(Time.time - _playerD.FearSecCount >= 5.0f) {
				// FearSecs as a per cent of MaxFear.
				float _percentFilled = _playerD.FearSecs/_playerD.MaxFear*100;
				
				if(_percentFilled < 10){
					_playerD.FearLevel -= 2.0f;
				}
				else if(_percentFilled < 25) {
					_playerD.FearLevel --;
				}
								
				if(_playerD.FearSecs > 0) {
					_playerD.FearSecs--;
				}
			}
			TicCount = 0;
		}
		
		if(_playerD.FearLevel >= _playerD.MaxFear)
			_playerD.FearLevel = _playerD.MaxFear;

		if(_playerD.FearLevel < 0)
			_playerD.FearLevel = 0;
	}
}
