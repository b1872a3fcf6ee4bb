/*
 * Runs the gameplay screen's task timer and pop-ups. TaskTimerShow shows the panel and starts a
 * countdown from taskTime, and Update lowers it each frame. When it reaches zero, Update hides the
 * panel and makes the VehicleControl's body non-kinematic. Pop-ups are shown by name after a
 * delay, through a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
	public static int RingCrossingCounter;

	public static bool isStarCollect;

	public GameObject crashedImg;

	public GameObject vehiclesBtn;

	public GameObject VehicleControlsPanel;

	public GameObject taskTimerPanel;

	public Text taskTimerTxt;

	public float taskTime = 15f;

	public bool istasktimerStart;

	private float timeLeft;

	public GameObject[] popUps;

	public Text totalTaskTxt;

	public int totalTask;

	public GameObject[] taskDescriptionPanels;

	/// <summary>
	/// Counts the task timer down; when it runs out the truck is free to drive again.
	/// </summary>
	private void Update()
	{
		if (istasktimerStart)
		{
			timeLeft -= Time.deltaTime;
			// The text rounds up, so 14.2 s left shows "15", and it shows "0" from the frame the
			// time reaches zero.
			taskTimerTxt.text = Math.Ceiling(timeLeft).ToString();
			if (timeLeft <= 0f)
			{
				istasktimerStart = false;
				taskTimerPanel.SetActive(false);
				UnityEngine.Object.FindObjectOfType<VehicleControl>().GetComponent<Rigidbody>().isKinematic = false;
			}
		}
	}

	public void TaskTimerShow()
	{
		taskTimerPanel.SetActive(true);
		timeLeft = taskTime;
		istasktimerStart = true;
	}

	public void VideoPopUpDelay()
	{
		DelayPopUpShow("VideoPopUp", 1f);
	}

	public void DelayPopUpShow(string popUpName, float delay)
	{
		StartCoroutine(PopUpShow(popUpName, delay));
	}

	private IEnumerator PopUpShow(string popUpName, float delay)
	{
		yield return new WaitForSeconds(delay);
		for (int i = 0; i < popUps.Length; i++)
		{
			if (popUps[i].name == popUpName)
			{
				popUps[i].SetActive(true);
			}
		}
	}

	public void UIGameTotalTask()
	{
		totalTaskTxt.text = totalTask.ToString();
	}

	public void TaskDesciptionPanel(int task)
	{
		// task is 1-based: task 1 opens taskDescriptionPanels[0].
		taskDescriptionPanels[task - 1].SetActive(true);
	}
}
