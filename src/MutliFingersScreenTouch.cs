/*
 * On each touch start that picked no object, spawns a copy of touchGameObject at the touch's world
 * point and passes it the finger index through FingerTouch.InitTouch.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

[AddComponentMenu("EasyTouch/Example/Multi Fingers Screen Touch")]
public class MutliFingersScreenTouch : MonoBehaviour {
	public GameObject touchGameObject;

	// Subscribe to events
	void OnEnable(){
		EasyTouch.On_TouchStart += On_TouchStart;
	}
	
	// Unsubscribe
	void OnDestroy(){
		EasyTouch.On_TouchStart -= On_TouchStart;
	}

	// Event handler...
	private void On_TouchStart(Gesture gesture){

        // Touches that land on a picked object are ignored.
        if (gesture.pickedObject == null)
        {
            Vector3 point = gesture.GetTouchToWorldPoint(5);
            GameObject touch = Instantiate(touchGameObject, point, Quaternion.identity);

            touch.GetComponent<FingerTouch>().InitTouch(gesture.fingerIndex);
        }
	}
	
}
