/*
 * Each frame, turns the object with mouse movement and moves it along its own facing with the
 * movement axes, like a free-flying camera.
 */
using UnityEngine;

public class FlyThrough : MonoBehaviour
{
	public float lookSpeed = 15.0f;
	public float moveSpeed = 15.0f;
		
	public float rotationX = 0;
	public float rotationY = 0;

	void Update ()
	{	
		rotationX += Input.GetAxis("Mouse X") * lookSpeed;
		rotationY += Input.GetAxis("Mouse Y") * lookSpeed;
		// Limiting pitch to the range -90 to 90 degrees keeps the view from flipping past straight
		// up or down; yaw has no limit.
		rotationY = Mathf.Clamp(rotationY, -90, 90);
		
		transform.localRotation = Quaternion.AngleAxis(rotationX, Vector3.up);
		// Pitch is applied after yaw, so it tilts about the already-turned heading.
		transform.localRotation *= Quaternion.AngleAxis(rotationY, Vector3.left);
		
		transform.position += transform.forward * moveSpeed * Input.GetAxis("Vertical");
		transform.position += transform.right * moveSpeed * Input.GetAxis("Horizontal");
	}
}
