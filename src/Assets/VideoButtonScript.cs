/*
 * Shows a video ad button while health is below 6 and an ad is ready, and hides it once game over
 * is active. A click plays the ad, sets health to 10 and hides the button.
 */
using UnityEngine;

public class VideoButtonScript : MonoBehaviour
{
    public GameObject VideoButton;


    void Start()
    {
        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }
	public void VideoButtonClicked ()
	{
        if (UnityEngine.Advertisements.Advertisement.isReady())
        {
            UnityEngine.Advertisements.Advertisement.Show(zone: null, options: null);
            StaticVariables.mHealth = 10f;
            VideoButton.SetActive(false);
        }
		
		
	}

    void Update()
    {
        print(StaticVariables.mHealth);
        if (StaticVariables.mHealth < 6 && UnityEngine.Advertisements.Advertisement.isReady())
        {
            VideoButton.SetActive(true);
        }
        else
        {
            VideoButton.SetActive(false);
        }


        // Runs after the health test, so game over overrides it and keeps the button hidden.
        if(FindObjectOfType<PlayerClickListener>().GameOverObj.activeInHierarchy)
        {
            VideoButton.SetActive(false);
        }

    }
}
