/*
 * Spins a coin each frame. On the horse's first touch it plays a sound, adds 10 score and one
 * coin, hides its mesh, and spawns a gold coin and sparks. The spawned coin flies toward
 * coinTarget until a coroutine destroys it, and the mesh shows again two seconds later.
 */
using System;
using UnityEngine;
using System.Collections;

public class rotateCoin : MonoBehaviour
{
	bool lerping;
	bool onetime;
	GameObject coin;
	GameObject particle;
	GameObject targetCoinPosition ;
	void Start ()
	{
		lerping = false;
		onetime = false;
		targetCoinPosition = GameObject.Find ("coinTarget");
		targetCoinPosition.transform.position = new Vector3 (Utils.getX(targetCoinPosition.transform.position.x),Utils.getY(targetCoinPosition.transform.position.y),targetCoinPosition.transform.position.z);
	}

	IEnumerator destroyCoin()
	{
		yield return new WaitForSeconds(1f);
		lerping = false;
		onetime = false;
		print ("onetime");
		Destroy (coin);
		yield return new WaitForSeconds(2f);
		transform.GetComponent<MeshRenderer> ().enabled = true;
		
	}
	
	void OnTriggerEnter(Collider other)
	{
		// onetime blocks repeat pickups until destroyCoin clears it one second later.
		if (other.GetComponent<Collider>().tag.Equals("MyHorse") && !onetime)
		{
			GameObject.Find ("coinGetSound").GetComponent<AudioSource>().Play();
			StaticVariables.mScore += 10;
			coin = (GameObject)Instantiate(Resources.Load("goldcoin"));
			coin.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
			particle = (GameObject)Instantiate(Resources.Load("Sparks"), transform.position, transform.rotation);
			onetime = true;
			lerping = true;
			StaticVariables.mCoin++;
			transform.GetComponent<MeshRenderer> ().enabled = false;
           
			StartCoroutine(destroyCoin());
			
		}
	}

	void Update ()
	{
		transform.Rotate (new Vector3 (0, 200 * Time.deltaTime, 0));
		if (lerping) 
		{
			// A fraction of 10*deltaTime, about 0.17 at 60 fps, covers that share of the remaining
			// distance each frame.
			coin.transform.localPosition = Vector3.Lerp(coin.transform.localPosition,targetCoinPosition.transform.localPosition,10*Time.deltaTime);
			
        }
	}
}
