// Stand-in for the waypoint-mover plug-in's hoMove: moves its object along its waypoints at speed units a second, round and round.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints;

	public float speed = 5f;

	private int next;

	private bool paused;

	public void Pause()
	{
		paused = true;
	}

	public void Resume()
	{
		paused = false;
	}

	private void Update()
	{
		if (paused)
		{
			return;
		}
		Vector3 way = waypoints[next] - base.transform.position;
		float step = speed * Time.deltaTime;
		if (way.magnitude <= step)
		{
			base.transform.position = waypoints[next];
			next = (next + 1) % waypoints.Length;
		}
		else
		{
			base.transform.position += way * (step / way.magnitude);
		}
	}
}
