using UnityEngine;
using HedgehogTeam.EasyTouch;

public class DoubleTapMe : MonoBehaviour {

	// Subscribe to events
	void OnEnable(){
		EasyTouch.On_DoubleTap += On_DoubleTap;
	}

	// Unsubscribe
	void OnDisable () {
		UnsubscribeEvent();
	}

	// Unsubscribe
	void OnDestroy(){
		UnsubscribeEvent();
	}

	/// <summary>
	/// Called from both OnDisable and OnDestroy; removing a handler that is already removed is a
	/// no-op.
	/// </summary>
	void UnsubscribeEvent(){
		EasyTouch.On_DoubleTap -= On_DoubleTap;
	}

	// Event Handler
	private void On_DoubleTap (Gesture gesture){
		// If the double tap concern the gameobject that os attached the script
		if (gesture.pickedObject == gameObject){
			// Change the shape color result
			gameObject.GetComponent<Renderer>().material.color = new Color( Random.Range(0f,1f),Random.Range(0f,1f),Random.Range(0f,1f));
		}
	}
}
