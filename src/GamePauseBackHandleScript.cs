/*
 * On start, sets the pause screen's sound button sprite from the stored "sound" setting, where
 * anything but "off" counts as on; its other callbacks have empty bodies, and gamePlay is not read
 * here.
 */
using UnityEngine;
using System;

public class GamePauseBackHandleScript : MonoBehaviour
{
	public GamePlayBackHandleScript gamePlay; 
	public GameObject SoundBtn;
	private UISlicedSprite bg;
	
	public GamePauseBackHandleScript() {
	}
	
	void Awake() {
	}
	
	void Start(){
		bg = SoundBtn.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
		if (PlayerPrefs.GetString("sound").Equals("off"))
		{
			bg.spriteName = "mute_button";
		} else {
			bg.spriteName = "sound_button";
		}
	}
	
	void OnEnable() {
	}
	
	void OnDisable() {
		
	}
	
	void Update(){		
	}

}
