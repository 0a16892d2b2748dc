using UnityEngine;
using System.Collections;

/// <summary>
/// Catalogue entry for one item type; Data1 is the stack limit and Data2 selects the pickup
/// behaviour in ItemData.
/// </summary>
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
		// The default constructor leaves the prefab name null, the take flag false and the icon 0,
		// so callers set these themselves.
		_name = "Nameless";
		_desc = "No Description";
		_type= 0;
		_stack = false;
		_data1 = 0;
		_data2 = 0;
		_data3 = string.Empty;
		_soundFile = 0;
	}
	
	/// <summary>
	/// Arguments map to fields in the order they are written, prefab before the take flag.
	/// </summary>
	public Items(string na_me, string de_sc, int ty_pe, bool st_ack, int da_ta1, int da_ta2, string da_ta3, string pre_fab, bool ca_n, int ic_on, int sou_nd) {
		_name = na_me;
		_desc = de_sc;
		_type = ty_pe;
		_stack = st_ack;
		_data1 = da_ta1;
		_data2 = da_ta2;
		_data3 = da_ta3;
		_prefabName = pre_fab;
		_canTake = ca_n;
		_iconName = ic_on;
		_soundFile = sou_nd;
	}
		
	/// <summary>
	/// SoundFiel of 0 means AddToInv plays no pickup sound.
	/// </summary>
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
