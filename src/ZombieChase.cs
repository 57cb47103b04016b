using UnityEngine;
using System.Collections;
	
/// <summary>
/// Keeps a chasing zombie behind the player while the game runs. The target point sits backDistance
/// units behind the player and 6 units up. While the zombie is visible and not hit, backDistance
/// creeps from 5 toward 30 at 6 units per second, so it lags further back over about 4.2 seconds.
/// MoveZombie sets hit, which pulls backDistance back toward 5 until ChangeVelocity clears the flag
/// 3 seconds later. On game over it moves to the player's body instead.
/// </summary>
public class ZombieChase : MonoBehaviour {
	private MainScript 	mainScript;
	private	GameObject player;	
	private	Vector3	offset;
	public float backDistance;
	public bool isZombieVisible;
	public bool hit ;
	PlayerControllerScript playerControllerScript;
	
	public	Transform finalPos;
	
	private Vector3 velocity = Vector3.zero;
	
	
		
	// Use this for initialization
	void Start () {
		
		backDistance = 5f;
		isZombieVisible = true;
		
		
		player =  GameObject.Find( "Main Player" );
		playerControllerScript = player.GetComponent<PlayerControllerScript> ();
		mainScript = GameObject.Find ( "GameManager" ).GetComponent<MainScript>();
		offset = player.transform.position - transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (mainScript.gameState == GameState.GameRunning) {
							 
							Vector3 pos = 	player.transform.position + player.transform.forward * -backDistance + new Vector3 ( 0 , 6 , 0 );
							// Lerp with 15*deltaTime covers a fraction of the gap each frame. At
							// 60 fps that fraction is about 0.25, so the zombie eases in instead
							// of snapping.
							transform.position = Vector3.Lerp ( transform.position , pos , 15*Time.deltaTime);
							transform.rotation = Quaternion.Lerp ( transform.rotation , player.transform.rotation , 10*Time.deltaTime);
							
							if ( isZombieVisible	&&	!hit ) {
												backDistance = Mathf.MoveTowards ( backDistance , 30 , Time.deltaTime*6 );
							}
							if ( hit ) {
											backDistance = Mathf.MoveTowards ( backDistance , 5 , Time.deltaTime*6 );
							}
		}
							
		if (mainScript.gameState == GameState.GameOver) {
							
						Vector3 playeridle = player.transform.position +new Vector3 (0 , 6, 0)  ;
						// For the DeadTwo animation the zombie stops 15 units ahead of the player.
						// Otherwise it stops 8 units behind. Both points are 6 units up, and it
						// moves there at 10 units per second.
						if (playerControllerScript.playerAnimation == PlayerAnimations.DeadTwo) {
							playeridle +=  player.transform.forward *15;
						} else {
							playeridle -= player.transform.forward *8;				
						}
						transform.position = Vector3.MoveTowards ( transform.position , playeridle , 10 * Time.deltaTime);
		}
				
	}
	
	IEnumerator ChangeVelocity () {
				yield return new WaitForSeconds (3);
				hit = false ;
	}
	
	void OnBecameVisible () {
		isZombieVisible = true ;
	}
	void  OnBecameInvisible(){
		isZombieVisible = false;
	}
	
	public void MoveZombie () {
		hit = true ;
		StartCoroutine ( ChangeVelocity () );
	}
}
