/*
 * Turns a tapped object named Cube red and keeps a reference to it, so that the cube selected
 * before is set back to a fixed blue first.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;

[AddComponentMenu("EasyTouch/Example/Cube Select")]
public class CubeSelect : MonoBehaviour {

	private GameObject cube;

	// Subscribe to events
	void OnEnable(){
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	// Unsubscribe
	void OnDestroy(){
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	void Start () {
		cube = null;
	}
	
	// Event handler...
	private void On_SimpleTap(Gesture gesture){
		if (gesture.pickedObject != null && gesture.pickedObject.name == "Cube"){
            ResetColor();
			cube =  gesture.pickedObject;
			cube.GetComponent<Renderer>().material.color = Color.red;
		}
	}

    private void ResetColor()
    {
        if (cube != null)
        {
            // Channels divided by 255 give about 0.24, 0.56 and 0.79.
            cube.GetComponent<Renderer>().material.color = new Color(60.0f/255.0f, 143.0f/255.0f, 201.0f/255.0f);
        }
    }
}
