/*
 * Leapfrogs two track patches. When a ScrollDetector child of one patch enters this trigger, the
 * other patch moves ahead along z and its hurdle set rotates. The Allow_moveEnv flags alternate so
 * each patch moves once per pass. Allow_HurdleSwitch stays false until patch 1's detector first
 * fires, so earlier calls leave the hurdles unchanged.
 */
using UnityEngine;
using System;

[Serializable]
public class Enviroment
{
	public GameObject Patch;
	public GameObject[] TestHurdles;

}
public class parallexScrolling : MonoBehaviour
{

	GameObject triggerer;
	bool Allow_moveEnv1;
	bool Allow_moveEnv2;

	public Enviroment[] TestEnviroment;


	bool Allow_HurdleSwitch;
	public GameObject[][] Hurdles = new GameObject[2][];

	// Use this for initialization
	void Start ()
	{
		Allow_moveEnv1 = true;
		Allow_moveEnv2 = true;

	}


	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnTriggerEnter(Collider other)
	{


		if (other.gameObject.name == "ScrollDetector" && other.gameObject.transform.parent.gameObject == TestEnviroment[0].Patch)
		{

			if (Allow_moveEnv2)
			{
				// Puts patch 1 at fixed x and y and 518.44 further along z, then blocks this
				// branch until patch 1's detector re-arms it.
				TestEnviroment[1].Patch.transform.position = new Vector3(269.8733f,13.86724f,TestEnviroment[1].Patch.transform.position.z + 518.44f);

				SwitchHurdles(index:1);

				Allow_moveEnv2 = false;
				Allow_moveEnv1 = true;
			}
		}
		else
		
			if (other.gameObject.name == "ScrollDetector" && other.gameObject.transform.parent.gameObject == TestEnviroment[1].Patch && Allow_moveEnv1)
		{
			if (!Allow_HurdleSwitch)
			{
				Allow_HurdleSwitch = true;
			}

			TestEnviroment[0].Patch.transform.position = new Vector3(269.8733f,13.86724f,TestEnviroment[0].Patch.transform.position.z + 518.44f);

			SwitchHurdles(index:0);

			
			Allow_moveEnv2 = true;
			Allow_moveEnv1 = false;
		}

			triggerer = other.gameObject;
	
	}
	
	void OnTriggerExit(Collider other)
	{
				triggerer = null;
		
	}


	void SwitchHurdles(int index)
	{
		// Deactivates the first active hurdle and activates the next one, wrapping to the start.
		// With three hurdles, index 2 hands over to index 0. If none is active, nothing changes.
		if((TestEnviroment[index].TestHurdles.Length > 1) && Allow_HurdleSwitch)
		{
			for(int i = 0; i < TestEnviroment[index].TestHurdles.Length; i++)
			{
				if(TestEnviroment[index].TestHurdles[i].activeSelf)
				{
					TestEnviroment[index].TestHurdles[i].SetActive(false);
					if((i+1) >= TestEnviroment[index].TestHurdles.Length)
					{
						TestEnviroment[index].TestHurdles[0].SetActive(true);
						print(TestEnviroment[index].TestHurdles[0].name + "   set to true");
						
						print("Patch " + TestEnviroment[index] + "   " + TestEnviroment[index].TestHurdles[0].name + " set to active");
					}
					else
					{
						TestEnviroment[index].TestHurdles[i+1].SetActive(true);
						
					}
				
					break;
				}
				
				
			}
		
		
		
		
		}
		else
			if(TestEnviroment[index].TestHurdles.Length < 2)
		{
			print(TestEnviroment[index].Patch.name + "  contains only one hurdle, cannot switch");
		}

	}
}
