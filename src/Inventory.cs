/*
 * One inventory slot with an item ID, a count and a decay value. ItemData treats ID 0 as an empty
 * slot, which is what the parameterless constructor creates.
 */
using UnityEngine;

public class Inventory {
	int _itemID;
	int _count;
	int _decay;
	
	public Inventory() {
		_itemID = 0;
		_count = 0;
		_decay = 100;
	}
	
	public Inventory(int id, int count, int decay) {
		_itemID = id;
		_count = count;
		_decay = decay;
	}
	
	public int Count {get{return _count;}set{_count = value;}}
	public int ID {get{return _itemID;}set{_itemID = value;}}
	public int Decay {get{return _decay;}set{_decay = value;}}
}
