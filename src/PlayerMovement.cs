/*
 * Moves the player along a fixed list of waypoint objects and opens the stage, wave and finish
 * panels at set waypoint indices. The static index points at the current target.
 * PlayerNextPosition advances it, rearms the panel flags and restarts the move, and Update calls
 * it when the static waveCmp is set. While moving, the transform lerps toward the target until it
 * is within 3 units, the walking sound follows the GameSound preference, and an active scope is
 * turned off through the weapon manager. The panels set timeScale to 0.75, which stops all of this
 * Update until something sets it back to 1.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	AudioSource walking;
  	public static GameObject plyr;
	public GameObject[] targets;
	/// <summary>
	/// Used as a per-second lerp fraction. At the default 100 and 60 fps, t is about 1.67, which
	/// Lerp clamps to 1, so the move completes in one frame.
	/// </summary>
	public float speed=100;
	private float startspeed=3;
	public bool playerMoved;
	public Vector3 currentPosition,endposition,previousPosition;
	public static bool scope;
	public static int index;
	public static bool waveCmp;
	public  GameObject gameFinishedPanel,stageClearPanel,gamePanel,waveCompletePanel;
	public GameObject AdsManager;
	public static bool canLoad;
	public static bool canContinue;
	void Start () {
		walking = transform.GetComponent<AudioSource>();
		index=0;
		playerMoved=true;
		canLoad=true;
		canContinue=true;
		currentPosition=targets[0].transform.position;
		scope=false;
			}
	void Update () {
		 if (Time.timeScale==1){
			// Start and PlayerNextPosition set canLoad and canContinue true, so each panel opens once
			// per waypoint. These indices are also in the wave list, so both panels open in the
			// same frame.
			if(index==6||index==12||index==18||index==26||index==30||index==36||index==40||index==46)
			if(canLoad){
		canLoad=false;
		stageClearPanel.SetActive(true);
		gamePanel.SetActive(false);
			AdsManager.SendMessage("AdmobInterShow",SendMessageOptions.DontRequireReceiver);
			Time.timeScale=0.75f;
			gameObject.SendMessage("healthControl",SendMessageOptions.DontRequireReceiver);
			}

			// Reaching index 50 needs at least 51 entries in targets, because PlayerNextPosition
			// reads targets[index] after incrementing.
			if(index==50)
			if(canLoad){
				canLoad=false;

				gamePanel.SetActive(false);
				gameFinishedPanel.SetActive(true);
			AdsManager.SendMessage("AdmobInterShow",SendMessageOptions.DontRequireReceiver);
				Time.timeScale=0.75f;
			}

			// Every even index from 2 to 48.
			if(index==2||index==4||index==6||index==8||index==10||index==12||index==14||index==16||index==18||index==20||index==22||index==24||index==26||index==28||index==30||index==32||index==34||index==36||index==38||index==40||index==42||index==44||index==46||index==48)
				if(canContinue){
				canContinue=false;
				waveCompletePanel.SetActive(true);
					Time.timeScale=0.75f;
				}

		if(playerMoved){
				
				// The 3-unit threshold counts as arrival; clearing playerMoved stops the lerp and
				// the walking sound calls.
				if(Vector3.Distance(transform.position, currentPosition)<3){
					playerMoved=false;
				}
				else{
					transform.position = Vector3.Lerp(transform.position, currentPosition, speed*Time.deltaTime);
					
					if(PlayerPrefs.GetInt("GameSound")==0)
					{
						walking.Stop();

					}
					else{
					walking.Play();
					}
	
					// At waypoints 17 to 19 the player is snapped to face world forward, and
					// everywhere else the rotation is left unchanged.
					switch (index){
						case 17:
					transform.rotation=Quaternion.Euler(0,0,0);
						break;
						case 18:
						
						transform.rotation=Quaternion.Euler(0,0,0);
						break;
						case 19:
						
						transform.rotation=Quaternion.Euler(0,0,0);
						break;
						default:
						break;
						}

					// PlayerNextPosition sets scope, so DisableZoom is sent once, on the first
					// frame of each move.
					if(scope){
					GameObject.FindGameObjectWithTag("WeaponManager").SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
					scope=false;
						}
					
				}
		}
		if(waveCmp){
			waveCmp=false;
			PlayerNextPosition();
		}
		


		
	}
}
	 /// <summary>
	 /// Order matters: index is incremented first, and both panel flags are rearmed for the new
	 /// waypoint before Update checks them.
	 /// </summary>
	 public void PlayerNextPosition(){
	  index++;
	  canLoad=true;
	  canContinue=true;
	  // An index at or past the end of targets throws here.
	  currentPosition=targets[index].transform.position;
	  playerMoved=true;
	  scope=true;


	
	}

}
