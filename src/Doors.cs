/*
 * Swings a door around PivotPoint when the player presses E in range, and gates locked doors on an
 * inventory key. Tooltips and sounds go out as Messenger broadcasts. InDoorRange sets InRange and
 * shows or clears the prompt. Update checks the key and sets Moveing. LateUpdate then rotates the
 * door each frame until its local Y angle falls inside a 5 degree band of the target, and flips
 * Open. Start finds the player and the inventory, and the distance and key checks read both.
 */
using UnityEngine;
using System.Collections;

public class Doors : MonoBehaviour {
	
	public Transform PivotPoint;
		
	public float MoveSpeed = 10.0f;
	/// <summary>
	/// Local Y angle in degrees that the door swings to when opening; closing heads back toward 0.
	/// </summary>
	public float MaxRot = 0.0f;
	/// <summary>
	/// 0 means unlocked; any other value must equal the ID of an inventory item for the door to
	/// move.
	/// </summary>
	public int KeyReq = 0;
	public bool Open;
	public bool Moveing;
	private short RotAxis;
	private bool InRange;
	private bool SentTip;
	public int DoorType;
	private Transform _player;
	public int DoorOpenSoundID = 5;
	private bool PlayingOpenSound = false;
	public int InstanceNum = 0;
	public AudioClip LockedDoorSnd;
	/// <summary>
	/// When true, pressing E on a locked door without the key plays LockedDoorSnd at the door's
	/// position.
	/// </summary>
	public bool PlayTheDoorLockSoundMoustacheEffectForTheLockedDoorInQuestion =false;
	
	// Use this for initialization
	void Start () {
		_player = GameObject.Find("Player").transform;
		_playerInventory = (ItemData)FindObjectOfType(typeof(ItemData));
	}
	
	void OnEnable() {
		Messenger<bool>.AddListener("InDoorRange", InDoorRange);
		Messenger<float, int>.AddListener("GetTrackLength", GotTheLength);
		Messenger<int>.AddListener("SetInstance", SetInstanceID);
		Messenger<bool>.AddListener("ChangeDoor", ChangeTheDoor);
	}
	
	void OnDisable() {
		Messenger<bool>.RemoveListener("InDoorRange", InDoorRange);
		Messenger<float, int>.RemoveListener("GetTrackLength", GotTheLength);
		Messenger<int>.RemoveListener("SetInstance", SetInstanceID);
		Messenger<bool>.RemoveListener("ChangeDoor", ChangeTheDoor);
	}
	
	void ChangeTheDoor(bool ShouldOpen) {
		// The flag is inverted because LateUpdate swings toward MaxRot when Open is false; passing
		// true therefore opens the door.
		Open = !ShouldOpen;
		Moveing = true;
	}
	
	void SetInstanceID(int NewID) {
		InstanceNum = NewID;
	}
		
	/// <summary>
	/// Every door receives this broadcast, so only the door whose InstanceNum equals DoorID plays
	/// the sound.
	/// </summary>
	public void GotTheLength(float TrackLength, int DoorID) {
		if(DoorID == InstanceNum) {
			StartCoroutine(PlayOpenSound(TrackLength));
		}
	}
	
	/// <summary>
	/// PlayingOpenSound blocks overlapping plays until TrackLength seconds pass; a request made
	/// meanwhile does nothing.
	/// </summary>
	IEnumerator PlayOpenSound(float TrackLength) {
		if(!PlayingOpenSound) {
			PlayingOpenSound = true;
			Messenger<int, bool>.Broadcast("PlayPlayerSound", DoorOpenSoundID, true);
			yield return new WaitForSeconds(TrackLength);
			PlayingOpenSound = false;
		}
	}
	
	void LateUpdate() {
		if(Moveing){
			if(!Open){
				// Euler angles come back in the 0 to 360 range, so with MaxRot 90 the door keeps
				// turning until y lies strictly between 85 and 95.
				if (transform.localEulerAngles.y <= MaxRot-5 || transform.localEulerAngles.y >= MaxRot+5)
					transform.RotateAround (PivotPoint.position, -Vector3.up, MoveSpeed * Time.deltaTime); 
				else {
					// Reaching the target also clears InRange, so the player must come back into
					// range before E works again.
					Moveing = false;
					Open = true;
					InRange = false;
				}
			}
			else
			{
				// Keeps turning until y drops below 5, then marks the door closed.
				if (transform.localEulerAngles.y >= 5 || transform.localEulerAngles.y <= -5)
					transform.RotateAround (PivotPoint.position, Vector3.up, MoveSpeed * Time.deltaTime); 
				else {
					Moveing = false;
					Open = false;
					InRange = false;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Any E press in range clears the tooltip, including a press on a locked door.
		if(Input.GetKeyDown(KeyCode.E) && InRange){	
			Messenger<string, int>.Broadcast("Show Tooltip", string.Empty, 0);	
			if (KeyReq == 0){
				if(!Moveing)
					Moveing = true;
			}
			else {
				if (HasKey()){
					if(!Moveing)
						Moveing = true;
				}
				else {
					if(PlayTheDoorLockSoundMoustacheEffectForTheLockedDoorInQuestion)
						AudioSource.PlayClipAtPoint(LockedDoorSnd, transform.position);
				}
			}
		}
	}
	
	/// <summary>
	/// Empty slots hold ID 0; both callers only get here with a nonzero KeyReq.
	/// </summary>
	private bool HasKey() {		
		for(int i=0; i < _playerInventory._invData.Count; i++){
			if(_playerInventory._invData[i].ID == KeyReq)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Found once in Start; HasKey scans its slot list.
	/// </summary>
	private ItemData _playerInventory;
	private void InDoorRange(bool InRangeDoor) {
		InRange = InRangeDoor;	
		// The range message reuses the mouse handlers for the tooltip and its reset.
		if(InRangeDoor)			
			OnMouseOver();
		else
			OnMouseExit();
	}

	/// <summary>
	/// SentTip stops the tooltip from being re-sent on every call until OnMouseExit clears it. A
	/// player more than 3 units away gets a full reset instead.
	/// </summary>
	void OnMouseOver() {
		if(IsDistance()) {
			if(KeyReq > 0 && !HasKey()) {
				if(!SentTip) {
					Messenger<string, int>.Broadcast("Show Tooltip", "Dayum thats locked, bro", 1);
					SentTip = true;
				}
			}
			else
			{
				if(!SentTip) {
					if(!Open)
						Messenger<string, int>.Broadcast("Show Tooltip", "Press E to open", 1);
					else
						Messenger<string, int>.Broadcast("Show Tooltip", "Press E to close", 1);
					SentTip = true;
				}
			}
		}
		else
			OnMouseExit();
	}
	
	/// <summary>
	/// Blanks the tooltip and drops InRange, so E does nothing until range is reported again.
	/// </summary>
	void OnMouseExit() {
		Messenger<string, int>.Broadcast("Show Tooltip", string.Empty, 0);
		SentTip = false;
		InRange = false;
	}
	
	private bool IsDistance() {
		if (GetDistance() <= 3.0f)
			return true;
		return false;
	}
	
	private float GetDistance() {
		return Vector3.Distance(transform.position, _player.transform.position);
	}
}
