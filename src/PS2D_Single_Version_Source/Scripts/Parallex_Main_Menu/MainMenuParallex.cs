/*
 * Scrolls an endless two-piece environment. When this trigger meets a ScrollDetector child of one
 * piece, the other piece jumps 518.44 units further along z at a fixed x and y. Two flags
 * alternate, so each piece moves once before the other moves again.
 */
using UnityEngine;

public class MainMenuParallex : MonoBehaviour {
	private bool Allow_moveEnv1;
	private bool Allow_moveEnv2;
	/// <summary>
	/// Indexes 0 and 1 are read, so the array needs at least two pieces.
	/// </summary>
	public GameObject[] Enviroment;
	
	
	private bool Allow_HurdleSwitch;
	// Use this for initialization
	void Start () {
		Allow_moveEnv1 = true;
		Allow_moveEnv2 = true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other){
		
		
		
		
		
		// The parent check decides which piece was reached, and the other piece is the one moved
		// ahead.
		if(other.gameObject.name == "ScrollDetector" && other.gameObject.transform.parent.gameObject == Enviroment[0]){
			if(Allow_moveEnv2){
				Enviroment[1].transform.position = new Vector3(269.8733f, 13.86724f, Enviroment[1].transform.position.z + 518.44f);
				Allow_moveEnv2 = false;
				Allow_moveEnv1 = true;
			}
			
			
		}else if(other.gameObject.name == "ScrollDetector" && other.gameObject.transform.parent.gameObject == Enviroment[1] && Allow_moveEnv1 ){
			if(!Allow_HurdleSwitch){
				Allow_HurdleSwitch = true;
			}
			
			Enviroment[0].transform.position = new Vector3(269.8733f, 13.86724f, Enviroment[0].transform.position.z + 518.44f);
			Allow_moveEnv2 = true;
			Allow_moveEnv1 = false;
			
		}
		
		
		
	}
}
