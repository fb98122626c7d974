/*
 * Static fields hold score, coins, health, pause and settings shared across scripts; reset clears
 * score and pause and refills health by horse.
 */
using UnityEngine;

public class StaticVariables : MonoBehaviour
{
	
    public static int mScore;
    public static int mCoin;
	public static bool soundsEnabled=true;
	public static float mHealth=20;
    public static bool MusicEnabled = true;
    public static bool game_Pause;
    public static int HorseID;
	public static bool IsSetting;
	
	public static void reset()
	{
		mScore = 0;
		game_Pause = false; 
		
		
		// HorseID 3 gives 40; other IDs leave mHealth unchanged.
		if (HorseID == 1)
		{
			mHealth = 20;
		}
		else
			if (HorseID == 2)
		{
			mHealth = 30;
		}
		else
			if (HorseID == 3)
		{
			mHealth = 40;
		}
		else
			if (HorseID ==4)
		{
			mHealth = 50;
		}
		
	}
    
}
