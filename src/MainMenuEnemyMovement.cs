/*
 * Walks a main-menu soldier back and forth along one axis, which its object name selects. The gun
 * trooper patrols along x between Pos2 and Pos3, and the rifle trooper patrols along z between
 * Pos4 and Pos5. Start draws one half-width between 3 and 6 units and places the endpoints
 * symmetrically around the spawn point, so a draw of 4 gives an 8-unit patrol. Each frame moves
 * 1.5 units per second toward the current endpoint and flips the direction flag once it is within
 * 0.01 units. Objects with other names do not move.
 */
using UnityEngine;

public class MainMenuEnemyMovement : MonoBehaviour {

  	public Vector3 Pos1;
	public Vector3 Pos2;
	public Vector3 Pos3;
	public Vector3 Pos4;
	public Vector3 Pos5;
	GameObject plyr;
	public float Speed12;
	
	/// <summary>
	/// left steers the gun trooper (true heads for Pos2), and right steers the rifle trooper (true
	/// heads for Pos4).
	/// </summary>
	public bool left=true;
	public bool right=true;
	private bool From1To2;
	public bool walking=true;
	public bool isDead;
	public bool playDeadOnce;
	// Use this for initialization
	void Start () {
		// Overrides inspector values so each patrol always begins toward its positive-axis
		// endpoint.
		left=true;
		right=true;
		
		float a=Random.Range(3f,6f);
		Pos2=transform.position+new Vector3(a,0,0);
		Pos3=transform.position+new Vector3(-a,0,0);
		Pos4=transform.position+new Vector3(0,0,a);
		Pos5=transform.position+new Vector3(0,0,-a);
		if(gameObject.name=="Marine_Troop_gun_start"){
		// Looping keeps the walk cycle running, and Update restarts the clip if it stops anyway.
		animation. GetClip("MG_Casual_walk" ).wrapMode = WrapMode.Loop;
	 	animation[ "MG_Casual_walk" ].speed=1;}
		 else if(gameObject.name=="Marine_Troop_rifle_start"){
			animation. GetClip("Walking" ).wrapMode = WrapMode.Loop;
			animation[ "Walking" ].speed=1;}
		
	}
	
	// Update is called once per frame

		void Update () {
		if(transform.name=="Marine_Troop_gun_start"){
		
					if(left){
						if(Vector3.Distance(transform.position,Pos2)>0.01f){
					// MoveTowards never overshoots, so the soldier lands exactly on the endpoint
					// and the distance test fails on a later frame, flipping direction.
					transform.position=Vector3.MoveTowards(transform.position,Pos2, Time.deltaTime*1.5f);
							transform.LookAt(Pos2);
							
						}
						
							else{
							
								left=false;				
				
							}
					}
					else{
						if(Vector3.Distance(transform.position,Pos3)>0.01f){
					
					transform.position=Vector3.MoveTowards(transform.position,Pos3, Time.deltaTime*1.5f);
						transform.LookAt(Pos3);
						
					}
						
							else{
								
								left=true;				
								
							}
					}
			
			
			// Play is only called when the clip is not running, which avoids restarting it every
			// frame.
			if(!animation.IsPlaying("MG_Casual_walk")){
			animation.Play("MG_Casual_walk");	
				
				
			}
				

		}
		
		if(transform.name=="Marine_Troop_rifle_start"){
			if(right){
				if(Vector3.Distance(transform.position,Pos4)>0.01f){
					transform.position=Vector3.MoveTowards(transform.position,Pos4, Time.deltaTime*1.5f);
					transform.LookAt(Pos4);
				
					
				}
				
			 	
				else{
						right=false;				
						
					}
			}
			else{
				if(Vector3.Distance(transform.position,Pos5)>0.01f){
					transform.position=Vector3.MoveTowards(transform.position,Pos5, Time.deltaTime*1.5f);
					transform.LookAt(Pos5);
					
				}
				
				
				else{
					
					right=true;				
					
				}
				}
	
			
			if(!animation.IsPlaying("Walking")){
				animation.Play("Walking");	
				
				
			}
			
		}
		
		}

}
