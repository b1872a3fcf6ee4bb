// Stand-in for the tween plug-in's TweenPosition: moves its object from `from` to `to` over duration seconds, frame by frame.
using System;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;

	public Vector3 to;

	public float duration = 1f;

	private float elapsed;

	private bool playing;

	public void ResetToBeginning()
	{
		elapsed = 0f;
		base.transform.position = from;
	}

	public void PlayForward()
	{
		playing = true;
	}

	private void Update()
	{
		if (playing)
		{
			elapsed += Time.deltaTime;
			base.transform.position = from + (to - from) * Math.Min(elapsed / duration, 1f);
		}
	}
}
