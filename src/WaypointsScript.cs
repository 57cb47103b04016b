/*
 * Sits on each track segment and spawns content near its _checkPoint, using counters on the
 * ObjectPoolingScript and MainScript of GameManager. Start updates the pattern occurrence count
 * and, while the tutorial is on, lays out fixed tutorial setups for certain counts. The first
 * eligible time the segment becomes visible, it may spawn zombies, a power-up, and coins or
 * obstacles chosen by the empty-lane count.
 */
using UnityEngine;

public class WaypointsScript : MonoBehaviour {
	
	public GameObject _checkPoint;
	public GameObject zombie;
    public int id;
	
	private CreateScript createScript;
	
	/// <summary>
	/// Three lateral offsets, used by index 0, 1 and 2.
	/// </summary>
	private float[] _changePlayerPosX = new float[3] {-5.5f,0f,5.5f};
	private int zombieCount;
	private MainScript mainScript;
	private int count;
	private GameObject gameMngr;
	private ObjectPoolingScript poolingScript;
	
	private int powerUpTime;

	// Use this for initialization
	void Start () {
		gameMngr = GameObject.Find("GameManager");
		mainScript = gameMngr.GetComponent<MainScript>();
		poolingScript = gameMngr.GetComponent<ObjectPoolingScript>();
	    createScript = gameMngr.GetComponent<CreateScript>();
		poolingScript.SetPatternOccurence();
		
		// With integer bounds, Random.Range excludes 3, so later segments get 1 or 2 zombies.
		if(mainScript.timeCounter < 120)
		{
		   zombieCount = 1;
		}else
		{
		   zombieCount = Random.Range (1,3);
		}
		
		if(poolingScript.tutorialEnabled)
		{
		  StartTutorial();	
		}
	}
	
	private void StartTutorial()
	{
		gameObject.renderer.enabled = false;
		// The layout depends on the pattern count read after this segment's own
		// SetPatternOccurence call: 6 gives three zombies across the lanes, 9, 12 and 15 give
		// obstacle sets, and 22 ends the tutorial.
		if(poolingScript.GetPatternOccurence == 6)
		{
		 Instantiate(zombie,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0,0),_checkPoint.transform.rotation);
		 Instantiate(zombie,_checkPoint.transform.position,_checkPoint.transform.rotation);
		 Instantiate(zombie,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0,0),_checkPoint.transform.rotation);
		
		 // The prompt trigger goes 5.5 up and 60 back along world z from the checkpoint.
		 poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3 (0,5.5f,-60f));
		}else if(poolingScript.GetPatternOccurence == 9)
		{
		 poolingScript.PlaceObstacleForTutorial(10,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0,0));
		 poolingScript.PlaceObstacleForTutorial(11,_checkPoint.transform.position);
		 poolingScript.PlaceObstacleForTutorial(14,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0,0));
		 poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3 (0,5.5f,-50f));
		}else if(poolingScript.GetPatternOccurence == 12)
		{
		 poolingScript.PlaceObstacleForTutorial(9,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0,0));
		 poolingScript.PlaceObstacleForTutorial(4,_checkPoint.transform.position);
		 poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3 (0,5.5f,-50f));
		}else if(poolingScript.GetPatternOccurence == 15)
		{
		  poolingScript.PlaceObstacleForTutorial(13,_checkPoint.transform.position);
		  poolingScript.PlaceObstacleForTutorial(1,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0,0));
		  poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3 (0,5.5f,-50f));	
		}else if(poolingScript.GetPatternOccurence == 22)
		{
			poolingScript.tutorialEnabled = false;
		}
	}
	
	void OnBecameVisible()
	{
		// Segments with id 1, or seen while timeCounter is 1 or less, never spawn here.
		if(mainScript.timeCounter > 1 && id != 1)
		{
			count += 1;		
		  // Since count rises on every eligible sighting, this block runs once per segment, and
		  // only after more than one pattern.
		  if (count == 1 && poolingScript.GetPatternOccurence > 1)
		  {
			if(mainScript.timeCounter > 30f)
		    {
			   if(mainScript.isZombiePlaced == false)
               {
				  mainScript.generateZombiePlat = createScript.platformNo;
				  mainScript.isZombiePlaced = true;
               }
			// If the zombie platform has fallen more than 3 platforms behind, it jumps to the
			// current one so that spawning resumes.
			if(createScript.platformNo-mainScript.generateZombiePlat>3){
				mainScript.generateZombiePlat=createScript.platformNo;
 			}
			if(mainScript.generateZombiePlat == createScript.platformNo)
			{
			   for(int i = 0;i < zombieCount;++i)
			   {
			      // Zombies are spaced 45 apart along forward, at offsets 14 and -31 for two, each
			      // in a random lane from _obstaclePos.
			      Instantiate(zombie,_checkPoint.transform.position + _checkPoint.transform.forward * (14 - (i * 45)) + _checkPoint.transform.right * poolingScript._obstaclePos[Random.Range(0,3)],_checkPoint.transform.rotation);
			   }
			   // The next zombie platform is 2 or 3 ahead, because the integer upper bound is
			   // excluded.
			   mainScript.generateZombiePlat += Random.Range(2,4);
			}
		    }
		  
		    // powerUpTime is 4, 8 or 12, and a power-up appears when the positive occurrence count
		    // is a multiple of it. For example, 24 matches any draw, while 4 matches only a draw
		    // of 4.
		    powerUpTime = 4 * Random.Range(1,4);
			if(poolingScript.FetchPowerUpOccurence % powerUpTime == 0 && poolingScript.FetchPowerUpOccurence > 0)
			{
			    poolingScript.SelectAndPlacePowerUps(_checkPoint.transform.position + _checkPoint.transform.forward * 22f + _checkPoint.transform.right * poolingScript._obstaclePos[poolingScript._numIdx] + new Vector3(0,1f,0),_checkPoint.transform.rotation);
			}
			poolingScript.CountPowerUpOccurences();
		    int randValue = 1;
		  
		    // Multiples of 7 get nothing, other multiples of 5 get a coin pattern, other even
		    // counts get obstacles only, and the rest, including 0, get obstacles plus coins. For
		    // example, 14 gives nothing, 10 coins, 6 obstacles and 3 both.
		    if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 7 == 0)
		    {
		    }
		  
		    else if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 5 == 0)
		    {
			  poolingScript.PlaceCoinPattern(_checkPoint.transform.position + _checkPoint.transform.right * _changePlayerPosX[poolingScript._numIdx],_checkPoint.transform.rotation);
		    }else if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 2 == 0)
		    {
			  poolingScript.SelectAndPlaceObstacles(randValue,_checkPoint);		
		    }else
		    {
			  poolingScript.SelectAndPlaceObstacles(randValue,_checkPoint);
			  poolingScript.SelectAndPlaceCoins(5,_checkPoint,20f);
		    }
		  
		    poolingScript.CountEmptyLane();
		 }
			}
	   }
	}
