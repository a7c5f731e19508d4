using UnityEngine;

public class enemyHealth : MonoBehaviour {
	
	/// <summary>
	/// Each enemy's own health; Awake fills it and a kill refills it. With 100 health and Damage 30,
	/// the fourth hit kills.
	/// </summary>
	public int currentHealth;
	
	public int Damage;
	public int MaxHealth=100;
	public static int enemyHitted;
	
	// Use this for initialization
	void Start () {

		enemyHitted=0;
		
		
	}
	
	void Awake(){
		
		
		
		currentHealth=MaxHealth;
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
public	void GetDamage(){
	enemyHitted++;
	if(currentHealth>0){
			currentHealth-=Damage;
		
		
		
		if(currentHealth<=0){
			
			currentHealth=MaxHealth;
			gameObject.SendMessage("IsDeadTrue",SendMessageOptions.DontRequireReceiver);
			
			Destroy(gameObject,1f);
		Debug.Log("Enemy is DEAD");
		
	}
	}
	}
}
