/*
 * Raises the player's fear on the shared GlobalVars data while active and while the player is
 * within MaxDistance. Mouse hover or an ActivateFear broadcast turns it on. LateUpdate counts
 * frames in FearCount, and on the first counted frame applies a distance-scaled burst plus
 * FearPerSecond. After that it adds FearPerSecond once per second, until TicCount reaches Cooldown
 * and the cycle restarts with a new burst.
 */
using UnityEngine;

public class FearObject : MonoBehaviour {
	
	private FearEngine _fearData;
	public float InitialFear;
	public float FearPerSecond;
	public int Cooldown = 45;
	private int FearCount = 0;
	public float MaxDistance = 15.0f;
	private Transform _playerChar;
	private float TicCount = 0;
	public AudioClip FearSound;
	private bool FearActive = false;
	
	private GlobalVars _playerData;
	
	// Use this for initialization
	void Start () {
		_fearData = new FearEngine();
		_fearData.InitialFear = InitialFear;
		_fearData.FearPerSecond = FearPerSecond;
		
		_playerData = (GlobalVars)FindObjectOfType(typeof(GlobalVars));
		_playerChar = GameObject.Find("Player").transform;
	}
	
	void OnEnable() {
		Messenger<bool>.AddListener("ActivateFear", ActivateFear);
	}
	
	void OnDisable() {
		Messenger<bool>.RemoveListener("ActivateFear", ActivateFear);
	}
	
	void LateUpdate () {
		if(FearActive) {
			if(TicCount >= Cooldown){
				TicCount = 0;
				FearCount = 0;
			}
			else {
				FearCount++;
			}
			
			if(IsDistance()) {
				// Distance over MaxDistance, so the burst grows with distance: at 7.5 of 15 the
				// factor is 0.5, giving half of InitialFear.
				float _distModifier = GetDistance()/MaxDistance;
				
				if(FearCount == 1) {
					_playerData._playerD.FearLevel += InitialFear*_distModifier;
					_playerData._playerD.FearLevel += FearPerSecond;
					_playerData._playerD.FearSecs += FearPerSecond;
					_playerData._playerD.FearSecCount = Time.time;
					
					AudioSource.PlayClipAtPoint(FearSound, transform.position);
				}
				else {
					TicCount += Time.deltaTime;
					// FearSecCount stores the time of the last increase on the shared player data;
					// GlobalVars reads it to delay fear decay.
					if(Time.time - _playerData._playerD.FearSecCount >= 1.0f) {
						_playerData._playerD.FearLevel += FearPerSecond;
						_playerData._playerD.FearSecCount = Time.time;
					}
				}
			}
		}
	}

	void ActivateFear(bool pointless) {
		if(!FearActive) {
			FearActive = true;
		}
	}

	/// <summary>
	/// FearCount and TicCount are not reset, so reactivating resumes mid-cycle with no new burst
	/// until the cooldown completes.
	/// </summary>
	void RemoveFear() {
		TicCount += Time.deltaTime*2;
		FearActive = false;
	}
	
	void OnMouseEnter() {
		if(GetDistance() <= MaxDistance)
			ActivateFear(false);
	}
	
	void OnMouseExit() {
		RemoveFear();
	}
	
	private float GetDistance() {
		return Vector3.Distance(transform.position, _playerChar.position);
	}
	
	private bool IsDistance() {
		if(GetDistance() <= MaxDistance)
			return true;
		return false;
	}
}
