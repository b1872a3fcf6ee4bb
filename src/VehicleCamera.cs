/*
 * Keeps the camera at an offset from the vehicle and aimed at it, using gateOffset while isAnimate
 * is set, until isEndingPoint stops the following; the Car methods pass control values to the
 * vehicle.
 */
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
	public VehicleControl vehicle;

	public Vector3 offset = new Vector3(0f, 4f, -8f);

	public Vector3 gateOffset = new Vector3(8f, 6f, 0f);

	public bool isEndingPoint;

	public bool isAnimate;

	private void Update()
	{
		if (!isEndingPoint)
		{
			base.transform.position = vehicle.transform.position + (isAnimate ? gateOffset : offset);
			base.transform.LookAt(vehicle.transform);
		}
	}

	public void CarAccelForward(float amount)
	{
		vehicle.accelForward = amount;
	}

	public void CarAccelBack(float amount)
	{
		vehicle.accelBack = amount;
	}

	public void CarSteer(float amount)
	{
		vehicle.steer = amount;
	}
}
