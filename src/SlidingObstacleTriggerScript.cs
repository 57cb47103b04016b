/*
 * When the object is disabled, its collider is switched back from trigger to solid collision.
 */
using UnityEngine;

public class SlidingObstacleTriggerScript : MonoBehaviour {
	
	
	void OnDisable () {
		collider.isTrigger = false;
	}
}
