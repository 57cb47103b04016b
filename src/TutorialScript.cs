/*
 * A tutorial trigger that, when the player enters it, raises a counter on the pool script and
 * shows a prompt picked by that count: roll, jump, right, then left. One second later it hides
 * every prompt and destroys itself.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {
	
	private ObjectPoolingScript poolingScript;
	private MainScript mainScript;
	
	// Use this for initialization
	void Start () {
	   poolingScript = GameObject.Find("GameManager").GetComponent<ObjectPoolingScript>();
	   mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	void OnTriggerEnter(Collider _collider)
	{
	  // All triggers read the same pool script on GameManager, so the order in which they are
	  // entered decides which prompt each one shows.
	  if(_collider.tag == "Player")
	   {
	     poolingScript.IncreaseTriggerCount();
	     if(poolingScript.GetTutorialTriggerCount == 1)
		 {
		    mainScript.activeRoll();		 
		    Invoke("DisableText",1);
		 }else if(poolingScript.GetTutorialTriggerCount == 2){
		    mainScript.activeJump();	
			Invoke("DisableText",1);
		 }else if(poolingScript.GetTutorialTriggerCount == 3)
		 {
			mainScript.activeRight();	
			Invoke("DisableText",1);
		 }else if(poolingScript.GetTutorialTriggerCount == 4 || poolingScript.GetTutorialTriggerCount == 5)
		 {
			mainScript.activeLeft();
			Invoke("DisableText",1);	
          	poolingScript.DisableTutorial();
		 }
	   }
	}
	
	private void DisableText()
	{
		mainScript.deactiveJump();
		mainScript.deactiveLeft();
		mainScript.deactiveRight();
		mainScript.deactiveRoll();
		Destroy(gameObject);
	}
}
