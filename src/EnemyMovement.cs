using UnityEngine;

public class EnemyMovement : MonoBehaviour {

	// True while a living soldier engages the player; PlayerHealth drains health while it is set.
	public static bool healthDecrease;
	public float range=15f;
	public bool isDead;
	GameObject plyr;
	// Use this for initialization
	void Start () {
		plyr=GameObject.FindGameObjectWithTag("Player");
		// Statics outlive a LoadLevel, so each scene starts with no soldier engaging.
		healthDecrease=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(InRange()&&Time.timeScale==1){
			healthDecrease=true;
			transform.LookAt(plyr.transform.position);
		}
	}

	bool InRange(){
		return !isDead&&Vector3.Distance(transform.position,plyr.transform.position)<range;
	}

	// Sent by enemyHealth on the killing hit. The wave is over when no living soldier is left within
	// range of the player.
	void IsDeadTrue(){
		if(!isDead){
			isDead=true;
			PlayerPrefs.SetInt("KilledEnemy",PlayerPrefs.GetInt("KilledEnemy")+1);
			foreach(GameObject enmy in GameObject.FindGameObjectsWithTag("Enemy"))
				if(enmy.GetComponent<EnemyMovement>().InRange())
					return;
			healthDecrease=false;
			PlayerMovement.waveCmp=true;
		}
	}
}
