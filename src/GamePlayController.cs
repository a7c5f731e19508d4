/*
 * Wires the gameplay HUD and the pause, game-over, stage-clear, level-up, game-finished,
 * wave-clear and tap-to-play controls to handlers that gate input on timeScale, relay actions to
 * the weapon manager and ad manager through SendMessage, and reload scenes. Start must run before
 * any press, because it finds the tagged objects and registers the listeners. It then shows the
 * play panel at timeScale 0.9, so nothing fires until tapPlay sets it to 1. Handlers tell buttons
 * apart by comparing GameObject names, so buttons routed to the same handler need distinct names.
 * Home buttons load scene 0 and replay buttons load scene 1.
 */
using UnityEngine;

/// <summary>
/// Routes the in-game NGUI buttons. Time.timeScale doubles as the state flag: exactly 1 means live
/// play. Menus set 0.9 or 0.75, which keeps time running but makes every gameplay input below
/// ignore the press; releasing the shoot button still stops the fire.
/// </summary>
public class GamePlayController : MonoBehaviour {

	/// <summary>
	/// Buttons with the same numeric suffix share one panel handler: 1 goes to game over, 2 to
	/// stage clear, 3 to level up and 4 to game finished, while the unsuffixed homeButton goes to
	/// the pause panel.
	/// </summary>
	public GameObject shootButton,changeWeapon,zoomButton,pauseButton,resumeButton,replayButton1,replayButton2,replayButton3,replayButton4;
	public GameObject weaponManager,nextStageButton;	
	public GameObject pausePanel,pauseoffPanel,levelUpPanel,gamePanel,gameOverPanel,gameFinishedPanel,stageClearPanel,waveClearPanel,playPanel;
	public GameObject homeButton,homeButton1,homeButton2,homeButton3,homeButton4;
	public GameObject tapToContinue,tapToPlay;
	public GameObject AdsManager;
	public GameObject plyr;
	GameObject  enmy;
	AudioSource zoomSound;
   	float speed=10f;
	void Start () {
		// FindGameObjectWithTag returns null when no object has the tag, so the ad messages sent
		// by the pause and menu handlers depend on an AdManager-tagged object existing in the
		// scene.
		AdsManager=GameObject.FindGameObjectWithTag("AdManager");	
		plyr=GameObject.FindGameObjectWithTag("Player");
		enmy=GameObject.FindGameObjectWithTag("Enemy");
		// The zoom sound must be an AudioSource on this same object.
		zoomSound=transform.GetComponent<AudioSource>();
		UIEventListener.Get(zoomButton).onClick+=MyClick;
		UIEventListener.Get(shootButton).onPress+=myPress;
		UIEventListener.Get(pauseButton).onClick+=MyClick;
		UIEventListener.Get(changeWeapon).onClick+=MyClick;
		
		UIEventListener.Get(resumeButton).onClick+=pausePan;
		UIEventListener.Get(homeButton).onClick+=pausePan;
		
	
		UIEventListener.Get(replayButton1).onClick+=gameOverPan;
		UIEventListener.Get(homeButton1).onClick+=gameOverPan;
	

		UIEventListener.Get(replayButton2).onClick+=stageClearPan;
		UIEventListener.Get(homeButton2).onClick+=stageClearPan;
		UIEventListener.Get(nextStageButton).onClick+=stageClearPan;
		UIEventListener.Get(replayButton3).onClick+=levelUpPan;
		UIEventListener.Get(homeButton3).onClick+=levelUpPan;
		UIEventListener.Get(replayButton4).onClick+=gameFinishedPan;
		UIEventListener.Get(homeButton4).onClick+=gameFinishedPan;

		UIEventListener.Get(tapToContinue).onClick+=waveClearPan;
		UIEventListener.Get(tapToPlay).onClick+=tapPlay;

		// Resets the kill counter each time the gameplay scene starts.
		PlayerPrefs.SetInt("KilledEnemy",0);
		gamePanel.SetActive(true);
		pausePanel.SetActive(false);
		gameOverPanel.SetActive(false);
		playPanel.SetActive(true);
		Time.timeScale=0.9f;
		
	  }
	 void Update() {


	  }
	
