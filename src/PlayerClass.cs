using UnityEngine;

/// <summary>
/// The player's fear, kept by GlobalVars and raised by FearObject.
/// </summary>
public class PlayerClass {
	
	/* Variables that I'll need */
	private float _fearLevel;
	private float _fearSecs;
	private float _fearSecCount;
	private float _maxFear;
	
	/* Constructors */
	public PlayerClass() {
		_fearLevel = 0.0f;
		_fearSecs = 0.0f;
		_fearSecCount = 0.0f;
		_maxFear = 100.0f;
	}
	
	/* Getter & Setter Properties */
	public float FearLevel { get {return _fearLevel;} set{_fearLevel = value;} }
	public float FearSecs { get {return _fearSecs;} set{_fearSecs = value;} }
	public float FearSecCount { get {return _fearSecCount;} set{_fearSecCount = value;} }
	public float MaxFear { get {return _maxFear;} set{_maxFear = value;} }
}
