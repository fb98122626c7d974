/*
 * Prints the name of anything that collides with this object or enters its trigger. Awake caches
 * the PlayerClickListener on the object named Horse_Prefab.
 */
using UnityEngine;

public class HurdleLogic : MonoBehaviour {
	
	private PlayerClickListener player_clickListener;


	
	
	
	void Awake(){
		player_clickListener = GameObject.Find("Horse_Prefab").GetComponent<PlayerClickListener>();
	}
	
	void OnCollisionEnter(Collision other){
		print("collided with    " +other.gameObject.name); 
	}
	
	
	void OnTriggerEnter(Collider other){
		print("Triggered with    " + other.gameObject.name);
	}
	
}
