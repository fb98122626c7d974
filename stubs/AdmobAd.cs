// Stand-in for the Admob ad plug-in: keeps and logs the ads asked for; no ad network is reached and nothing is shown.
using System;
using System.Collections.Generic;

public class AdmobAd
{
	public enum BannerAdType { SmartBanner }
	public enum AdLayout { Top }

	static AdmobAd instance;
	public List<string> asked = new List<string>();

	public static AdmobAd Instance()
	{
		return instance ?? (instance = new AdmobAd());
	}

	public void LoadBannerAd(BannerAdType type, AdLayout layout)
	{
		Ask("banner " + type + " " + layout);
	}

	public void LoadInterstitialAd(bool showNow)
	{
		Ask("interstitial");
	}

	void Ask(string ad)
	{
		asked.Add(ad);
		Console.Error.WriteLine("AdmobAd: " + ad + " asked for");
	}
}
