/*
 * Plays an end animation and an audio track when something enters this trigger, provided the
 * required item ID is found. The check covers the first 20 slots of the ItemData located in Start.
 */
using UnityEngine;

public class EndGame : MonoBehaviour {
	
	public string _endAnimation;
	private Transform _player;
	public int _endAudioTrack;
	
	public int KeyReqIdThang;
	
	private ItemData _playerInventory;
	
	// Use this for initialization
	void Start () {
		_player = GameObject.FindGameObjectWithTag ("Player").transform;
		_playerInventory = (ItemData)FindObjectOfType(typeof(ItemData));
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter() {
		if(HasKeyReq()){
			_player.animation.Play(_endAnimation);
			Messenger<int, bool>.Broadcast("PlayPlayerSound", _endAudioTrack, true);
		}
	}
	
	private bool HasKeyReq()
	{
		// Reads slots 0 to 19, so the inventory must hold at least 20 slots; ItemData builds
		// MaxInventory slots, 20 by default.
		for (int i=0; i<20; i++) {
			if(_playerInventory._invData[i].ID == KeyReqIdThang)
				return true;		
		}
		return false;
	}
}
