// Stand-in for the Unity Ads plug-in: once initialized a placeholder video stands ready; showing it only counts and logs it.
using System;

namespace UnityEngine.Advertisements
{
	public class ShowOptions { }

	public static class Advertisement
	{
		static string game;
		public static int shown;

		public static void Initialize(string gameId)
		{
			game = gameId;
			Console.Error.WriteLine("Advertisement: initialized for " + gameId);
		}

		public static bool isReady()
		{
			return game != null;
		}

		public static void Show(string zone, ShowOptions options)
		{
			shown++;
			Console.Error.WriteLine("Advertisement: video shown");
		}
	}
}
