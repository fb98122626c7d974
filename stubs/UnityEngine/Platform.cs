// Stand-in for Unity's time, input, screen, PlayerPrefs, Application and Resources, the members the scripts call;
// Input.acceleration, Input.Press and Screen's size are set by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using BigGustave;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get { return Engine.delta; } }
		public static float timeSinceLevelLoad { get { return (float)Engine.now; } }
	}

	public enum KeyCode { Escape, F }

	public static class Input
	{
		public static Vector3 acceleration;
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		// Host side: GetKeyDown answers true for that key in the next frame.
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
	}

	// Kept in a file in the working folder, so that a second run sees what the first saved.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		public static int GetInt(string key)
		{
			Load().TryGetValue(key, out int value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			var prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Load()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability
		{
			get
			{
				return NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
			}
		}

		// The renderer isn't rebuilt: the picture is blank, at the screen's size times superSize.
		public static void CaptureScreenshot(string filename, int superSize)
		{
			using (var png = File.Create(filename))
				PngBuilder.Create(Screen.width * superSize, Screen.height * superSize, false).Save(png);
			Console.Error.WriteLine("Screenshot saved: " + filename);
		}
	}

	public static class Resources
	{
		// The art is missing: a blank placeholder prefab, not in the scene until instantiated.
		public static Object Load(string path)
		{
			var prefab = new GameObject(path);
			Engine.objects.Remove(prefab);
			return prefab;
		}
	}
}
