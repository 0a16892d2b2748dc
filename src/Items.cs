/*
 * Catalogue record for one item type, exposing each field as a read-write property. ItemData reads
 * Desc for tooltips and CanTake to allow pick-up. It also reads Stack, Data1 as the stack cap,
 * Data2 as the pick-up branch and SoundFiel as the pick-up sound.
 */
using UnityEngine;
using System.Collections;

public class Items {
	/* Variables! */
	private string _name;
	private string _desc;
	private int _type;
	private bool _stack;
	private bool _canTake;
	private int _data1;
	private int _data2;
	private string _data3;
	private string _prefabName;
	private int _iconName;
	private int _soundFile;
	
	/* Constructors! */
	public Items() {
		_name = "Nameless";
		_desc = "No Description";
		_type= 0;
		_stack = false;
		_data1 = 0;
		_data2 = 0;
		_data3 = string.Empty;
		_soundFile = 0;
	}
	
	public Items(string name, string desc, int type, bool stack, int data1, int data2, string data3, string prefab, bool canTake, int icon, int sound) {
		_name = name;
		_desc = desc;
		_type = type;
		_stack = stack;
		_data1 = data1;
		_data2 = data2;
		_data3 = data3;
		_prefabName = prefab;
		_canTake = canTake;
		_iconName = icon;
		_soundFile = sound;
	}
		
	public int SoundFiel {get{return _soundFile;}set{_soundFile = value;}}
	public string Name {get{return _name;}set{_name = value;}}
	public string Desc {get{return _desc;}set{_desc = value;}}
	public int Type {get{return _type;}set{_type = value;}}
	public int Data1 {get{return _data1;}set{_data1 = value;}}
	public int Data2 {get{return _data2;}set{_data2 = value;}}
	public string Data3 {get{return _data3;}set{_data3 = value;}}
	public bool Stack {get{return _stack;}set{_stack = value;}}
	public string Prefab {get{return _prefabName;}set{_prefabName = value;}}
	public bool CanTake {get{return _canTake;}set{_canTake = value;}}
	public int Icon {get{return _iconName;}set{_iconName = value;}}
}
