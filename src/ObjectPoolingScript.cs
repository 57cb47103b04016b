using UnityEngine;

/// <summary>
/// Reuses pooled objects instead of creating them, where "in use" means the object is active in the
/// scene.
/// </summary>
public class ObjectPoolingScript : MonoBehaviour
{
	private MainScript mainScript;
	
	public GameObject[] _coinPool ;
	public int _coinsToCreateInPool=10;
	public GameObject _coinPrefab;
	private int countEmptyInterval = 0;
	private int countPatternInterval = 0;
	private int countPowerUpInterval ;
	public float[] _obstaclePos=new float[] {0.0f,-5.5f, 5.5f};
	public int _numIdx;
	public GameObject[] _obstaclePoolArr;
	public GameObject[] _powerUpsPoolArr;
 	
	private int powerUpsIdx;
	
	public GameObject _middleTree;
	public GameObject[] coinPatternArr;
	private int patternIdx;
	
	public GameObject[] lukaPoolArr;
	
	private GameObject[] obstaclePatternPool;
	
	public bool tutorialEnabled;
	public GameObject tutorialPrefab;
	
	private int triggerCount;
	
	private ScoreManager scoreManager;


	void Awake(){
		mainScript = gameObject.GetComponent<MainScript>();
		// The pool size is read once here, so changing _coinsToCreateInPool later does not resize
		// the pool.
		_coinPool = new GameObject[_coinsToCreateInPool];
		//Calling CreateCoinsOnce() is required to create coins in the memory once.
		CreateCoinsOnce();
		countEmptyInterval = 0;
		
		scoreManager = gameObject.GetComponent<ScoreManager>();
		// ScoreManager must be on this GameObject. A stored tutorial status of 0 turns the
		// tutorial on.
		if(scoreManager.GetTutorialStatus() == 0)
		{
			tutorialEnabled = true;
		}
		
	}
	
	public void DisableTutorial()
	{
		scoreManager.SetTutorialOnStart(1);
	}
	
