using UnityEngine;

/// <summary>
/// One wheel (or pulley) of a race car as RaceCar sets it up: its collider, the wheel and tire
/// transforms, whether it drives, and its velocity at the ground contact, world and local.
/// </summary>
public class Wheel
{
	public WheelCollider collider;
	public Transform wheelGraphic;
	public Transform tireGraphic;
	public bool driveWheel;
	public Vector3 wheelVelo;
	public Vector3 groundSpeed;
}
