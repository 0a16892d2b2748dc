/*
 * Lets the player pick up an object within MaxDistance. Hovering or a RayCastHit turns it yellow
 * and asks ItemData for its description, which comes back through SendDesc and shows as a tooltip.
 * Releasing E in range broadcasts AddItemInv with ItemID and InstanceID, and ItemData answers by
 * sending DestroyInteraction to this object. InstanceID comes from ItemData's SetInstance message.
 */
using UnityEngine;

public class InteractObject : MonoBehaviour {

	public int ItemID;
	private Color _defaultColor;
	private Transform _player;
	private string toolTipText;
	private bool GainedName = false;
	private bool ResetName = false;
	public float MaxDistance = 2.0f;
	public int InstanceID;

	void Start() {
		Messenger<string>.AddListener("SendDesc", GetItemDesc);
		// RayCastHit is a broadcast, so every listening object runs its own distance check in
		// response.
		Messenger<bool>.AddListener("RayCastHit", RayCastHit);
		Messenger<bool>.AddListener("DestroyInteraction", DestroyInteraction);
		Messenger<int>.AddListener("SetInstance", SetInstance);
		_player = GameObject.FindGameObjectWithTag("Player").transform;
		// The starting colour is read before any highlight so the un-highlight can restore it.
		_defaultColor = transform.renderer.material.GetColor("_Color");
	}

	void OnDisable() {
		Messenger<bool>.RemoveListener("RayCastHit", RayCastHit);
		Messenger<string>.RemoveListener("SendDesc", GetItemDesc);
		Messenger<bool>.RemoveListener("DestroyInteraction", DestroyInteraction);
		Messenger<int>.RemoveListener("SetInstance", SetInstance);
	}
	
	void LateUpdate() {
		// Clears the tooltip on the frame after the mouse leaves, once un-highlighting has reset
		// GainedName.
		if(!GainedName && ResetName) {
			toolTipText = null;
			Messenger<string, int>.Broadcast("Show Tooltip", toolTipText, 0);
			ResetName = false;
		}
	}
	
	void RayCastHit(bool none) {
		OnMouseOver();
	}

	public void OnMouseOver() {
		if(IsDistance())
			HighlightObject(true);
	}
	
	public void OnMouseExit() {
		HighlightObject(false);
		ResetName = true;
	}
	
	void ActivateObject() {
		if(IsDistance()) {
			Messenger<int, int>.Broadcast("AddItemInv", ItemID, InstanceID);
			Messenger<string, int>.Broadcast("Show Tooltip", toolTipText, 0);
		}			
	}
	
	void Update() {
		// GetKeyUp fires on release, so one press makes one pick-up attempt.
		if(Input.GetKeyUp(KeyCode.E) && IsDistance()) {
			ActivateObject();
		}
	}

	private void GetItemDesc(string itemDesc) {
		// SendDesc reaches every listener, so only the highlighted object that has not yet taken a
		// name adopts it.
		if(!GainedName && toolTipText!=itemDesc && transform.renderer.material.GetColor("_Color") == Color.yellow) {
			toolTipText = itemDesc;
			Messenger<string, int>.Broadcast("Show Tooltip", toolTipText, 1);
			GainedName = true;
		}
	}

	private void HighlightObject(bool Value) {		
		if(Value) {
			// Checking the colour first means AskDesc goes out once per highlight, not on every
			// hovered frame.
			if(transform.renderer.material.GetColor("_Color") != Color.yellow) {
				transform.renderer.material.SetColor("_Color", Color.yellow);
				Messenger<int>.Broadcast("AskDesc", ItemID);
			}
		}
		else {
			// GainedName resets only when a highlight is actually removed, so the next hover can
			// take the description again.
			if(transform.renderer.material.GetColor("_Color") != _defaultColor) {
				transform.renderer.material.SetColor("_Color", _defaultColor);
				GainedName = false;
			}
		}
	}
	
	private bool IsDistance() {
		if(GetDistance() <= MaxDistance)
			return true;
		return false;
	}
	
	private float GetDistance() {
		return Vector3.Distance(transform.position, _player.transform.position);
	}
	
	private void DestroyInteraction(bool doIt) {
		if(doIt)
			Destroy(transform.gameObject);
	}
	
	private void SetInstance(int NewID) {
		InstanceID = NewID;
	}
}
