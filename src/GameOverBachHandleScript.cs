/*
 * A component whose constructor and Unity callbacks are all empty.
 */
using UnityEngine;

public class GameOverBachHandleScript : MonoBehaviour
{
	public GameOverBachHandleScript() {
		
	}
	
	void Awake() {
	}
	
	void Start(){
	}
	
	void Update(){		
	}
}
