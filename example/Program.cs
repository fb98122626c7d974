// The start: builds the gameplay scene, then plays it from the commands typed one a line, and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// Invariant culture makes TryParse read "0.5" and Show print numbers with a dot whatever the
// machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var scene = new GameScene();
string line;
while ((line = Console.ReadLine()) != null)
{
	// Collapses runs of spaces and trims, so "  boost   down " matches the "boost down" key.
	string command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	string argument = command.Split(' ').Last();
	if (command == "")
		continue;
	// "wait 2" runs 120 frames; a wait, tilt or key whose argument doesn't parse falls through to
	// "unknown command".
	if (command.StartsWith("wait ") && float.TryParse(argument, out float seconds))
		Engine.Run(seconds);
	else if (command.StartsWith("tilt ") && float.TryParse(argument, out float tilt))
		Input.acceleration = new Vector3(tilt, 0, 0);
	else if (command.StartsWith("key ") && Enum.TryParse(argument, out KeyCode key))
	{
		// One frame follows the press, since Frame clears pressed keys at its end.
		Input.Press(key);
		Engine.Frame();
	}
	else if (command == "show")
		Show();
	else if (!scene.buttons.ContainsKey(command))
		Console.WriteLine("unknown command: " + command);
	else if (!scene.Click(command))
		Console.WriteLine("the " + command.Split(' ')[0] + " button is hidden");
}
Show();

void Show()
{
	Console.WriteLine($"time {Time.timeSinceLevelLoad:F2} | score {scene.score.text} | coins {scene.coins.text} | health bar {scene.healthbar.transform.localScale.x:F1}");
	Console.WriteLine(string.Join(", ", new[] { ("tutorial", scene.tutorial), ("pause menu", scene.pauseMenu), ("game over", scene.gameOver),
		("video", scene.videoButton), ("jump", scene.jump), ("pause", scene.pause) }.Select(s => s.Item1 + (s.Item2.activeInHierarchy ? " shown" : " hidden")))
		+ ", blur " + (scene.blur.enabled ? "shown" : "hidden"));
	if (scene.gameOver.activeInHierarchy)
		Console.WriteLine($"game over: score {scene.gameOverScore.text}, coins {scene.gameOverCoins.text}, hi-score {scene.gameOverHiScore.text}");
	var animation = scene.horse.GetComponent<Animation>();
	// Reports the first of the four clips that is playing, or none.
	string clip = new[] { "horse_galloping", "horse_jump", "horse_Idle", "horse_death" }.FirstOrDefault(animation.IsPlaying) ?? "none";
	Console.WriteLine($"horse {scene.horse.transform.position} {clip} | mech {scene.mech.transform.position}");
}
