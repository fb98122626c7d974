/*
 * Keeps the object resting on terrain each frame. A downward ray on layer 9 starts range units
 * above the object, and a Terrain hit snaps the object's height to the hit point. When nothing is
 * found within range plus half a unit, the object sinks at a fixed speed.
 */
using UnityEngine;

public class GravityScript : MonoBehaviour {

	public float range = 10f;
	
	private float speed=15f;


	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {



		RaycastHit hit;
		int layerMask = 1<<9;
		Vector3 position_= new Vector3(transform.position.x,transform.position.y + range, transform.position.z); 
		if (Physics.Raycast(position_, transform.TransformDirection(Vector3.down), out hit, range,layerMask ))
		{
			if(hit.transform.tag == "Terrain")
			{
				// The ray's start height minus the hit distance is the hit point's y; for example,
				// range 10 from y 5 gives a start at 15, and a hit at distance 9 gives 6.
				float height = position_.y-hit.distance;
				transform.position = new Vector3(transform.position.x,height, transform.position.z);

				if(hit.distance < range - .5){
					transform.Translate(Vector3.up);
				}
			}
		}else{
			position_= new Vector3(transform.position.x,transform.position.y + range, transform.position.z); 
			if(!(Physics.Raycast(position_, transform.TransformDirection(Vector3.down), out hit, range + .5f,layerMask)) )
			{
				transform.Translate(Vector3.down * speed * Time.deltaTime);
			}
		}
	}


}
