/*
 * Runs once at launch. It initialises advertising only when the "showAad" preference is 0, and an
 * unset key also reads as 0. It always initialises billing. It then shows two splash textures for
 * one second each before loading the "templeRun" scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour {
	public	GameObject splashGo ;
	public	Texture2D[] tex;
	void Start () {
		if ( PlayerPrefs.GetInt("showAad") ==0 ) {
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID" );
		StartApp.StartAppWrapper.loadAd();
		}
		// In-App Billing Initialisation on Android
		IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
		DontDestroyOnLoad ( gameObject );
		// The coroutine is started by its string name, so renaming the await method stops the
		// splash sequence.
		StartCoroutine("await");
		
	} 
	public	IEnumerator await () {
		splashGo.GetComponent<UITexture>().mainTexture = tex[0] ;
		yield return new WaitForSeconds (1);
		splashGo.GetComponent<UITexture>().mainTexture = tex[1] ;
		yield return new WaitForSeconds (1);
		Application.LoadLevel ( "templeRun" );
	}
	
	
}
