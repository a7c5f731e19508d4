// Stand-ins for the ad SDKs (AdMob, LeadBolt's AppTracker and AdController, HeyZap) and for AdsManager,
// the game's component that shows them: ads are not rebuilt; each call shows nothing and prints what was asked.
using UnityEngine;

public class AdmobVNTIS_Interstitial : MonoBehaviour {
	public void showInterstitial() { Debug.Log("ad: AdMob interstitial"); }
}

public static class AppTrackerAndroid {
	public static void startSession(string apiKey) { Debug.Log("ad: AppTracker session " + apiKey); }
}

public static class AdController {
	public const int TYPE_DISPLAY = 0;
	public static void initAdWithSectionId(string sectionId, int type) { Debug.Log("ad: LeadBolt section " + sectionId); }
	public static void loadAd() { Debug.Log("ad: LeadBolt ad"); }
}

public class AdsManager : MonoBehaviour {
	void AdmobInterShow() { Debug.Log("ad: AdMob interstitial"); }
	void ShowAdmobBanner() { Debug.Log("ad: AdMob banner shown"); }
	void HideAdmobBanner() { Debug.Log("ad: AdMob banner hidden"); }
	void ShowHeyZap() { Debug.Log("ad: HeyZap"); }
}
