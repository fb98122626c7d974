/*
 * Only holds the three game-over texts; it has no methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour {

	public Text score;
	public Text coins;
	public Text hiscore;
}
