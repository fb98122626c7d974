/*
 * Resumes play by playing a click sound, hiding the pause panel and restoring normal game speed.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {

	public GameObject PauseObj;

	// Use this for initialization
	void Start () {
	
	}
	

	public void Resume(){
		GameObject.Find("btnClick").GetComponent<AudioSource>().Play();
		PauseObj.SetActive(false);
		// A timescale of 1 runs game time at normal speed.
		Time.timeScale = 1f;
	}
}
