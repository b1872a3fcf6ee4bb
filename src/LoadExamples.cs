/*
 * Loads a scene by the name that a UI event passes in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadExamples : MonoBehaviour {
	public void LoadExample(string level){
		SceneManager.LoadScene(level);
	}
}
