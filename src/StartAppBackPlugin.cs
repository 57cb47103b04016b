/*
 * Loads an ad at start and shows it whenever the Escape/back key is released.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

    void Start() {
			 StartApp.StartAppWrapper.loadAd();
    }

    void Update() {
        if (Input.GetKeyUp(KeyCode.Escape)) {
            showAdAndExit();
        }
    }

    private void showAdAndExit() {
        StartApp.StartAppWrapper.showAd( true );
    }
}
