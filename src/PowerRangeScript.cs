using UnityEngine;
using System.Collections;

/// <summary>
/// Recycles the track behind the player as objects leave this trigger volume. When a DestroyPoint
/// exits, CreateScript is asked to build the next platform join and the point's parent segment is
/// destroyed 1.5 seconds later. Obstacles hide their parent object. Coins and power-ups hide only
/// themselves. Zombies are destroyed after the same 1.5 second delay. Start must find a
/// "GameManager" object carrying CreateScript before the first exit.
/// </summary>
public class PowerRangeScript : MonoBehaviour {
	private	CreateScript createScript;
	
	// Use this for initialization
	void Start () {
		createScript = GameObject.Find("GameManager").GetComponent<CreateScript>();
	}
	
	void  OnTriggerExit ( Collider col  ) {
		if ( col.tag == "DestroyPoint"  ) {
						createScript.CreatePlatformJoin ();
						StartCoroutine ( DestroyEnvironment ( col.transform.parent.gameObject ) );
		}
		// Obstacle tags sit on a child collider, so the whole parent obstacle is deactivated
		// rather than just the collider.
		if ( col.tag == "SlideOb"  || col.tag == "Obstacles"  || col.tag == "ObsPattern"  ) {
						col.transform.parent.gameObject.SetActiveRecursively ( false );
		}
		if ( col.tag == "Coins"  ) {
						col.gameObject.SetActiveRecursively ( false );
		}		
		if ( col.tag=="Sprinter" || col.tag=="Magnet" || col.tag=="Shield" || col.tag=="Multiplier" || col.tag=="CoinDouble" ) {
						col.gameObject.SetActiveRecursively ( false );		
		}
		if ( col.tag=="Zombie" ) {
						StartCoroutine ( DisableZombie ( col.gameObject ) );
		}
	}
	IEnumerator DisableZombie ( GameObject zombie ) {
		yield return new WaitForSeconds ( 1.5f );
		Destroy ( zombie );
	
	}
		
	IEnumerator DestroyEnvironment ( GameObject env ) {
		yield return new WaitForSeconds ( 1.5f );
		Destroy ( env );
		
	}
}
