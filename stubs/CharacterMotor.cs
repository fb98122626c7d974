// Stand-in for the Standard Assets CharacterMotor: only the jump. While inputJump is set it lifts its CharacterController
// at a jump speed; once cleared it lowers it at that speed back to the height at which the motor started, never lower.
using System;
using UnityEngine;

public class CharacterMotor : MonoBehaviour
{
	public bool inputJump;
	float jumpSpeed = 8;
	float ground;
	CharacterController controller;

	void Start()
	{
		controller = GetComponent<CharacterController>();
		ground = transform.position.y;
	}

	void Update()
	{
		if (inputJump)
			controller.Move(Vector3.up * jumpSpeed * Time.deltaTime);
		else if (transform.position.y > ground)
			controller.Move(Vector3.down * Math.Min(jumpSpeed * Time.deltaTime, transform.position.y - ground));
	}
}
