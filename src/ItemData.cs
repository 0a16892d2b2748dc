/*
 * Holds the item catalogue and the player's inventory slots, and serves item requests sent through
 * Messenger. Start numbers every Object-tagged instance from 1, builds 20 default Items and
 * MaxInventory empty slots, and fills catalogue entries by index. Only after that does it register
 * the AskDesc, AddItemInv and RemoveItemInv listeners. An item ID is its catalogue index, and
 * AddItemInv picks its path from the item's Data2. When an item is stored, the picked-up instance
 * is told to destroy itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemData : MonoBehaviour {

	/// <summary>
	/// Indexed directly by item ID; entry 0 keeps its defaults, and AddItemInv rejects ID 0.
	/// </summary>
	public List<Items> _itemData;
	public List<Inventory> _invData;
	public int MaxInventory = 20;
	/// <summary>
	/// Position i holds the instance numbered i+1, which is why AddToInv and AddToSlot index with
	/// InstanceID-1.
	/// </summary>
	private List<Transform> _instances;
	
	void Start () {
		_itemData = new List<Items>();
		_invData = new List<Inventory>();
		_instances = new List<Transform>();
		
		foreach(GameObject T in GameObject.FindGameObjectsWithTag("Object")) {
			_instances.Add(T.transform);
			T.SendMessage("SetInstance", _instances.Count);
		}
		
		// Only IDs 0 to 19 exist; any other ID given to GetDesc or AddItemInv is out of range for
		// the list.
		for(int i=0; i<20; i++)
			_itemData.Add(new Items());
			
		for(int u=0; u<MaxInventory; u++)
			_invData.Add(new Inventory());
		
		//Keys
		_itemData[1].Name = string.Empty;
		_itemData[1].Desc = "A Small Gold Key";
		_itemData[1].Stack = false;
		_itemData[1].Prefab = string.Empty;
		_itemData[1].CanTake = true;
		_itemData[1].Icon = 0;
		_itemData[1].Data1 = 5;
		_itemData[1].Data2 = 0;
		_itemData[1].Data3 = string.Empty;
		_itemData[1].Type = 1;
		_itemData[1].SoundFiel = 17;
		
		//Keys
		_itemData[2].Name = string.Empty;
		_itemData[2].Desc = "A Small Brown Key";
		_itemData[2].Stack = false;
		_itemData[2].Prefab = string.Empty;
		_itemData[2].CanTake = true;
		_itemData[2].Icon = 1;
		_itemData[2].Data1 = 5;
		_itemData[2].Data2 = 0;
		_itemData[2].Data3 = string.Empty;
		_itemData[2].Type = 1;
		_itemData[2].SoundFiel = 9;
		
		//Keys
		_itemData[3].Name = string.Empty;
		_itemData[3].Desc = "A Small Grey Key";
		_itemData[3].Stack = false;
		_itemData[3].Prefab = string.Empty;
		_itemData[3].CanTake = true;
		_itemData[3].Icon = 2;
		_itemData[3].Data1 = 5;
		_itemData[3].Data2 = 0;
		_itemData[3].Data3 = string.Empty;
		_itemData[3].Type = 1;
		
		//Keys
		_itemData[4].Name = string.Empty;
		_itemData[4].Desc = "A Small Red Key";
		_itemData[4].Stack = false;
		_itemData[4].Prefab = string.Empty;
		_itemData[4].CanTake = true;
		_itemData[4].Icon = 3;
		_itemData[4].Data1 = 5;
		_itemData[4].Data2 = 0;
		_itemData[4].Data3 = string.Empty;
		_itemData[4].Type = 1;
		_itemData[4].SoundFiel = 20;
		
		_itemData[5].Name = string.Empty;
		_itemData[5].Desc = "A long Wooden Plank";
		_itemData[5].Stack = false;
		_itemData[5].Prefab = string.Empty;
		_itemData[5].CanTake = true;
		_itemData[5].Icon = 4;
		_itemData[5].Data1 = 5;
		_itemData[5].Data2 = 0;
		_itemData[5].Data3 = string.Empty;
		_itemData[5].Type = 1;
		_itemData[5].SoundFiel = 14;
		
		_itemData[6].Name = string.Empty;
		_itemData[6].Desc = "An Ordinary Chair";
		_itemData[6].Stack = false;
		_itemData[6].Prefab = string.Empty;
		_itemData[6].CanTake = true;
		_itemData[6].Icon = 5;
		_itemData[6].Data1 = 5;
		_itemData[6].Data2 = 0;
		_itemData[6].Data3 = string.Empty;
		_itemData[6].Type = 1;
		
		_itemData[7].Name = string.Empty;
		_itemData[7].Desc = "A Foot Stool";
		_itemData[7].Stack = false;
		_itemData[7].Prefab = string.Empty;
		_itemData[7].CanTake = true;
		_itemData[7].Icon = 6;
		_itemData[7].Data1 = 5;
		_itemData[7].Data2 = 0;
		_itemData[7].Data3 = string.Empty;
		_itemData[7].Type = 1;
		_itemData[7].SoundFiel = 19;
		
		_itemData[8].Name = string.Empty;
		_itemData[8].Desc = "A Can of Bug Spray";
		_itemData[8].Stack = false;
		_itemData[8].Prefab = string.Empty;
		_itemData[8].CanTake = true;
		_itemData[8].Icon = 7;
		_itemData[8].Data1 = 5;
		_itemData[8].Data2 = 0;
		_itemData[8].Data3 = string.Empty;
		_itemData[8].Type = 1;
		_itemData[8].SoundFiel = 10;
		
		_itemData[9].Name = string.Empty;
		_itemData[9].Desc = "Your FlashLight";
		_itemData[9].Stack = false;
		_itemData[9].Prefab = string.Empty;
		_itemData[9].CanTake = true;
		_itemData[9].Icon = 8;
		_itemData[9].Data1 = 5;
		_itemData[9].Data2 = 0;
		_itemData[9].Data3 = string.Empty;
		_itemData[9].Type = 1;
		_itemData[9].SoundFiel = 1;
		
		_itemData[10].Name = string.Empty;
		_itemData[10].Desc = "A Battery";
		_itemData[10].Stack = false;
		_itemData[10].Prefab = string.Empty;
		_itemData[10].CanTake = true;
		_itemData[10].Icon = 9;
		_itemData[10].Data1 = 5;
		// Data2 of 1 sends this item down AddItemInv's first branch. That branch stores it only
		// when no slot holds a battery with count under Data1, so while one is held another
		// pick-up does nothing.
		_itemData[10].Data2 = 1;
		_itemData[10].Data3 = string.Empty;
		_itemData[10].Type = 1;
		
		_itemData[11].Name = string.Empty;
		_itemData[11].Desc = "Collectable";
		// Stackable, so pick-ups merge into one slot up to Data1: the sixth collectable opens a
		// second slot.
		_itemData[11].Stack = true;
		_itemData[11].Prefab = string.Empty;
		_itemData[11].CanTake = true;
		_itemData[11].Icon = 10;
		_itemData[11].Data1 = 5;
		_itemData[11].Data2 = 0;
		_itemData[11].Data3 = string.Empty;
		_itemData[11].Type = 5;
		
		_itemData[12].Name = string.Empty;
		_itemData[12].Desc = "Press E to Place the Stool";
		_itemData[12].Stack = false;
		_itemData[12].Prefab = string.Empty;
		_itemData[12].CanTake = true;
		_itemData[12].Data1 = 0;
		// Data2 of 2 makes this entry the stool-placement action, not a stored item.
		_itemData[12].Data2 = 2;
		_itemData[12].Data3 = string.Empty;
		_itemData[12].Type = 5;
		
		_itemData[13].Name = string.Empty;
		_itemData[13].Desc = "Press E to place the chair";
		_itemData[13].Stack = false;
		_itemData[13].Prefab = string.Empty;
		_itemData[13].CanTake = true;
		_itemData[13].Data1 = 5;
		// Data2 of 3 routes to the chair-placement branch.
		_itemData[13].Data2 = 3;
		_itemData[13].Data3 = string.Empty;
		_itemData[13].Type = 5;
		
		AddListeners();
	}
	
	private void AddListeners() {
		Messenger<int>.AddListener("AskDesc", GetDesc);
		Messenger<int, int>.AddListener("AddItemInv", AddItemInv);
		Messenger<int>.AddListener("RemoveItemInv", RemoveItemInv);
	}
	
	private void OnDisable() {
		Messenger<int>.RemoveListener("AskDesc", GetDesc);
		Messenger<int, int>.RemoveListener("AddItemInv", AddItemInv);
		Messenger<int>.RemoveListener("RemoveItemInv", RemoveItemInv);
	}
	
	private void GetDesc(int id) {
		// The reply is a broadcast to every SendDesc listener, not an answer to the object that
		// asked.
		Messenger<string>.Broadcast("SendDesc", _itemData[id].Desc);
	}
	
	private void AddItemInv(int id, int instanceID) {		
		// Rejects ID 0, the empty-slot marker, and any item whose CanTake is false.
		if(id > 0 && _itemData[id].CanTake) {
			if(_itemData[id].Data2 == 1) {
				if(FindStackSlot(id) == -1) {
					if(FirstOpenSlot() != -1)
						AddToInv(id, FirstOpenSlot(), instanceID);
					else
						NoRoomInv();
				}
			}
			else if(_itemData[id].Data2 == 2) {
				//stool stuff
				if(HasTheStool()){
					Messenger<string, int>.Broadcast("Show Tooltip", "You set the footstool down", 2);
					// Clones the object named Stool at the trigger's position and enables the
					// stool's top and ramp colliders. It then turns off pick-up on the clone,
					// destroys the trigger, and removes item 7, the foot stool.
					GameObject tmpStool = (GameObject)Instantiate(GameObject.Find("Stool"), GameObject.Find("SetStoolTrigger").transform.position, Quaternion.identity);
					GameObject.Find("stool_top").transform.collider.enabled = true;
					GameObject.Find("stool_ramp4").transform.collider.enabled = true;
					tmpStool.GetComponent<InteractObject>().enabled = false;
					Destroy(GameObject.Find("SetStoolTrigger"));
					RemoveItemInv(7);
				}
			}
			else if(_itemData[id].Data2 == 3) {
				if(HasChair()){
					Messenger<string, int>.Broadcast("Show Tooltip", "You set the chair down", 2);
					// Same steps as the stool, but the clone is made from the object named stool
					// and the colliders are the chair's; item 6, the chair, is removed.
					GameObject tmpStool = (GameObject)Instantiate(GameObject.Find("stool"), GameObject.Find("chair_trigger_zone").transform.position, Quaternion.identity);
					Debug.Log(tmpStool.transform.renderer.enabled);
					GameObject.Find("chair_top").transform.collider.enabled = true;
					GameObject.Find("chair_ramp2").transform.collider.enabled = true;
					GameObject.Find("chair_ramp1").transform.collider.enabled = true;
					tmpStool.GetComponent<InteractObject>().enabled = false;
					Destroy(GameObject.Find("chair_trigger_zone"));
					RemoveItemInv(6);
				}
			}
			else {
				// A stackable item first tops up a stack below its cap, and only then takes a new
				// empty slot.
				if(_itemData[id].Stack){
					if(FindStackSlot(id) != -1)
						AddToSlot(id, FindStackSlot(id), 1, instanceID);
					else if(FirstOpenSlot() != -1)
						AddToInv(id, FirstOpenSlot(), instanceID);
					else
						NoRoomInv();
				}
				else if(InventoryCount() < _invData.Count){
					if(FirstOpenSlot() != -1)
						AddToInv(id, FirstOpenSlot(), instanceID);
					else
						NoRoomInv();
				}
				else 
					NoRoomInv();
			}
		}
	}
	
	/// <summary>
	/// Counts slots whose ID is nonzero.
	/// </summary>
	private int InventoryCount() {
		int _invCount = 0;
		for(int i=0; i<_invData.Count; i++) {
			if(_invData[i].ID != 0) {
				_invCount += 1;
			}
		}
		return _invCount;
	}
	
	/// <summary>
	/// Returns the lowest empty index, or -1 when every slot is taken.
	/// </summary>
	private int FirstOpenSlot() {
		//first slot empty!
		for(int i=0; i<_invData.Count; i++) {
			if(_invData[i].ID == 0) {
				return i;	
			}
		}
		return -1;
	}
	
	private void NoRoomInv() {
		Messenger<string, int>.Broadcast("Show Tooltip", "No room homie", 2);
		/* use to broadcast no room in inventory */
	}
	
	/// <summary>
	/// With Data1 5, a slot holding 4 of the item is returned, while one holding 5 is skipped.
	/// </summary>
	private int FindStackSlot(int ItemID) {
		for(int i=0; i<_invData.Count; i++) {
			if(_invData[i].ID == ItemID && _invData[i].Count < _itemData[ItemID].Data1)
				return i;
		}
		return -1;
	}
	
	/// <summary>
	/// Adds cnt to an existing stack and removes the picked-up instance from the scene.
	/// </summary>
	private void AddToSlot(int ItemID, int ItemSlot, int cnt, int InstanceID) {
		Debug.Log("4");
		_invData[ItemSlot].Count += cnt;
		_instances[InstanceID-1].gameObject.SendMessage("DestroyInteraction", true);
	}
	
	/// <summary>
	/// Plays the item's sound if it has one, overwrites the slot with the ID and a count of 1, then
	/// removes the picked-up instance.
	/// </summary>
	private void AddToInv(int ItemID, int Slot, int InstanceID) {
		if(_itemData[ItemID].SoundFiel > 0)
			Messenger<int, bool>.Broadcast("PlayPlayerSound", _itemData[ItemID].SoundFiel, true);
		
		_invData[Slot].ID = ItemID;
		_invData[Slot].Count = 1;
		_instances[InstanceID-1].gameObject.SendMessage("DestroyInteraction", true);
	}
	
	/// <summary>
	/// Takes one unit from the first slot with this ID; the last unit resets the slot to empty. An
	/// ID that is not held changes nothing.
	/// </summary>
	private void RemoveItemInv(int id) {
		/* take item from inventory */
		for(int i=0; i<_invData.Count; i++) {
			if(_invData[i].ID == id) {
				if(_invData[i].Count > 1) {
					_invData[i].Count--;
				}
				else {
					_invData[i].Count = 0;
					_invData[i].ID = 0;
				}
				return;
			}
		}
	}
	
	/// <summary>
	/// Reads slots 0 to 19 for item 7, so MaxInventory must be at least 20.
	/// </summary>
	private bool HasTheStool() {
		for (int i=0; i<20; i++) {
			if(_invData[i].ID == 7)
				return true;		
		}
		return false;
	}
	
	/// <summary>
	/// Same scan for item 6, the chair.
	/// </summary>
	private bool HasChair() {
		for (int i=0; i<20; i++) {
			if(_invData[i].ID == 6)
				return true;		
		}
		return false;
	}
}
