// Stand-in for the Google Analytics plug-in: keeps and logs the hits it is sent; nothing leaves the machine.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public List<string> hits = new List<string>();

	public void StartSession()
	{
		Hit("session start");
	}

	public void LogScreen(string title)
	{
		Hit("screen " + title);
	}

	void Hit(string hit)
	{
		hits.Add(hit);
		print("GoogleAnalyticsV3: " + hit);
	}
}
