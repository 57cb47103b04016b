/*
 * Moves the attached camera each frame toward a point behind and above target, with its height
 * pinned, and turns it toward target's rotation. Start finds the "Main Player" object and caches
 * its components and an offset, but Update reads only target and the public tuning fields.
 */
using UnityEngine;
using System.Collections;

public class CameraFollow : MonoBehaviour {
	
	public Transform target;
	private GameObject player;
	private Vector3 offset;
	private Vector3 wantedPosition;
	private CharacterController character;
	public float distance;
	public float height;
	public float damping;
	
	private Quaternion wantedRotation;
	private bool smoothRotation = true;
	private bool startFollow;
	private float rotationDamping = 10.0f;
	
	private MainScript mainScript;
	private PlayerControllerScript playerControllerScript;

	// Use this for initialization
	void Start () {
	    player = GameObject.Find ("Main Player");
		character = player.GetComponent<CharacterController>();
		playerControllerScript = player.GetComponent<PlayerControllerScript>();
		offset = player.transform.position - transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	  // TransformPoint places the goal in target's local frame. For example, height 3 and distance
	  // 6 give local (0, 3, -6), which is behind and above whichever way target faces.
	  Vector3 wantedPosition = target.TransformPoint(0,height,-distance);
	  // Lerp closes a fraction deltaTime*damping of the gap each frame. For example, damping 5 at
	  // 0.02 s moves 10% of the way, and a factor of 1 or more snaps straight to the goal.
	  transform.position = Vector3.Lerp(transform.position,wantedPosition,Time.deltaTime * damping);
	  // The y coordinate is overwritten after the lerp, so the camera always sits at 12 whatever
	  // height is set to.
	  transform.position = new Vector3(transform.position.x,12f,transform.position.z);
	  transform.rotation = Quaternion.Slerp(transform.rotation,target.rotation,5.5f*Time.deltaTime);
	}
	
	IEnumerator StartCameraFollow()
	{
		yield return new WaitForSeconds(1.0f);
		startFollow = true;
	}
}
