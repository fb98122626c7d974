/*
 * Exposes a public IsCollided flag that Start clears to false.
 */
using UnityEngine;

public class ValidateCollision : MonoBehaviour
{
	public bool IsCollided;
    
	void Start ()
	{
		IsCollided = false;
	}


	void Update ()
	{
		
    }
}
