/*
 * Plain holder for a fear source's starting fear, fear per second and cooldown, each exposed as a
 * settable property.
 */
using UnityEngine;

public class FearEngine {
	
	/* Variables that I'll need */
	private float _initialFear;
	private float _fearPerSec;
	private int _coolDown;
	
	/* Constructors */
	public FearEngine() {
		_initialFear = 0.0f;
		_fearPerSec = 0.0f;
		_coolDown = 40;
	}
	
	public FearEngine(float initFear, float secFear, int coolDown) {
		_initialFear = initFear;
		_fearPerSec = secFear;
		_coolDown = coolDown;
	}
		
	/* Getter & Setter Properties */
	public float InitialFear { get {return _initialFear;} set{_initialFear = value;} }
	public float FearPerSecond { get { return _fearPerSec;} set {_fearPerSec = value;}}
	public int CoolDown {get {return _coolDown;} set{_coolDown = value;}}
}
