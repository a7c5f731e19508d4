/*
 * Starts an AppTrackerAndroid session when the component starts, and DisplayLeadBolt initialises
 * and loads a display ad through AdController.
 */
using UnityEngine;

public class HelloLB : MonoBehaviour {
    float xCentre = Screen.width / 2;
    float yCentre = Screen.height / 2;
	// Use this for initialization
	void Start () {
        AppTrackerAndroid.startSession("YOUR_APPTRACKER_API_KEY");
	}

    private void DisplayLeadBolt()
    {
        AdController.initAdWithSectionId("YOUR_SECTION_ID", AdController.TYPE_DISPLAY);
        AdController.loadAd();
    }
}
