using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public float speed;

	public float topSpeed = 10f;

	public float accelForward;

	public float accelBack;

	public float steer;

	/// <summary>
	/// A kinematic body is held by a stop or a crash, so the truck only drives while it is not.
	/// </summary>
	private void Update()
	{
		if (!base.gameObject.GetComponent<Rigidbody>().isKinematic)
		{
			speed = (accelForward - accelBack) * topSpeed;
			base.transform.position += new Vector3(steer, 0f, 1f) * (speed * Time.deltaTime);
		}
	}
}