	#region [ Coins Pooling ]
	//This function will be called once and create an array of Coins of size _coinsToCreateInPool.
	void CreateCoinsOnce()
	{
		//Creating an array of coins of specific size
		for (int i = 0; i < _coinsToCreateInPool; i++) 
		{
			//Instantiate a coin and add into _coinPool array
			_coinPool[i] = (GameObject)Instantiate(_coinPrefab, 
												new Vector3(0f, 0f, 0f), 
												Quaternion.identity);
			//by Default deactivate all coin objects
			_coinPool[i].SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Takes the first inactive coin. When every coin is active, the coin is silently not placed.
	/// </summary>
	void ActivateCoins(Vector3 _coinPos, GameObject target)
	{
		//Iterating through Coin Pool
		foreach(GameObject _coin in _coinPool)
		{
			//check if coin is not active in hirarchy then activate it.
			if(_coin.active == false)
			{
				//activate the coin
				_coin.SetActiveRecursively(true);
				//access the script of the activated coin and pass values to it.
				_coin.GetComponent<CoinsScript>().ActivateObject(_coinPos, target);
				//and break from the loop since we have activated the coin
				//only one coin will be selected and placed on the screen at one time.
				break;
			}
		}
	}
	#endregion ------------------------------------
	
	
	#region [ Obstacle Pooling ]
	
	//Function for selecting objects from the pool.
	//We search the pool for the first object which is
	//not active in the game hierarchy and return it, or null when all are in use.
	private GameObject SelectFromPool()
	{
		int _idx = 0;
		
		while(_idx < _obstaclePoolArr.Length)
		{
			if(_obstaclePoolArr[_idx].active == false)
			{
				break;
			}
			_idx ++;
		}
		//we return selected prefab from the pool.
		return _idx < _obstaclePoolArr.Length ? _obstaclePoolArr[_idx] : null;
	}
	
	//Placing Obstacles of the granted distance to next obstacle.
	private void SetObjectInScene(GameObject _gObj, Vector3 _pos, GameObject go)
	{
		// A null object means the pool is exhausted, so nothing is placed. The lane must be picked
		// before positioning, because _numIdx selects the sideways offset.
		if(_gObj == null) return;
		//to fetch previous left or right lane and avoid selecting 
		//left or right lane again.
		FetchPreviousIndex(_gObj);
		//and Place that object to the new position.
		_gObj.transform.position = _pos + go.transform.right * _obstaclePos[_numIdx];
		_gObj.transform.rotation = go.transform.rotation;
		//set active the selected object.
		_gObj.SetActiveRecursively(true);
	}
	
	
	//Function for selecting coins from the pool.
	public void SelectAndPlaceCoins(int quantity, GameObject coinPos, float zDist)
	{
		// One lane is chosen for the whole row. The index runs 0 to 2 into _obstaclePos, whose
		// offsets are 0, -5.5 and 5.5.
		Vector3 targetPos = coinPos.transform.right * _obstaclePos[Random.Range(0, 3)];
		
		for(int coinIdx = 0; coinIdx< quantity; coinIdx++)
		{
			// Coins are lifted 1 unit and spread along forward. With zDist 10 and quantity 5, the
			// offsets are 3, 1, -1, -3, -5. A quantity of 0 skips the loop, so there is no
			// division.
			ActivateCoins(coinPos.transform.position + targetPos + new Vector3(0, 1, 0) + (coinPos.transform.forward * ((((zDist + 1) - quantity)/2) - (zDist/quantity) * coinIdx)), 
						coinPos);
		}
	}
	
	/// <summary>
	/// Offset = _idx × (15 + _dist) × i − (15 + _dist). Three obstacles go to -16.5, 0 and 16.5,
	/// and two go to -14.5 and 14.5. Any other quantity puts every obstacle at -15.
	/// </summary>
	public void SelectAndPlaceObstacles(int quantity, GameObject _obsPos)
	{
		int _idx = 0;
		float _dist = 0.0f;
		
		if(quantity == 3)
		{
			_idx = 1;
			_dist = 1.5f;
		}
		else if(quantity == 2)
		{
			_idx = 2;
			_dist = -0.5f;
		}
		
		for(int i = 0; i < quantity; i++)
		{
			SetObjectInScene(SelectFromPool(), 
				_obsPos.transform.position + _obsPos.transform.forward * (_idx * (15 + _dist) * i -  (15 + _dist)) ,
				_obsPos);
		}
	}
	
	//Selecting Powerups from the pool, leaving out shield and sprint
	//powerups while the player has one of them active.
	private GameObject SelectPowerUpsFromPool()
	{
		//Array of possible powerup values while shield or sprint is active.
		int[] noShieldOrSprintRandom = new int[] {1,2,3};

		//Array of all possible powerup values.
		int[] originalRandom = new int[] {0,1,2,3,4};
		//Powerup array will be chosen according to the state of the player.
		int[] randomArr = new int[]{};
		
		//condition is true while the player is invincible or sprinting.
		if(mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
		{
			// _powerUpsPoolArr needs at least five entries. Indices 0 and 4 are skipped while
			// either slot is Invincible or Sprinter.
			randomArr = noShieldOrSprintRandom;
		}
		else
		{
			randomArr = originalRandom;
		}
		
		//if every candidate is in use (active in scene) there is none to place.
		if(System.Array.TrueForAll(randomArr, idx => _powerUpsPoolArr[idx].active)) return null;
		//choose random index from the selected random array.
		int selectedRndIdx = RandomNumber(randomArr);
		
		//if selected random index's object is in use (active in scene)
		//then re-select the random index.
		//repeat this process until we get gameobject which is not in use.
		while(_powerUpsPoolArr[selectedRndIdx].active)
		{
			// This loop ends only because the TrueForAll check above guarantees at least one
			// inactive candidate.
			selectedRndIdx = RandomNumber(randomArr);
		}
		//We get the powerups which is not in use and simply return to our calling function.
		return _powerUpsPoolArr[selectedRndIdx];
	}

	/// <summary>
	/// A null from an exhausted pool is ignored by PlaceObjectAtPoint.
	/// </summary>
	public void SelectAndPlacePowerUps(Vector3 _obsPos, Quaternion rotationAngle)
	{
		//This function Places the object directly to the coming position.
		PlaceObjectAtPoint(SelectPowerUpsFromPool(), _obsPos, rotationAngle);
	}
	
	//Selecting Obstacles from the pool and we need the rotation angle of the map
	//on which the obstacles will be placed.
	public void PutObstaclesOnHill(Vector3 _obsPos, Quaternion _rotation)
	{
		//This function will place the object with the coming rotation angle. 
		PlaceRotatedObjectAtPoint(SelectFromPool(), _obsPos, _rotation);
	}
	
	//we are just required to set position of the functionality to work.
	void PlaceObjectAtPoint(GameObject _gObj, Vector3 _pos, Quaternion rotationAngle)
	{
		if(_gObj == null) return;
		//direct placing of the object
		_gObj.transform.position = _pos;
		//direct placing of the object rotation.
		_gObj.transform.rotation = rotationAngle;
		//activation of the object.
		_gObj.SetActiveRecursively(true);
	}
	
	void PlaceRotatedObjectAtPoint(GameObject _gObj, Vector3 _pos, Quaternion _rotation)
	{
		if(_gObj == null) return;
		//direct placing of the object
		_gObj.transform.position = _pos;
		//direct placing of the object rotation.
		_gObj.transform.rotation = _rotation;
		//activation of the object.
		_gObj.SetActiveRecursively(true);
	}
	
	//Placing Trees on the central line in a defined pattern.
	public void PlaceTreeInEnvironment(Vector3 pos, Quaternion rotationAngle)
	{
		//Check center tree object is not active then only proceed.
		if(!_middleTree.active)
		{
			//direct placing of the tree
			_middleTree.transform.position = pos;
			//direct placing of the tree rotation angle
			_middleTree.transform.rotation = rotationAngle;
			//activate the tree.
			_middleTree.SetActiveRecursively(true);
		}
	}
	
	//Check Powerup's rate of occurence everytime we call this function
	//once powerup is placed.
	public void CountPowerUpOccurences()
	{
		// These counters only increase in this class.
		countPowerUpInterval = countPowerUpInterval+1;
	}
	//Fetch the available accumulated occurence rate.
	public int FetchPowerUpOccurence
	{
		get{return countPowerUpInterval;}
	}
	
	//Check Empty Lane's rate of occurence everytime we call this function.
	public void CountEmptyLane()
	{
		countEmptyInterval = countEmptyInterval+1;
	}
	//Fetch Empty Lane's rate of occurence.
	public int FetchEmptyLane
	{
		get{return countEmptyInterval;}
	}
	
	//Check Pattern rate of occurence everytime we call this function.
	public void SetPatternOccurence()
	{
		countPatternInterval = countPatternInterval+1;
	}
	//Fetch Pattern's rate of occurence.
	public int GetPatternOccurence
	{
		get{return countPatternInterval;}
	}
	
	/// <summary>
	/// Creates a new instance on every call rather than taking one from a pool.
	/// </summary>
	public void CreateTutorialPrefab(Vector3 _pos)
	{
		Instantiate(tutorialPrefab, _pos, Quaternion.identity);
	}
	
	public void IncreaseTriggerCount()
	{
		triggerCount = triggerCount + 1;
	}
	
	public int GetTutorialTriggerCount
	{
		get
		{
			return triggerCount;
		}
	}
	#endregion ------------------------------------
	
	void PlaceMysteryBox(Vector3 pos)
	{
	}
	
	public void PlaceCoinPattern(Vector3 pos, Quaternion patternRot)
	{
		
		foreach(GameObject _coinPattern in coinPatternArr)
		{
			if (!_coinPattern.active)
			{
				_coinPattern.transform.position = pos;
				_coinPattern.transform.rotation = patternRot;
				
				_coinPattern.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	public void PlaceLukaInEnvironment(Vector3 pos, Quaternion rotationAngle)
	{
		foreach(GameObject _luka in lukaPoolArr)
		{
			if (!_luka.active)
			{
				_luka.transform.position = pos;
				_luka.transform.rotation = rotationAngle;
				
				_luka.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	/// <summary>
	/// Places the obstacle at this index only if it is inactive, and leaves its rotation unchanged.
	/// The index must be within _obstaclePoolArr.
	/// </summary>
	public void PlaceObstacleForTutorial(int obstacleIdx, Vector3 pos)
	{
		if(!_obstaclePoolArr[obstacleIdx].active)
		{
			_obstaclePoolArr[obstacleIdx].transform.position = pos;
			_obstaclePoolArr[obstacleIdx].SetActiveRecursively(true);
		}
	}
	
	void PlaceObstaclePattern(Vector3 pos)
	{
		foreach(GameObject obstaclePattern in obstaclePatternPool)
		{
			if (!obstaclePattern.active)
			{
				obstaclePattern.transform.position = pos;
				obstaclePattern.SetActiveRecursively(true);
				break;
			}
		}
	}

	
	void FetchPreviousIndex(GameObject _gObject)
	{
		//this function fetches left or right lane for the random purpose
		//so that same lane wont be selected again.
		int prevNumber=0;
		
		//this do-while loop selects random lane and reassign if required.
		do
		{
			// The loop repeats until the new lane differs from the previous one. With three lanes
			// it ends after a few tries.
			prevNumber=_numIdx;
			_numIdx = Random.Range(0,3);
		}while(_numIdx == prevNumber);
		
		
	}
	
	int RandomNumber(int[] arr)
	{
		// The integer upper bound of Random.Range is exclusive, so every element can be picked.
		// The array must not be empty.
		return arr[Random.Range(0, arr.Length)];
	}
}
