using UnityEngine;

public class sessionLength : MonoBehaviour 
{ 
	public GoogleAnalyticsV3 googleAnalytics;
	
	
	// Use this for initialization 
	void Start () { 
		googleAnalytics.StartSession(); 
	} 
	
	// Update is called once per frame 
	void Update () 
	{ 
		googleAnalytics.LogScreen("GamePlay"); 
	} 
}
