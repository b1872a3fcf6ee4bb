/*
 * Runs the player vehicle's level flow from physics events. Triggers matched by name or tag fill a
 * progress bar in the paint ring, freeze the car at task rings, animate gates, count rings and
 * stars, and finish the level. Hitting obstacles ends the run as a crash. When the bar fills,
 * Update freezes the car and schedules DelayFaderIn, whose coroutine plays a timed cutscene ending
 * in Delaystopcustomer. Each delayed step is chained with Invoke or a coroutine, and these paths
 * share followCounter and target.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
	private UIManager ui_manager;

	private SoundController soundController;

	private LevelManager levelManager;

	public GameObject starParticlesEffect;

	private CharacterBehaviour charactercontrol;

	public Image progressbarchild;

	public GameObject progressbarparent;

	public GameObject Soldiers_intruck;

	public GameObject Boxes_intruck;

	public GameObject MediPack_intruck;

	public GameObject Barrels_intruck;

	public GameObject Ammo_intruck;

	private bool isprogressbarstart;

	private ScreenFaderSB Sf;

	public VehicleCamera vehicleCamera;

	/// <summary>
	/// This is 0 until the paint bar completes and 1 after that. PaintGate animates only at 0 and
	/// WashGate only at 1, so the gates open in that order.
	/// </summary>
	private int followCounter;

	private bool isParkingStart;

	private bool Movementchk;

	private bool Movementchk2;

	/// <summary>
	/// The arrow pointer faces this object. It is set to null after a task so that Update falls
	/// back to the active object tagged FinalDestination.
	/// </summary>
	public GameObject target;

	public GameObject arrowPointer;

	private bool onlyOnce;

	public GameObject gamePlayCamera;

	private void Start()
	{
		followCounter = 0;
		ui_manager = UnityEngine.Object.FindObjectOfType<UIManager>();
		levelManager = UnityEngine.Object.FindObjectOfType<LevelManager>();
		soundController = UnityEngine.Object.FindObjectOfType<SoundController>();
		Sf = UnityEngine.Object.FindObjectOfType<ScreenFaderSB>();
		target = GameObject.FindGameObjectWithTag("TargetTask");
	}

	private void Update()
	{
		if (isprogressbarstart)
		{
			// The bar grows 0.01 per frame, so it fills in 100 frames (about 1.7 s at 60 fps) and
			// depends on frame rate. Image clamps fillAmount at 1.
			progressbarchild.fillAmount += 0.01f;
			// onlyOnce stops the completion block from running twice while the bar stays full; it
			// is never reset, so it runs once per scene.
			if (progressbarchild.fillAmount >= 1f && !onlyOnce)
			{
				isprogressbarstart = false;
				isParkingStart = true;
				ui_manager.TaskTimerShow();
				// Zeroing the inputs and speed, then making the body kinematic, stops the car in
				// place and keeps physics from moving it during the cutscene.
				vehicleCamera.CarAccelForward(0f);
				vehicleCamera.CarAccelBack(0f);
				vehicleCamera.CarSteer(0f);
				base.gameObject.GetComponent<VehicleControl>().speed = 0f;
				base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				Invoke("DelayFaderIn", 1f);
				followCounter = 1;
				onlyOnce = true;
				target = null;
			}
		}
		if (target != null)
		{
			arrowPointer.transform.LookAt(target.transform);
		}
		else
		{
			// FindGameObjectWithTag sees only active objects and returns null when none exist, so
			// this lookup repeats every frame until one appears.
			target = GameObject.FindGameObjectWithTag("FinalDestination");
		}
	}

	private void OnCollisionEnter(Collision coll)
	{
		// On a crash this hides the bar, freezes the car and shows the crashed image. The Sounds
		// object is disabled at once, while global audio is muted 3 s later so the crash clips can
		// play first.
		if (coll.gameObject.tag.Equals("Hurdless"))
		{
			progressbarparent.SetActive(false);
			ui_manager = UnityEngine.Object.FindObjectOfType<UIManager>();
			ui_manager.VideoPopUpDelay();
			base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			vehicleCamera.isEndingPoint = true;
			ui_manager.crashedImg.SetActive(true);
			ui_manager.vehiclesBtn.SetActive(false);
			if (soundController != null)
			{
				soundController.CarCrashSoundPlay();
				soundController.CrashSound();
			}
			GameObject.Find("Sounds").SetActive(false);
			Invoke("SoundRemoveDelay", 3f);
		}
	}

	private void DelayResetCam()
	{
		vehicleCamera.isEndingPoint = false;
	}

	/// <summary>
	/// This pauses and mutes all audio through the global AudioListener. The setting outlasts scene
	/// loads until SoundController.Awake sets it back.
	/// </summary>
	private void SoundRemoveDelay()
	{
		AudioListener.pause = true;
		AudioListener.volume = 0f;
	}

	/// <summary>
	/// The first chain matches at most one of its branches. The later checks are independent and
	/// can also match the same collider.
	/// </summary>
	private void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.name.Equals("YellowRing_Paint"))
		{
			progressbarparent.SetActive(true);
		}
		else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
		{
			ui_manager.TaskTimerShow();
			base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			// The camera stays in ending-point mode for 3 s until DelayResetCam clears it. The
			// ring is destroyed 0.2 s after entry.
			vehicleCamera.isEndingPoint = true;
			Invoke("DelayResetCam", 3f);
			target = null;
			UnityEngine.Object.Destroy(coll.gameObject, 0.2f);
		}
		else if (coll.gameObject.name.Equals("YellowRing_Oil"))
		{
			ui_manager.TaskTimerShow();
			base.gameObject.GetComponent<VehicleControl>().speed = 0f;
			base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			target = null;
			UnityEngine.Object.Destroy(coll.gameObject, 0.2f);
		}
		else if (coll.gameObject.tag.Equals("Hurdles"))
		{
			// This disables the VehicleCamera on Main Camera at once and runs the crash steps
			// through HurdlesDelay 1 s later.
			GameObject.Find("Main Camera").GetComponent<VehicleCamera>().enabled = false;
			progressbarparent.SetActive(false);
			print("I AM CLLED");
			Invoke("HurdlesDelay", 1f);
		}
		if (coll.gameObject.tag.Equals("PaintGate"))
		{
			if (followCounter == 0)
			{
				vehicleCamera.isAnimate = true;
			}
			else
			{
				vehicleCamera.isAnimate = false;
			}
			print("Gate OPen PLz");
		}
		if (coll.gameObject.tag.Equals("WashGate"))
		{
			if (followCounter == 1)
			{
				vehicleCamera.isAnimate = true;
			}
			else
			{
				vehicleCamera.isAnimate = false;
			}
			print("Gate OPen PLz");
		}
		if (coll.gameObject.tag.Equals("FinalDestination"))
		{
			// From this moment: fade in at 1 s, soldiers out at 1.5 s, fade out at 2 s, and audio
			// muted at 8 s. DelayPopUpShow receives 7 for the LevelComplete popup.
			ui_manager.DelayPopUpShow("LevelComplete", 7f);
			Invoke("SoldiersOutDelay", 1.5f);
			Invoke("FadeinDelay", 1f);
			Invoke("SoundRemoveDelay", 8f);
			base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			coll.gameObject.SetActive(false);
			arrowPointer.SetActive(false);
			if (UIController.SelectedLevel == 5)
			{
				levelManager.currlevel.FinalDestinationLast.SetActive(true);
			}
			else if (UIController.SelectedLevel == 6)
			{
				levelManager.currlevel.FinalDestinationLast.SetActive(true);
			}
		}
		if (coll.gameObject.name.Equals("Circle"))
		{
			ScreenFaderSB.SF_Instance.FadeIn();
			// The fade starts now. Delay_second runs at 1.5 s and fades out at 2.5 s, so the army
			// assets appear behind the dark screen.
			Invoke("Delay_second", 1.5f);
			base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			UnityEngine.Object.Destroy(coll.gameObject);
			levelManager.currlevel.FinalDestinationLast.SetActive(true);
			if (soundController != null)
			{
				soundController.GreenRingSoundPlay();
			}
		}
		if (coll.gameObject.tag.Equals("GreenPointer"))
		{
			UIManager.RingCrossingCounter++;
			UnityEngine.Object.Destroy(coll.gameObject);
			if (soundController != null)
			{
				soundController.GreenRingSoundPlay();
			}
		}
		if (coll.gameObject.tag.Equals("Star"))
		{
			UnityEngine.Object.Instantiate(starParticlesEffect).transform.position = coll.gameObject.transform.position;
			// The star's parent is what gets destroyed, so each star collider must sit under a
			// parent object.
			UnityEngine.Object.Destroy(coll.gameObject.transform.parent.gameObject);
			print("star collide");
			if (soundController != null)
			{
				soundController.StarsSoundPlay();
			}
			// These static counters outlast scene loads.
			UIController.LevelStar++;
			UIManager.isStarCollect = true;
		}
	}

	private void OnTriggerExit(Collider coll)
	{
		if (coll.gameObject.name.Equals("YellowRing_Paint"))
		{
			progressbarparent.SetActive(false);
			// Leaving the paint ring resets the bar to zero. CancelInvoke with no argument drops
			// every pending Invoke on this component.
			progressbarchild.fillAmount = 0f;
			CancelInvoke();
		}
		else if (coll.gameObject.name.Equals("YellowRing_Washing"))
		{
			print("YellowRing_Washing");
			ui_manager.istasktimerStart = false;
		}
		else if (coll.gameObject.name.Equals("YellowRing_Lifter"))
		{
			print("YellowLifter");
			ui_manager.istasktimerStart = false;
			base.gameObject.transform.parent = null;
		}
		// Any trigger exit stops the fill. While the car is still in the paint ring, OnTriggerStay
		// sets it again on the next physics step.
		isprogressbarstart = false;
	}

	private void OnTriggerStay(Collider coll)
	{
		if (coll.gameObject.name.Equals("YellowRing_Paint"))
		{
			progressbarparent.SetActive(true);
			isprogressbarstart = true;
			// The exact compare works because fillAmount is clamped at 1.
			if (progressbarchild.fillAmount == 1f)
			{
				UnityEngine.Object.Destroy(coll.gameObject, 0.2f);
				progressbarparent.SetActive(false);
			}
		}
	}

	private void Delay_1stpoint()
	{
		// Levels 1 to 10 choose which cargo shows in the truck. Other levels show none but still
		// update the task UI.
		if (UIController.SelectedLevel == 1)
		{
			Soldiers_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 2)
		{
			Barrels_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 3)
		{
			MediPack_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 4)
		{
			Ammo_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 5)
		{
			Ammo_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 6)
		{
			Barrels_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 7)
		{
			Ammo_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 8)
		{
			Barrels_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 9)
		{
			MediPack_intruck.SetActive(true);
		}
		else if (UIController.SelectedLevel == 10)
		{
			Soldiers_intruck.SetActive(true);
		}
		ui_manager.UIGameTotalTask();
		ui_manager.TaskDesciptionPanel(1);
	}

	private void Delay_second()
	{
		Invoke("FadeoutDelay", 1f);
		ui_manager.VehicleControlsPanel.SetActive(false);
		for (int i = 0; i < levelManager.currlevel.ArmyManAsset.Length; i++)
		{
			levelManager.currlevel.ArmyManAsset[i].SetActive(true);
		}
	}

	private void Delaystopcustomer()
	{
		levelManager.currlevel.Soldier_IN.SetActive(false);
		levelManager.currlevel.Camera_IstPoint.SetActive(false);
		gamePlayCamera.SetActive(true);
		Soldiers_intruck.SetActive(true);
		if (soundController != null)
		{
			soundController.DialogSound();
			print("printer");
		}
		// The panel activated here holds the child that DelayFaderIn made the target.
		CancelInvoke("Delaystopcustomer");
		levelManager.currlevel.FinalDestinationPanel.SetActive(true);
	}

	private void DelayFaderIn()
	{
		ScreenFaderSB.SF_Instance.FadeIn();
		levelManager.currlevel.Camera_IstPoint.SetActive(true);
		levelManager.currlevel.Soldier_IN.SetActive(true);
		gamePlayCamera.SetActive(false);
		print("fade in calling");
		Invoke("FadeoutDelay", 1f);
		// The coroutine runs alongside these steps. The panel needs at least one child for the
		// target line.
		StartCoroutine("ShowSecondAnimation", 5.5f);
		target = levelManager.currlevel.FinalDestinationPanel.transform.GetChild(0).gameObject;
	}

	/// <summary>
	/// Times from the start of the coroutine: fade in at 5.5 s, EnableSecondOfFirstAnim at 6.25 s,
	/// fade out and EnableWalkingStretchre at 6.75 s, fade in at 9.75 s, then fade out and
	/// Delaystopcustomer at 10.75 s.
	/// </summary>
	private IEnumerator ShowSecondAnimation(float sec)
	{
		yield return new WaitForSeconds(sec);
		ScreenFaderSB.SF_Instance.FadeIn();
		yield return new WaitForSeconds(0.75f);
		levelManager.currlevel.EnableSecondOfFirstAnim();
		yield return new WaitForSeconds(0.5f);
		ScreenFaderSB.SF_Instance.FadeOut();
		levelManager.currlevel.EnableWalkingStretchre();
		yield return new WaitForSeconds(3f);
		ScreenFaderSB.SF_Instance.FadeIn();
		yield return new WaitForSeconds(1f);
		ScreenFaderSB.SF_Instance.FadeOut();
		Delaystopcustomer();
	}

	private void SoldiersOutDelay()
	{
		levelManager.currlevel.Soldier_Out.SetActive(true);
		levelManager.currlevel.Camera_LastPoint.SetActive(true);
		Soldiers_intruck.SetActive(false);
		Invoke("FadeoutDelay", 0.5f);
	}

	private void FadeoutDelay()
	{
		ScreenFaderSB.SF_Instance.FadeOut();
	}

	private void FadeinDelay()
	{
		ScreenFaderSB.SF_Instance.FadeIn();
	}

	private void HurdlesDelay()
	{
		// These are the same crash steps as the Hurdless collision, except that the Sounds object
		// stays active.
		ui_manager = UnityEngine.Object.FindObjectOfType<UIManager>();
		ui_manager.VideoPopUpDelay();
		base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		vehicleCamera.isEndingPoint = true;
		ui_manager.crashedImg.SetActive(true);
		ui_manager.vehiclesBtn.SetActive(false);
		if (soundController != null)
		{
			soundController.CarCrashSoundPlay();
			soundController.CrashSound();
		}
		Invoke("SoundRemoveDelay", 3f);
		print("I CLLED");
	}

	/// <summary>
	/// This ends the level on the same schedule as the FinalDestination trigger, without hiding a
	/// trigger or the level-specific object.
	/// </summary>
	public void Final_Call()
	{
		ui_manager.DelayPopUpShow("LevelComplete", 7f);
		Invoke("SoldiersOutDelay", 1.5f);
		Invoke("FadeinDelay", 1f);
		Invoke("SoundRemoveDelay", 8f);
		base.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		arrowPointer.SetActive(false);
	}
}
