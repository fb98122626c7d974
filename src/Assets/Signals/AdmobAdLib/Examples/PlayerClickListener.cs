/*
 * Drives the horse runner during play: Awake resets shared StaticVariables state and caches the
 * horse's controller, animations and colliders, Update moves the horse forward with device tilt
 * setting its heading, clamps it to a narrow x lane and mirrors health and coins onto the UI, and
 * the UpdateScore coroutine adds points until GameOver. UI buttons call the jump, boost and pause
 * listeners, and hurdle collisions cost health. At zero health player_GameOver sets GameOver, so
 * Update slows the horse to a stop and then calls ShowGameOver once. Many scene objects are looked
 * up by name at each use, so scene names must match.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
 
public class PlayerClickListener : MonoBehaviour{

 
public Text scoreText;
public GameObject PauseObject;
public GameObject GameOverObj;
public GameObject StartingPoint;

/// <summary>
/// Forward speed in units per second; after game over Update drains it to zero.
/// </summary>
public  float speed;
float  Level_charSpeed;
 float DecidedSpeed;
 float Level_AnimSpeed=1;
public float accelemeterFactor ;


bool GameOver;
bool RotatedLeft;
bool RotatedRight;

Transform Path1_transform;
Transform Path2_transform;

bool IsPath1_transformed;
bool IsPath2_transformed;
bool IsThisLevel1;
bool IsThisLevel2;
bool IsThisLevel3;
int GameplayCash;
float GameplayTime;


Transform HorsePrefab_transform ;
CharacterController horsePrefab_controller;
BoxCollider[] Horse_colliders ;


GameObject HorsePrefab_texture ;

AnimationState horseGalloping_animation ;
AnimationState horseJump_animation;
/// <summary>
/// Set at jump start and cleared when OnJumpAnimEnd_coRoutine finishes; it blocks a second jump
/// meanwhile.
/// </summary>
bool IsHorseJumping;

GameObject skidmarks;

public GameObject jump;
public GameObject pause;
/// <summary>
/// Multiplier on forward movement: 1 normally, 2 while the boost button is held.
/// </summary>
int boostfactor;

// Use this for initialization
void Awake ()
{
	boostfactor = 1;

	// Health starts at 10 and each hurdle costs 2, so the values Update maps onto the bar are 10,
	// 8, 6, 4, 2 and 0.
	StaticVariables.mHealth = 10;
	StaticVariables.mCoin = 0;
    skidmarks = GameObject.Find("Skidmarks");
    if (StaticVariables.MusicEnabled)
    { //start game (music)
        GameObject.Find("GPSound").GetComponent<AudioSource>().Play();
    }
    // Trotting only starts if neither the game-over nor the pause panel is showing.
    if (StaticVariables.soundsEnabled && !GameOverObj.activeInHierarchy && !PauseObject.activeInHierarchy)
    { //start game(horsesound)
        GameObject.Find("trotting").GetComponent<AudioSource>().Play();
    }
	
	HorsePrefab_transform = transform;
	horsePrefab_controller = HorsePrefab_transform.GetComponent<CharacterController>();
	HorsePrefab_texture = transform.GetChild(0).gameObject;
	
	horseGalloping_animation = GetComponent<Animation>()["horse_galloping"];
	horseJump_animation = GetComponent<Animation>()["horse_jump"];

	Horse_colliders = HorsePrefab_transform.GetComponents<BoxCollider>();
	StaticVariables.reset ();
	AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,AdmobAd.AdLayout.Top);
}
public void BoostButtonClickedDown()
{
	
	// Holding boost doubles the forward step in Update and shows the blur overlay;
	// BoostButtonClickedUp undoes both.
	GameObject.Find ("blur").GetComponent<Image> ().enabled = true;
	boostfactor = 2;

}
	public void BoostButtonClickedUp()
	{
		
		GameObject.Find ("blur").GetComponent<Image> ().enabled = false;
		boostfactor = 1;
	}
IEnumerator repositionCoins(){
		
		
			yield return new WaitForSeconds(10);
		
	}

void Start ()
{
	horseGalloping_animation.speed = 1;
	
	StartCoroutine(UpdateScore());
	
}
void Update()
{
	// Coin text is rewritten every frame from the shared counter.
	GameObject.Find("cointext").GetComponent<Text>().text=StaticVariables.mCoin+"";
	if (StaticVariables.mHealth == 10) 
	{
		// The bar's x scale is health/10 for the even values reached by 2-point hits; any other
		// value leaves the bar as it was.
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (1f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);
	}
	else
		if (StaticVariables.mHealth == 8) 
	{
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (0.8f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);
	}
	else
		if (StaticVariables.mHealth == 6) 
	{
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (0.6f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);

	}
	else
		if (StaticVariables.mHealth == 4) 
	{
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (0.4f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);

	}
	else
		if (StaticVariables.mHealth == 2) 
	{
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (0.2f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);

	}
	else
		if (StaticVariables.mHealth == 0) 
	{
		GameObject.Find ("healthbar").transform.localScale = new Vector3 (0f, GameObject.Find ("healthbar").transform.localScale.y, GameObject.Find ("healthbar").transform.localScale.z);

	}
	if (!IsHorseJumping)
	{


		
		
	
	}
	GameplayTime += Time.deltaTime;
	if (GameOver)
	{		
		// Drains speed by 30 per second; from speed 15 it hits 0 after 0.5 s, and only then does
		// the game-over panel appear, once, since the activeSelf check blocks repeats.
		speed -= Time.deltaTime*30;
		if (speed <0)
		{
			speed=0;
			if (!GameOverObj.activeSelf)
			{
				ShowGameOver();
			}
		}
	}

	// Heading angles in (350, 352) are pushed to 352 and those in (8, 10) to 8.
	if (HorsePrefab_transform.eulerAngles.y > 350)
	{
		if (HorsePrefab_transform.eulerAngles.y < 352)
		{
			HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.eulerAngles.x, 352, HorsePrefab_transform.eulerAngles.z);
		}
	}
	else
	if (HorsePrefab_transform.eulerAngles.y > 8)
		{
		if (HorsePrefab_transform.eulerAngles.y < 10)
		{
			HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.eulerAngles.x, 8, HorsePrefab_transform.eulerAngles.z);
		}
	}

	// Movement is skipped while the pause panel is up; Time.timeScale 0 also makes deltaTime zero.
	if (!PauseObject.activeInHierarchy)
	{

			// Tilt sets yaw: acceleration.x of 0.5 gives -11 degrees. The move follows the new
			// facing at speed × boostfactor per second, e.g. speed 20 boosted is 40 units/s.
			HorsePrefab_transform.eulerAngles = new Vector3(HorsePrefab_transform.rotation.x, -Input.acceleration.x * 22, HorsePrefab_transform.rotation.y);
			horsePrefab_controller.Move(HorsePrefab_transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime*boostfactor);
		}
//player movement boundary
	if (HorsePrefab_transform.position.x < 275.3727f) {
		HorsePrefab_transform.position = new Vector3(275.3727f,HorsePrefab_transform.position.y,HorsePrefab_transform.position.z);
		HorsePrefab_transform.eulerAngles = new Vector3(0,0,0);
	}
	else 
		if (HorsePrefab_transform.position.x > 279.0398f) {
		HorsePrefab_transform.position = new Vector3(279.0398f,HorsePrefab_transform.position.y,HorsePrefab_transform.position.z);
		HorsePrefab_transform.eulerAngles = new Vector3(0,0,0);
			}
}

IEnumerator UpdateScore()
{
	// Adds 5 points every 0.3 s of scaled time, about 16.7 per second, so it halts while paused
	// and stops for good after GameOver; 5000 points takes about 300 s.
	while(!GameOver 
	      )
	{
		{
			StaticVariables.mScore+=5;
			scoreText.text = StaticVariables.mScore+"";
			if (StaticVariables.mScore > 5000 && !IsThisLevel1)
			{
			
				IsThisLevel1 = true;
			}
			else if (StaticVariables.mScore > 10000 && !IsThisLevel2)
			{
				
				IsThisLevel2 = true;
				
				
				
				

			}
			
			yield return new WaitForSeconds(0.3f);
		}
	}
	
	
	yield return null;
}


public void JumpButtonClickListener()
{
	
	// The click sound plays even when a jump is already in progress.
	GameObject.Find ("btnClick").GetComponent<AudioSource> ().Play ();
	//if jumping, return
	if (!IsHorseJumping)
	{
		print("horse jumping");
		IsHorseJumping = true;
		GetComponent<Animation>().Stop();
		// The jump plays at double speed, which is why the end coroutine waits only half the clip
		// length.
		GetComponent<Animation>()["horse_jump"].speed = 2;
		GetComponent<Animation>().Blend("horse_jump");
		if (StaticVariables.soundsEnabled && !GameOverObj.activeInHierarchy && !PauseObject.activeInHierarchy)
		{ //paus game(horsesound)
			GameObject.Find("trotting").GetComponent<AudioSource>().Pause();
		}
		
		StartCoroutine(OnJumpAnimEnd_coRoutine());
		// inputJump stays true until OnJumpAnimEnd_coRoutine clears it.
		HorsePrefab_transform.GetComponent<CharacterMotor>().inputJump = true;
		
	}
	
}





public void PauseButtonClickListener()
{
	GameObject.Find ("btnClick").GetComponent<AudioSource> ().Play ();
		// A time scale of 0 stops Update movement and every scaled WaitForSeconds coroutine,
		// including scoring.
		Time.timeScale = 0;
		PauseObject.SetActive(true);
		if (StaticVariables.soundsEnabled)
		{ //paus game(horsesound)
			GameObject.Find("trotting").GetComponent<AudioSource>().Pause();
		}
		// Interstitial ad
		AdmobAd.Instance().LoadInterstitialAd(false);
	
}
IEnumerator OnJumpAnimEnd_coRoutine()
{
	yield return new WaitForSeconds(horseJump_animation.length/2);
	
	// Ends the jump: releases the motor's jump input, allows another jump, blends back to
	// galloping and resumes trotting if no panel is open.
	HorsePrefab_transform.GetComponent<CharacterMotor>().inputJump = false;
	IsHorseJumping = false;
	GetComponent<Animation>().Blend("horse_galloping");
	if (StaticVariables.soundsEnabled && !GameOverObj.activeInHierarchy && !PauseObject.activeInHierarchy)
	{ //resume game(horsesound)
		GameObject.Find("trotting").GetComponent<AudioSource>().Play();
	}
	yield return null;
}
public void HealthDown(float Decrement)
{
	// Health is reduced first; at 0 or below the idle clip is started and player_GameOver then
	// replaces it with the death clip.
	StaticVariables.mHealth -= Decrement;
	
	
	if (StaticVariables.mHealth > 0)
	{
		print ("abc");
		
	}
	else
	{
		GetComponent<Animation>().Play("horse_Idle");
		
		player_GameOver();
	}
	
}


void player_GameOver()
{
	GameOver = true;
	// SendMessage calls DisableSelf on any component of the object named Camera, e.g. the one in
	// SmoothFollowCSharp, which turns that component off.
	GameObject.Find ("Camera").SendMessage ("DisableSelf");
	GetComponent<Animation>().Play("horse_death");
	
}
void ShowGameOver()
{
	jump.SetActive (false);
	pause.SetActive (false);
	GameObject.Find ("GameOverScriptHandler").GetComponent<GameOverScript> ().score.text = StaticVariables.mScore+"";
	GameObject.Find ("GameOverScriptHandler").GetComponent<GameOverScript> ().coins.text = StaticVariables.mCoin+"";
	// PlayerPrefs.GetInt returns 0 when the key is missing, so the first positive score becomes
	// the stored high score.
	if(StaticVariables.mScore > PlayerPrefs.GetInt("NewHiScore"))
	{
		PlayerPrefs.SetInt("NewHiScore", StaticVariables.mScore);
	}
	GameObject.Find ("GameOverScriptHandler").GetComponent<GameOverScript> ().hiscore.text = PlayerPrefs.GetInt ("NewHiScore")+"";
    GameOverObj.SetActive(true);
    if (StaticVariables.soundsEnabled)
    { //paus game(horsesound)
        GameObject.Find("trotting").GetComponent<AudioSource>().Pause();
    }
	// Interstitial ad
	AdmobAd.Instance().LoadInterstitialAd(false);
	
}
void DisableColliders()
{
	// Turns off the CharacterController and every cached BoxCollider so the horse no longer
	// collides.
	horsePrefab_controller.enabled = false;

	foreach (BoxCollider _colliders in Horse_colliders)
	{
		_colliders.enabled = false;
	}
}

string ToHoursMinutesSeconds(float seconds)
{
	// (int)seconds is cast before dividing, so minutes use integer division: 125.7 s gives 125/60
	// = 2 and 5.7 → 5, shown as "02:05".
	float fractionalSeconds = seconds % 60;
	int Minutes = (int)seconds/60;
	
	
	return ToDualDigit(Minutes)+":"+ToDualDigit((int)fractionalSeconds);
}
string ToDualDigit(int value)
{
	// Pads single digits: 7 becomes "07", while 12 stays "12".
	if (value < 10)
	{
		return "0"+value;
		
	}
	else
	{
		return string.Empty+value;
	}
}
public int CalculateCash()
{
	int cash;
	// Cash is 10% of the score, truncated: 1234 gives 123.
	cash = (int)(StaticVariables.mScore*0.1f);
	
	print("User got cash :     "+cash+"    mScore:   "+StaticVariables.mScore);
	return cash;
	

}


public void OnCollisionEnter(Collision other)
{
	// The hurdle's local pose is captured before anything else so ResetPosition can put it back 3
	// s later.
	Vector3 position = other.transform.localPosition;
	Vector3 rotation = other.transform.localEulerAngles;
	if (other.gameObject.tag == "Hurdle")
    {
		// Every hurdle hit costs 2 health, even after game over; only the hurdle restore is
		// skipped once GameOver is set.
		HealthDown(2);
		StartCoroutine(ResetPlayer());
	}
    if (other.gameObject.tag == "Hurdle" && !GameOver)
    {
		StartCoroutine(ResetPosition(other.gameObject, position, rotation));
	}
	
}
	
	IEnumerator ResetPlayer()
	{
		int times = 0;
		// Pushes the horse 4.393 units ahead in z, then blinks its meshes off and on 4 times, 0.2
		// s per cycle, for 0.8 s in total.
		HorsePrefab_transform.position = new Vector3 (HorsePrefab_transform.position.x,HorsePrefab_transform.position.y,HorsePrefab_transform.position.z+4.393f);
		while (times < 4)
		{
			setRenderer(false);
			
			yield return new WaitForSeconds(0.1f);
			setRenderer(true);
			
			yield return new WaitForSeconds(0.1f);
			times++;
		}
		yield return null;
	}

	IEnumerator ResetPosition(GameObject hurdle, Vector3 position, Vector3 rotation)
	{
		yield return new WaitForSeconds(3f);

		hurdle.transform.localPosition = position;
		hurdle.transform.localEulerAngles = rotation;
		yield return null;
	}
	void setRenderer(bool on_off)
	{
		
		
	
		// Looks up the horse and rider meshes by name on each call, so both names must exist in
		// the scene.
		GameObject.Find("Arab_HorseB1").GetComponent<SkinnedMeshRenderer>().enabled = on_off;
		GameObject.Find("Jokey_01:polySurface1").GetComponent<SkinnedMeshRenderer>().enabled = on_off;
	
	}
	
}