	/// <summary>
	/// Sends Shoot on press during live play, and stopShoot on any release.
	/// </summary>
	void myPress(GameObject goTemp,bool shootState){
		if(shootState){
		// The exact float compare holds because timeScale is only ever assigned the literals 1,
		// 0.9 and 0.75 here.
		if(goTemp.name==shootButton.name&&Time.timeScale==1)
		weaponManager.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
		}
		else if(!shootState){
		if(goTemp.name==shootButton.name)
		weaponManager.SendMessage("stopShoot",SendMessageOptions.DontRequireReceiver);}
		}
	
	void MyClick(GameObject tempGO){
		if(tempGO.name==zoomButton.name){
			 if(Time.timeScale==1){
			// GetInt returns 0 for a missing key, so the zoom sound stays silent until GameSound
			// has been stored as nonzero.
			if(PlayerPrefs.GetInt("GameSound")==0)
			{
					zoomSound.Stop();
			}
			else{
			zoomSound.Play();
			}

			weaponManager.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
			}
			}
		
		else if(tempGO.name==changeWeapon.name)
			
			{		if(Time.timeScale==1){
			weaponManager.SendMessage("ChangeWeapon",SendMessageOptions.DontRequireReceiver);}}
		else if(tempGO.name==pauseButton.name&&Time.timeScale==1){
			// At 0.9 the zoom, weapon-change and shoot checks all fail, and so does a second pause
			// press.
			Time.timeScale=0.9f;
		pausePanel.SetActive(true);
		gamePanel.SetActive(false);
				// The banner shown here is hidden again by pausePan, whichever button closes the
				// panel.
				AdsManager.SendMessage("AdmobInterShow",SendMessageOptions.DontRequireReceiver);
		AdsManager.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
		}
		}
	void pausePan(GameObject pauseGo)
		{
		// Both branches fall through to hide the banner and swap the panels back, so a click from
		// any other object still closes the pause panel.
		if(pauseGo.name==resumeButton.name)
		Time.timeScale=1;
		else if(pauseGo.name==homeButton.name){
			Application.LoadLevel(0);
			// timeScale is global and survives a scene load, so it is reset to 1 for the scene
			// being loaded.
			Time.timeScale=1;
			}
		AdsManager.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);

		pausePanel.SetActive(false);
		gamePanel.SetActive(true);
	}
	void gameOverPan(GameObject gameOv)
	{
		if(gameOv.name==replayButton1.name){
			
			Application.LoadLevel(1);
			Time.timeScale=1;
			}
		else if(gameOv.name==homeButton1.name){
			
			Application.LoadLevel(0);
			Time.timeScale=1;
			}

		// The panel is hidden whichever button is clicked.
		gameOverPanel.SetActive(false);
	}
	void stageClearPan(GameObject nextGo){
		if(nextGo.name==replayButton2.name){
			Application.LoadLevel(1);
			Time.timeScale=1;
			}
		else if(nextGo.name==homeButton2.name){
			Application.LoadLevel(0);
			Time.timeScale=1;
		}
		else if(nextGo.name==nextStageButton.name){
			// Next stage loads nothing; it only resumes time, and the panel swap below returns to
			// the HUD.
			Time.timeScale=1;
		}
		stageClearPanel.SetActive(false);
		gamePanel.SetActive(true);
	}

	void waveClearPan(GameObject Go){
		if(Go.name==tapToContinue.name){
														// Only tapToContinue resumes time, but the panel is
														// hidden on any click.
														Time.timeScale=1;
		}
		waveClearPanel.SetActive(false);
	}
	void tapPlay(GameObject Gob){
		if(Gob.name==tapToPlay.name){
														Time.timeScale=1;
		}
		playPanel.SetActive(false);
	}
	/// <summary>
	/// This handler never hides levelUpPanel, because both of its buttons load a new scene.
	/// </summary>
	void levelUpPan(GameObject nextGo){
	
		if(nextGo.name==replayButton3.name){
			Application.LoadLevel(1);
			Time.timeScale=1;
			}
		else if(nextGo.name==homeButton3.name){
			Application.LoadLevel(0);
			Time.timeScale=1;

		}
		
	}

	/// <summary>
	/// Same pattern as gameOverPan: reload or go home, reset timeScale, then hide the panel.
	/// </summary>
	void gameFinishedPan(GameObject gameFinsh){
		if(gameFinsh.name==replayButton4.name){
			Application.LoadLevel(1);
			Time.timeScale=1;
			}
		else if(gameFinsh.name==homeButton4.name){
			
			Application.LoadLevel(0);
			Time.timeScale=1;
			}

		gameFinishedPanel.SetActive(false);
	}
}
