using UnityEngine;

/// <summary>
/// Gives each zombie a random texture from zombieTex at start, and deactivates it once no camera
/// renders it. Random.Range with integers excludes the upper bound, so every index is valid, but
/// the array must not be empty.
/// </summary>
public class zombieBehaviour : MonoBehaviour {
	int direction;
	GameObject player ;
	public	Texture2D[] zombieTex ;
	public GameObject 	zombieModel; 
	
	// Use this for initialization
	void Start () {
		player = GameObject.Find ( "Main Player" );
		direction = -1;				
		zombieModel.renderer.material.mainTexture =	zombieTex[Random.Range(0,zombieTex.Length)];
	
	}
	
	
	
	void OnBecameInvisible () {
		gameObject.SetActiveRecursively ( false );
				
	}
}
