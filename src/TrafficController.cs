/*
 * Stops a traffic vehicle while the player or another traffic vehicle is in its trigger, and
 * resumes it 2 s after they leave. The hoMove mover is taken from the parent.
 */
using System;
using UnityEngine;

public class TrafficController : MonoBehaviour
{
	public hoMove ho_move;

	private SoundController soundController;

	private void Start()
	{
		soundController = UnityEngine.Object.FindObjectOfType<SoundController>();
		ho_move = base.gameObject.transform.parent.GetComponent<hoMove>();
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
		{
			print(" Traffic enter Collider with  Player");
			if (soundController != null)
			{
				soundController.TrafficSound();
			}
			// Cancelling the pending resume keeps a quick re-entry from restarting the vehicle
			// while something is still in its trigger.
			CancelInvoke("ResumeDelay");
			ho_move.Pause();
		}
		print(" Traffic enter Collider with ....");
	}

	private void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.tag.Equals("Player") || coll.gameObject.tag.Equals("TrafficVehicle"))
		{
			print(" Traffic exit collision with Player");
			Invoke("ResumeDelay", 2f);
		}
	}

	private void ResumeDelay()
	{
		ho_move.Resume();
	}
}
