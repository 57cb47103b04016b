/*
 * Settings panel for touch sensitivity, stored in the "Touch" preference. A value of 1 means low
 * and 0 means high. The two sprites act as a pair of check boxes, and only one ever shows the
 * arrow. Escape just hides the panel, while the home button also reactivates the main menu.
 */
using UnityEngine;

public class TouchSelectHud : MonoBehaviour {
	public	UISprite LowSensecheckedSprite;
	public	UISprite HighSensecheckedSprite;
	
	public	GameObject mainMenuHud;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {
		if ( PlayerPrefs.GetInt("Touch")==1 ) {
			LowSensecheckedSprite.spriteName = "box-with-arrow";
			HighSensecheckedSprite.spriteName = "blank";
		} else if ( PlayerPrefs.GetInt("Touch")==0 ) {
			LowSensecheckedSprite.spriteName = "blank";
			HighSensecheckedSprite.spriteName = "box-with-arrow";
		}
	}
	
	// Update is called once per frame
	void Update () {
		if ( Input.GetKeyDown ( KeyCode.Escape ) ) {
					gameObject.SetActiveRecursively ( false );
		}
	
	}
	
	void HighSensetivityClick () {
		PlayerPrefs.SetInt ( "Touch" , 0 );
		LowSensecheckedSprite.spriteName = "blank";
		HighSensecheckedSprite.spriteName = "box-with-arrow";
	}
	void LowSensetivityClick () {
		PlayerPrefs.SetInt ( "Touch" , 1 );
		LowSensecheckedSprite.spriteName = "box-with-arrow";
		HighSensecheckedSprite.spriteName = "blank";
	}
	void HomeBtnClick () {
		gameObject.SetActiveRecursively ( false );
		mainMenuHud.SetActiveRecursively ( true );
		
	}
}
