using UnityEngine;
using System.Collections;

/// <summary>
/// Animates a tornado by cycling the renderer's main texture through tex[0] to tex[3], every 0.05
/// seconds, for as long as the coroutine runs. The loop starts each time the object is enabled, and
/// again when TornedoPower is called.
/// </summary>
public class Tornado : MonoBehaviour {
	public	Texture2D[] tex;			
	private	MainScript mainScript;
	
	// Use this for initialization
	void Start () {
		mainScript = GameObject.Find ( "GameManager" ).GetComponent<MainScript>();
	}
	
	void OnEnable () {
		StartCoroutine ( ShowTornado ( ) );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void TornedoPower () {
		StartCoroutine ( ShowTornado( ) );
	}
	IEnumerator ShowTornado () {
		Debug.Log("coroutine ");
		int j = 0  ;
		
		while ( true ) {
				renderer.material.mainTexture =	tex[j] ;
				yield return new WaitForSeconds (0.05f );
				j++ ;
				// The index wraps at 4, so tex must hold at least four textures or tex[j] will
				// throw.
				if ( j == 4 )  {
					j = 0 ;
				}
		
		}
		
	}
}
