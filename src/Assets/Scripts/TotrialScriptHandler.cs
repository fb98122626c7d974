using UnityEngine;
using System.Collections;

public class TotrialScriptHandler : MonoBehaviour
{
	public GameObject totrial;
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (stopTotrial());
	}


	IEnumerator stopTotrial()
	{

		yield return new WaitForSeconds (2);

		totrial.SetActive (false);
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}
