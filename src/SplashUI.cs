/*
 * Starts the menu music when a SoundController exists. On the first SceneChange call it loads
 * MainMenu and shows loading text, and the isSceneClicked guard ignores later calls.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashUI : MonoBehaviour
{
	private SoundController soundController;

	public GameObject[] hideObj;

	public Text Loading_txt;

	private bool isSceneClicked;

	private void Start()
	{
		if (UnityEngine.Object.FindObjectOfType<SoundController>() != null)
		{
			soundController = UnityEngine.Object.FindObjectOfType<SoundController>();
			soundController.MenuMusicPlay();
		}
		isSceneClicked = false;
		// NeverSleep keeps the screen from dimming or sleeping.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void SceneChange()
	{
		if (!isSceneClicked)
		{
			SceneManager.LoadScene("MainMenu");
			Loading_txt.text = "Loading...";
			isSceneClicked = true;
		}
	}
}
