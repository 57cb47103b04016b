using UnityEngine;

public class PowerViewScript : MonoBehaviour 
{
	//Texture Array
	public Texture[] _sphereTex;

	MainScript mainScript;
	//Rotation Vector
	Vector3 customRotVec;
	
	/// <summary>
	/// I access main script for making gameobject dissapper
	///when game is over and place the rotation vector to any angle.
	/// </summary>
	void Start () 
	{
		// Requires a scene object named "GameManager" carrying MainScript. It is looked up once.
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		customRotVec = new Vector3(0, 1, 0);
	}
	/// <summary>
	/// I make powerup view rotate continously when game is running.
	/// and make it inactive after game is over.
	/// </summary>		
	void Update () 
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			// Spins 500 degrees per second around the local y axis, independent of frame rate.
			transform.Rotate(customRotVec * 500 * Time.deltaTime); 
		}
		else if(mainScript.gameState == GameState.GameOver)
		{
			this.gameObject.active = false;
		}
	}
	/// <summary>
	/// I change power ups sphere as per requirement.
	/// </summary>
	public void ChangeTexture(int tex)
	{
		// 0 selects the first texture and any other value selects the second, so _sphereTex needs
		// two entries.
		if(tex == 0)
		{
			renderer.material.SetTexture("_MainTex", _sphereTex[0]);	
		}else{
			renderer.material.SetTexture("_MainTex", _sphereTex[1]);	
		}
	}
}
