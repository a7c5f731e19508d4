/*
 * Runs the main menu. The start button loads scene 1 in the background while Update maps the load
 * progress onto the slider, and the other button opens a store page. An interstitial is shown only
 * on the first launch, guarded by the ShowOnce preference.
 */
using UnityEngine;

public class MainMenuGamePlay : MonoBehaviour {
	public GameObject startButton,moreGames;
	public GameObject startGamePanel,loadingPanel;
	public UISlider loadSlider;
	public bool loadng;
	public AsyncOperation async;
	public AdmobVNTIS_Interstitial admobinter;
	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("ShowOnce")!=1){
			
			PlayerPrefs.SetInt("ShowOnce",1);
			admobinter.showInterstitial();}
		UIEventListener.Get(startButton).onClick+=myClick;
		UIEventListener.Get(moreGames).onClick+=myClick;
				loadSlider.sliderValue=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(loadng)
		{
			 	// Async load progress stops at 0.9 before scene activation, so dividing scales it
			 	// to a full bar, for example 0.45 shows as 0.5.
			 	loadSlider.sliderValue=async.progress/0.9f;
					}
	}
	void myClick(GameObject temGo){
		if(temGo.name==startButton.name)
		{
			loadng=true;
			loadingPanel.SetActive(true);
			async= Application.LoadLevelAsync(1);
			
		}
		else if(temGo.name==moreGames.name){
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");

		}
		
	}
}
