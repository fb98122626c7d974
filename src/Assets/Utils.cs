/*
 * Static helpers that map values from an 800×480 or 960×640 design layout to the current screen,
 * plus checks for the back key and network reachability.
 */
using UnityEngine;
 
public class Utils
{
	
	
	public static float getX(float valX)
	{
		
		// 400 in an 800-wide design is 50%, which is 640 on a 1280-wide screen.
		float perc = (valX / 800) * 100;
		
		return (perc*Screen.width) / 100;
	}
	
	public static float getY(float valY)
	{
		
		float perc = (valY / 480) * 100;
		
		return (perc*Screen.height) / 100;
	}
	
	
	public bool isBackKeyPressed()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	
	
	public static float percX(float valX)
	{
		
		float perc = (valX / 800) * 100;
		
		return (perc*Screen.width) / 100;
	}
	
	public static float percY(float valY)
	{
		
		float perc = (valY / 480) * 100;
		
		return (perc*Screen.height) / 100;
	}
	
	public static Vector3 getVector3(Vector3 vect)
	{
		
		
		
		// Scales x by 480/800 and then by the screen aspect, so 800×480 leaves x unchanged; on
		// 1920×1080, x = 100 becomes 60 × 1.78 ≈ 106.7.
		vect.x = ((vect.x * 480 )/800)* Screen.width / Screen.height;
		
		return vect;
	}
	
	public static void makeMultiresObject(Transform obj)
	{
		
		float scaleX = obj.localScale.x;
		
		// The same aspect scaling with a 640/960 base, so a 960×640 screen leaves scale and
		// position unchanged.
		float scaleXPadding = ((scaleX * 640) /960)* Screen.width / Screen.height;
		obj.localScale = new Vector3(scaleXPadding, obj.localScale.y, obj.localScale.z);
		
		float positionXPadding = ((obj.localPosition.x * 640) /960)* Screen.width / Screen.height;
		
		obj.localPosition = new Vector3(positionXPadding, obj.localPosition.y, obj.localPosition.z);
	}
	
	
	
	public static float getMultiObjectX(Transform obj)
	{
		
		float scaleX = obj.localScale.x;
		
		
		return ((scaleX * 640) /960)* Screen.width / Screen.height;
	}
	public static float getMultiObjectY(Transform obj)
	{
		
		
		float scaleY = obj.localScale.y;
		
		
		return ((scaleY * 960) /640)* Screen.width / Screen.height;
	}
	
	public static float getMultiObjPosX(float x)
	{
		
		return ((x * 640) /960)* Screen.width / Screen.height;
	}
	
	
	public static bool isInternetConnected()
	{
		// Either LAN/Wi-Fi or carrier data counts as connected; NotReachable returns false.
		return ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)||
				(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork));
	}
	
	
	
	
};
