using UnityEngine;

/// <summary>
/// A pooled coin: placed by ObjectPoolingScript, it adds one coin to the run when the player
/// touches it and hides, and flies to a nearby player while either power-up slot is Magnetron.
/// </summary>
public class CoinsScript : MonoBehaviour {
	public float magnetRange = 40f;
	public float magnetSpeed = 80f;
	private GameObject player;
	private MainScript mainScript;
	private ScoreManager scoreManager;
	
	void Start () {
		player = GameObject.Find("Main Player");
		GameObject gameMngr = GameObject.Find("GameManager");
		mainScript = gameMngr.GetComponent<MainScript>();
		scoreManager = gameMngr.GetComponent<ScoreManager>();
	}
	
	public void ActivateObject(Vector3 _coinPos, GameObject target)
	{
		transform.position = _coinPos;
		transform.rotation = target.transform.rotation;
	}
	
	void Update () {
		if(mainScript.playerState == PlayerState.Magnetron || mainScript.playerStateTwo == PlayerState.Magnetron)
		{
			if(Vector3.Distance(transform.position, player.transform.position) < magnetRange)
			{
				transform.position = Vector3.MoveTowards(transform.position, player.transform.position, magnetSpeed * Time.deltaTime);
			}
		}
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if(_collider.tag == "Player")
		{
			// CoinsCollected applies the coin doubler.
			scoreManager.CoinsCollected(1);
			gameObject.SetActiveRecursively(false);
		}
	}
}
