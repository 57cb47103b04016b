/*
 * Builds a chain of platforms. Start places six, and each later call to CreatePlatformJoin spawns
 * the prefab chosen on the previous call at the last platform's JoinPoint, copying that point's
 * rotation, then picks the next prefab index. lastPlatform, platformID and platformNo carry this
 * state between calls.
 */
using UnityEngine;

public class CreateScript : MonoBehaviour {
	public GameObject[] environment;
	public int platformNo, platformID;

	private Vector3 currentPosition, currentRotation;
	public GameObject lastPlatform;
	private int generateTurn;

	private MainScript mainScript;
	private ObjectPoolingScript poolingScript;

	void Start () {
		mainScript = gameObject.GetComponent<MainScript>();
		poolingScript = gameObject.GetComponent<ObjectPoolingScript>();

		Screen.sleepTimeout = SleepTimeout.NeverSleep; //определяет работу таймера отключения экрана
		GetTurnFrequency(); //присваиваем переменной generateTurn рандомно значение из указанного диапазона

	    //в цикле генерируем 6 платформ
		for (int i = 0; i < 6; i++) {
			CreatePlatformJoin();
		}
	}

	void GetTurnFrequency() { //присваиваем переменной generateTurn рандомное значение из указанного выбранного диапазона		
		// The int Random.Range excludes its max, so a Turn of 2 or less gives 35 to 38, 3 to 5
		// gives 43 to 45, and anything higher gives 55.
		if (PlayerPrefs.GetInt("Turn") <= 2) {
			generateTurn = Random.Range(35, 39);
		} else if (PlayerPrefs.GetInt("Turn") >= 3 && PlayerPrefs.GetInt("Turn") <= 5) {
			generateTurn = Random.Range(43, 46);
		} else {
			generateTurn = 55;
		}
	}

	public void CreatePlatformJoin() {
		if (lastPlatform == null) {
			// On the first call, prefab 0 is placed at a fixed start position.
			lastPlatform = (GameObject) Instantiate(environment[0], new Vector3(0, 0, -22.5f), Quaternion.identity);

			platformNo += 1;

		} else {
			int waypointId = 0;
			Vector3 joinPos = lastPlatform.transform.FindChild("JoinPoint").position;

			// Y is zeroed so every platform sits at the same height.
			joinPos = new Vector3(joinPos.x, 0, joinPos.z);

			Vector3 joinAngles = lastPlatform.transform.FindChild("JoinPoint").eulerAngles;

			// If the previous platform's name starts with "New", the new StartPoint waypoint gets
			// id 1.
			if (lastPlatform.name.Substring(0, 3) == "New") {
				waypointId = 1;
			} else {
				waypointId = 0;
			}

			lastPlatform = (GameObject) Instantiate(environment[platformID], joinPos, Quaternion.identity);
			lastPlatform.transform.eulerAngles = joinAngles;

			if (waypointId == 1) {
				lastPlatform.transform.FindChild("StartPoint").GetComponent<WaypointsScript>().id = waypointId;
			}

			platformNo += 1;

			// After index 1 or 4, the next index is drawn from 0, 2 and 3, so neither index
			// repeats back to back.
			if (platformID == 1 || platformID == 4) {
				platformID = RandomPlatform(new int[] {0, 2, 3});
			}

			if (poolingScript.tutorialEnabled) {
				// In tutorial mode, index 1 is forced when the pattern count is 18. Otherwise it
				// comes every generateTurn platforms: with 36, that is at platformNo 36, 72 and so
				// on.
				if (poolingScript.GetPatternOccurence == 18) {
					platformID = 1;

					poolingScript.CreateTutorialPrefab(lastPlatform.transform.position + new Vector3(0, 5.5f, 20)); 
				}
			} else if (platformNo % generateTurn == 0) {
				platformID = RandomPlatform (new int[]{ 1 });
			}
		}
	}

	int RandomPlatform(int[] arr) {
		// The exclusive upper bound lets every element be picked.
		return arr[Random.Range(0, arr.Length)];
	}
}
