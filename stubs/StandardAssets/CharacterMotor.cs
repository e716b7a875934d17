// Stand-in for the Standard Assets character motor: gravity and jumps, moved through the CharacterController.
using UnityEngine;

[RequireComponent (typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour {

	public class CharacterMotorJumping {
		public float baseHeight = 1f;
	}

	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public bool inputJump;
	const float gravity = 20f;
	float verticalSpeed;
	CharacterController controller;

	void Awake () {
		controller = GetComponent<CharacterController>();
	}

	// A jump of baseHeight when grounded and inputJump is set.
	void FixedUpdate () {
		if (controller.isGrounded) verticalSpeed = inputJump ? Mathf.Sqrt(2 * gravity * jumping.baseHeight) : 0;
		verticalSpeed -= gravity * Time.deltaTime;
		controller.Move(new Vector3(0, verticalSpeed * Time.deltaTime, 0));
	}

	public bool IsGrounded () {
		return controller.isGrounded;
	}
}
