using UnityEngine;
using HedgehogTeam.EasyTouch;

/// <summary>
/// The marker MutliFingersScreenTouch puts under a finger; it goes when that finger lifts.
/// </summary>
public class FingerTouch : MonoBehaviour
{
	private int fingerIndex;

	private void OnEnable()
	{
		EasyTouch.On_TouchUp += On_TouchUp;
	}

	private void OnDestroy()
	{
		EasyTouch.On_TouchUp -= On_TouchUp;
	}

	public void InitTouch(int fingerIndex)
	{
		this.fingerIndex = fingerIndex;
	}

	private void On_TouchUp(Gesture gesture)
	{
		if (gesture.fingerIndex == fingerIndex)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
