/*
 * Keeps the visible wheels of a WheelCollider car in step with the physics. Each frame, every
 * visual wheel is placed on the ground under its collider and turned by steer angle and spin, and
 * skid marks are laid while a grounded wheel slides. Start lowers the rigidbody's centre of mass
 * and counts the drive wheels.
 */
using System;
using UnityEngine;

/// <summary>
/// Per-wheel settings and state: lastSkidmark holds the index returned by the skid-mark manager,
/// with -1 meaning no mark is in progress, and rotationValue is the accumulated spin in degrees.
/// </summary>
[Serializable]
public class WheelsNPC
{
	public WheelCollider collider;

	public Transform wheelPref;

	public bool driveWheel;

	public bool steerWheel;

	public bool rearWheel;

	public int lastSkidmark = -1;

	public float rotationValue = 0;

}

[Serializable]

public class NPCcar : MonoBehaviour
{
	private Transform tr;

	public WheelsNPC[] wheels;

	public float maxWheelAngle = 25;

	private float currentWheelAngle;

	private float velocity;

	public float power = 600;

	private float enginePower;

	public float maxPower = 1000;

	public float minPower = 600;

	public float breakPower = 1000;

	private float currentRPM;

	public float[] gears;

	private int currentGear;

	private int driveWheels;

	private Skidmarks skid;

	private float slip = 1;

	public virtual void  Start()
	{
		this.skid = (Skidmarks) UnityEngine.Object.FindObjectOfType(typeof(Skidmarks));
		tr = this.transform;
		int i;
		Vector3 centerOfMass = rigidbody.centerOfMass;
		// The centre of mass is set to y = -0.8 and then z = 0.2 in the rigidbody's local space;
		// each axis is written back separately because centerOfMass is returned as a copy.
		centerOfMass.y = -0.8f;
		rigidbody.centerOfMass = centerOfMass;
		Vector3 centerOfMass2 = rigidbody.centerOfMass;
		centerOfMass2.z = 0.2f;
		rigidbody.centerOfMass = centerOfMass2;
		for (i = 0; i < wheels.Length; i++)
		{
			if (wheels[i].driveWheel)
			{
				driveWheels++;
			}
		}
	}

	public virtual void  FixedUpdate()
	{
	}

	public virtual void  Update()
	{
		for (int i = 0; i < wheels.Length; i++)
		{
			RaycastHit hit = default(RaycastHit);
			Transform t = wheels[i].wheelPref;
			Vector3 p1 = wheels[i].collider.transform.TransformPoint(wheels[i].collider.center);
			// The ray is as long as the suspension travel plus the wheel radius, so it only hits
			// ground the tyre could touch; on a miss the wheel hangs at full extension.
			if (Physics.Raycast(p1, - wheels[i].collider.transform.up, out hit, wheels[i].collider.suspensionDistance + wheels[i].collider.radius))
			{
				// Lifting the hit point by the radius puts the wheel's centre where its rim meets
				// the ground.
				t.position = hit.point + wheels[i].collider.transform.up * wheels[i].collider.radius;
			}
			else
			{
				t.position = p1 - wheels[i].collider.transform.up * wheels[i].collider.suspensionDistance;
			}
			t.rotation = wheels[i].collider.transform.rotation * Quaternion.Euler(wheels[i].rotationValue, wheels[i].collider.steerAngle, 0);
			// rpm times 6 is degrees per second (rpm * 360 / 60); for example, 100 rpm adds 600
			// degrees per second.
			wheels[i].rotationValue += wheels[i].collider.rpm * 6 * Time.deltaTime;
			WheelHit tempWheelHit = default(WheelHit);
			wheels[i].collider.GetGroundHit(out tempWheelHit);
			// && binds tighter than ||, so either slip test also needs a skid manager and a
			// grounded wheel. The thresholds shrink with Time.timeScale; at 0.5 the sideways limit
			// becomes 4.
			if ((Mathf.Abs(tempWheelHit.sidewaysSlip) > (8 * Time.timeScale) && this.skid && wheels[i].collider.isGrounded || Mathf.Abs(tempWheelHit.forwardSlip) > (0.3f * Time.timeScale) && this.skid && wheels[i].collider.isGrounded))
			{
				wheels[i].lastSkidmark = skid.AddSkidMark(hit.point, hit.normal, 1, wheels[i].lastSkidmark);
				// A sideways slip of 14 gives 0.2. slip is one field for all wheels, so after the
				// loop it holds the last wheel's value.
				slip = Mathf.Abs(tempWheelHit.sidewaysSlip) /70;
			}
			else
			{
				wheels[i].lastSkidmark = -1;
				slip = 0;
			}
		}
	}
}
