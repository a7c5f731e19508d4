using UnityEngine;

public class WeaponManager : MonoBehaviour {

	public GameObject[] weapons;
	public Camera sniperCamera;
	public float fireRate=0.5f;
	public float zoomView=20f;
	// How far off the player's facing, in degrees, a soldier can stand and still be hit.
	public float aimAngle=5f;
	float normalView;
	bool shooting;
	float nextShot;
	int currentWeapon;
	bool zoomed;
	// Use this for initialization
	void Start () {
		normalView=sniperCamera.fieldOfView;
	}
	
	// Update is called once per frame
	void Update () {
		if(shooting&&Time.timeScale==1){
			nextShot-=Time.deltaTime;
			if(nextShot<=0)
				Fire();
		}
	}

	void Shoot(){
		shooting=true;
		Fire();
	}

	void stopShoot(){
		shooting=false;
	}

	// Hits the nearest living soldier that the player faces. A dead soldier stays for a second with
	// its health refilled, so it is passed by.
	void Fire(){
		nextShot=fireRate;
		GameObject plyr=GameObject.FindGameObjectWithTag("Player");
		GameObject target=null;
		float nearest=0;
		foreach(GameObject enmy in GameObject.FindGameObjectsWithTag("Enemy")){
			float dist=Vector3.Distance(enmy.transform.position,plyr.transform.position);
			if(!enmy.GetComponent<EnemyMovement>().isDead&&Vector3.Angle(plyr.transform.forward,enmy.transform.position-plyr.transform.position)<aimAngle
			   &&(target==null||dist<nearest)){
				target=enmy;
				nearest=dist;
			}
		}
		if(target!=null)
			target.SendMessage("GetDamage",SendMessageOptions.DontRequireReceiver);
	}

	void Zoom(){
		zoomed=!zoomed;
		sniperCamera.fieldOfView=zoomed?zoomView:normalView;
	}

	void DisableZoom(){
		zoomed=false;
		sniperCamera.fieldOfView=normalView;
	}

	void ChangeWeapon(){
		weapons[currentWeapon].SetActive(false);
		currentWeapon=(currentWeapon+1)%weapons.Length;
		weapons[currentWeapon].SetActive(true);
	}
}
