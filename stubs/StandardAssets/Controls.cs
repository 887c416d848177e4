// Stand-in for Unity's Standard Assets control scripts (not their code): plain behaviours with the
// members the game's scripts use, each turning or moving its object from Input as its name says.
using UnityEngine;

/// <summary>Turns its object about the up axis by Mouse X, and up and down within 60 degrees by Mouse Y, with no roll.</summary>
public class MouseLook : MonoBehaviour
{
	public float sensitivityX = 15f, sensitivityY = 15f;
	float pitch;
	void Update()
	{
		pitch = Mathf.Clamp(pitch - Input.GetAxis("Mouse Y") * sensitivityY, -60f, 60f);
		transform.localRotation = Quaternion.Euler(pitch, transform.localRotation.eulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX, 0);
	}
}

/// <summary>Turns the player by rotationSpeed and walks it forward, on the level, at forwardSpeed from the joystick axes.</summary>
public class PlayerRelativeControl : MonoBehaviour
{
	public Vector2 rotationSpeed = new Vector2(50, 25);
	public float forwardSpeed = 4f;
	void Update()
	{
		transform.Rotate(0, Input.GetAxis("Horizontal") * rotationSpeed.x * Time.deltaTime, 0);
		Vector3 move = Quaternion.Euler(0, transform.eulerAngles.y, 0) * Vector3.forward * Input.GetAxis("Vertical") * forwardSpeed * Time.deltaTime;
		CharacterController cc = GetComponent<CharacterController>();
		if (cc != null) cc.Move(move); else transform.position += move;
	}
}

/// <summary>Moves its object on the level through CharacterMotor from the movement axes.</summary>
public class FPSInputController : MonoBehaviour
{
	void Update()
	{
		CharacterMotor motor = GetComponent<CharacterMotor>();
		float speed = motor != null ? motor.movement.maxForwardSpeed : 6f;
		Vector3 dir = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
		Vector3 move = Quaternion.Euler(0, transform.eulerAngles.y, 0) * dir * speed * Time.deltaTime;
		CharacterController cc = GetComponent<CharacterController>();
		if (cc != null) cc.Move(move); else transform.position += move;
	}
}

/// <summary>Holds the first-person movement speeds.</summary>
public class CharacterMotor : MonoBehaviour
{
	[System.Serializable]
	public class CharacterMotorMovement { public float maxForwardSpeed = 6f; }
	public CharacterMotorMovement movement = new CharacterMotorMovement();
}
