/*
 * Plays the GamePlay scene through the player's trigger and collision messages and the on-screen
 * driving calls, and checks what follows as Frames lets time pass: the frozen truck, timers,
 * cutscene objects, sounds and the arrow pointer. Each test loads GamePlay through LoadGamePlay,
 * which caches the player, UI manager and current level that the assertions read. Only the tests
 * that first load Splash assert on Played(), whose list starts with the splash's menu music.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GamePlayTests : SceneTest
{
	private PlayerController player;

	private UIManager ui;

	private Level level;

	private void LoadGamePlay()
	{
		Load("GamePlay");
		player = Find<PlayerController>();
		ui = Find<UIManager>();
		level = Find<LevelManager>().currlevel;
	}

	/// <summary>
	/// Puts a new Collider on obj and passes it to the player's OnTriggerEnter, so a test can enter
	/// any named or tagged object without a scene trigger. The collider stays on obj, so a later
	/// OnTriggerExit can reuse it, as the lifter and barrier tests do.
	/// </summary>
	private void Enter(GameObject obj)
	{
		player.gameObject.SendMessage("OnTriggerEnter", obj.AddComponent<Collider>());
	}

	/// <summary>
	/// The truck counts as stopped when its Rigidbody is kinematic, and each stop and release in
	/// these tests is read this way.
	/// </summary>
	private bool Frozen()
	{
		return player.GetComponent<Rigidbody>().isKinematic;
	}

	[Fact]
	public void FaderStepsToOpaqueAndBackToClearFrameByFrame()
	{
		LoadGamePlay();
		ScreenFaderSB.SF_Instance.FadeIn();
		// FadeIn has already taken one step before any frame runs, so alpha lies between 0.01 and
		// 0.1; 40 frames then have to reach full opacity.
		Assert.InRange(ScreenFaderSB.SF_Instance.FaderImage.color.a, 0.01f, 0.1f);
		Frames(40);
		Assert.True(ScreenFaderSB.SF_Instance.FaderImage.color.a >= 1f);
		ScreenFaderSB.SF_Instance.FadeOut();
		Frames(40);
		Assert.True(ScreenFaderSB.SF_Instance.FaderImage.color.a <= 0f);
	}

	[Fact]
	public void TrafficStopsForThePlayerAndDrivesOnTwoSecondsAfterItLeaves()
	{
		Load("Splash");
		LoadGamePlay();
		GameObject trigger = Find<TrafficController>().gameObject;
		Transform car = trigger.transform.parent;
		// The TrafficController sits on a child trigger of the car, so the test sends the player's
		// collider to the trigger and watches the parent's position.
		trigger.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Vector3 stopped = car.position;
		Frames(60);
		Assert.Equal(stopped, car.position);
		Assert.Contains("horn", Played());
		Assert.True(Find<AudioSource>().loop);
		trigger.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		// The car still stands 115 frames after the exit and has moved within 10 more frames,
		// which brackets the moment it drives on.
		Frames(115);
		Assert.Equal(stopped, car.position);
		Frames(10);
		Assert.NotEqual(stopped, car.position);
	}

	[Fact]
	public void OnScreenControlsDriveTheTruckAndTheCameraFollows()
	{
		LoadGamePlay();
		// Full forward input with half steer for 60 frames carries the truck to about z 10 and x
		// 5, and the camera sits exactly at the truck's position plus its offset.
		player.vehicleCamera.CarAccelForward(1f);
		player.vehicleCamera.CarSteer(0.5f);
		Frames(60);
		Assert.InRange(player.transform.position.z, 9.9f, 10.1f);
		Assert.InRange(player.transform.position.x, 4.9f, 5.1f);
		Assert.Equal(player.transform.position + player.vehicleCamera.offset, player.vehicleCamera.transform.position);
		// Reverse input of 1 holds the truck in place for the next 10 frames; it does not back it
		// up.
		player.vehicleCamera.CarAccelBack(1f);
		Vector3 held = player.transform.position;
		Frames(10);
		Assert.Equal(held, player.transform.position);
	}

	[Fact]
	public void FullPaintBarStopsTheTruckRunsTheCutsceneAndTheTimerFreesIt()
	{
		LoadGamePlay();
		player.vehicleCamera.CarAccelForward(1f);
		// A full bar freezes the truck and shows the task timer at once. Soldier_IN shows after 60
		// frames, the stretcher after 7×60 more, and the final destination with the gameplay
		// camera after another 4×60. The truck stays frozen until 3×60 frames after that.
		FillPaintBar(player);
		Assert.Equal(1f, player.progressbarchild.fillAmount);
		Assert.True(Frozen());
		Assert.True(ui.taskTimerPanel.activeSelf);
		Frames(60);
		Assert.True(level.Soldier_IN.activeSelf);
		Assert.False(player.gamePlayCamera.activeSelf);
		Frames(60 * 7);
		Assert.True(level.WalkingStretchre.activeSelf);
		Frames(60 * 4);
		Assert.True(level.FinalDestinationPanel.activeSelf);
		Assert.True(player.Soldiers_intruck.activeSelf);
		Assert.True(player.gamePlayCamera.activeSelf);
		Assert.True(player.arrowPointer.transform.forward.x < 0f);
		Assert.True(Frozen());
		Frames(60 * 3);
		Assert.False(Frozen());
	}

	[Fact]
	public void LeavingThePaintRingEarlyEmptiesTheBar()
	{
		LoadGamePlay();
		// Staying in the ring for 30 frames fills the bar to about 0.3, and leaving early sets it
		// back to zero by the next frame.
		Send(player, "OnTriggerEnter", "YellowRing_Paint");
		Send(player, "OnTriggerStay", "YellowRing_Paint");
		Frames(30);
		Assert.InRange(player.progressbarchild.fillAmount, 0.29f, 0.31f);
		Send(player, "OnTriggerExit", "YellowRing_Paint");
		Frames(1);
		Assert.Equal(0f, player.progressbarchild.fillAmount);
	}

	[Fact]
	public void LifterOilAndWashStopsFreezeTheTruckAndLeavingStopsTheTimer()
	{
		LoadGamePlay();
		GameObject lifter = new GameObject("YellowRing_Lifter");
		// Entering the lifter starts the task timer, freezes the truck and sets isEndingPoint. The
		// lifter itself is destroyed within 15 frames, and isEndingPoint clears within 170 more.
		Enter(lifter);
		Assert.True(ui.istasktimerStart);
		Assert.True(Frozen());
		Assert.True(player.vehicleCamera.isEndingPoint);
		Frames(15);
		Assert.False(lifter);
		Frames(170);
		Assert.False(player.vehicleCamera.isEndingPoint);
		// The exit reuses the collider that Enter put on the now destroyed lifter, and it still
		// stops the timer.
		player.gameObject.SendMessage("OnTriggerExit", lifter.GetComponent<Collider>());
		Assert.False(ui.istasktimerStart);
		// Frees the truck and gives it speed, so the oil stop can be seen to set that speed to
		// zero.
		player.GetComponent<Rigidbody>().isKinematic = false;
		player.GetComponent<VehicleControl>().speed = 5f;
		GameObject oil = new GameObject("YellowRing_Oil");
		Enter(oil);
		Assert.True(ui.istasktimerStart);
		Assert.True(Frozen());
		Assert.Equal(0f, player.GetComponent<VehicleControl>().speed);
		Frames(15);
		Assert.False(oil);
		// Leaving a wash ring that the truck never entered also stops the timer.
		player.gameObject.SendMessage("OnTriggerExit", new GameObject("YellowRing_Washing").AddComponent<Collider>());
		Assert.False(ui.istasktimerStart);
	}

	[Fact]
	public void PaintGateAnimatesBeforeThePaintStopAndWashGateAfter()
	{
		LoadGamePlay();
		// Before the paint bar is full, PaintGate turns isAnimate on and the WashGate tag turns it
		// off. After the bar is full, the two swap.
		GameObject washGate = new GameObject("WashGate") { tag = "WashGate" };
		Send(player, "OnTriggerEnter", "PaintGate");
		Assert.True(player.vehicleCamera.isAnimate);
		Enter(washGate);
		Assert.False(player.vehicleCamera.isAnimate);
		FillPaintBar(player);
		Enter(washGate);
		Assert.True(player.vehicleCamera.isAnimate);
		Send(player, "OnTriggerEnter", "PaintGate");
		Assert.False(player.vehicleCamera.isAnimate);
	}

	[Fact]
	public void StarsGreenPointersAndTheCircleAreCollected()
	{
		Load("Splash");
		LoadGamePlay();
		// SceneTest does not reset these static counters, so the test compares them with the
		// values read at its start.
		int stars = UIController.LevelStar;
		int rings = UIManager.RingCrossingCounter;
		Send(player, "OnTriggerEnter", "Star");
		Send(player, "OnTriggerEnter", "GreenPointer");
		Assert.Equal(stars + 1, UIController.LevelStar);
		Assert.Null(GameObject.Find("StarParent"));
		Assert.Equal(new Vector3(0f, 0f, 60f), GameObject.Find("StarParticles").transform.position);
		Assert.Equal(rings + 1, UIManager.RingCrossingCounter);
		Assert.Null(GameObject.Find("GreenPointer"));
		// Played holds every clip since Splash loaded, so the menu music comes first.
		Assert.Equal(new[] { "menu music", "star", "green ring" }, Played());
		GameObject circle = new GameObject("Circle");
		Enter(circle);
		Assert.False(circle);
		Assert.True(Frozen());
		Assert.True(level.FinalDestinationLast.activeSelf);
		// 95 frames after the circle, the first army man shows and the vehicle controls are
		// hidden.
		Frames(95);
		Assert.True(level.ArmyManAsset[0].activeSelf);
		Assert.False(ui.VehicleControlsPanel.activeSelf);
	}

	[Fact]
	public void HittingAHurdleCrashesAndMutesThreeSecondsLater()
	{
		Load("Splash");
		LoadGamePlay();
		// A collision with a Hurdless-tagged object crashes at once. VideoPopUp appears within 65
		// frames, and audio is paused and muted only after 120 more.
		player.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Rock") { tag = "Hurdless" } });
		Assert.True(ui.crashedImg.activeSelf);
		Assert.False(ui.vehiclesBtn.activeSelf);
		Assert.True(Frozen());
		Assert.Equal(new[] { "menu music", "car crash", "crash" }, Played());
		Frames(65);
		Assert.NotNull(GameObject.Find("VideoPopUp"));
		Assert.False(AudioListener.pause);
		Frames(120);
		Assert.True(AudioListener.pause);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void AHurdlesTriggerStopsTheCameraAndCrashesASecondLater()
	{
		LoadGamePlay();
		// A Hurdles-tagged trigger turns the camera off at once but shows the crash image only
		// after 65 frames.
		GameObject barrier = new GameObject("Barrier") { tag = "Hurdles" };
		Enter(barrier);
		player.gameObject.SendMessage("OnTriggerExit", barrier.GetComponent<Collider>());
		Assert.False(player.vehicleCamera.enabled);
		Assert.False(ui.crashedImg.activeSelf);
		Frames(65);
		Assert.True(ui.crashedImg.activeSelf);
		Assert.True(Frozen());
	}

	[Fact]
	public void FinalDestinationShowsSoldiersOutThenLevelCompleteAndMutes()
	{
		LoadGamePlay();
		Assert.True(level.gameObject.activeSelf);
		// SceneTest sets SelectedLevel back to 1, so this value does not carry over to other
		// tests.
		UIController.SelectedLevel = 5;
		Send(player, "OnTriggerEnter", "FinalDestination");
		Assert.False(player.arrowPointer.activeSelf);
		Assert.True(level.FinalDestinationLast.activeSelf);
		Assert.True(Frozen());
		Frames(120);
		Assert.True(level.Soldier_Out.activeSelf);
		// LevelComplete is still missing 410 frames after the trigger and is present by 430.
		Frames(290);
		Assert.Null(GameObject.Find("LevelComplete"));
		Frames(20);
		Assert.NotNull(GameObject.Find("LevelComplete"));
		Frames(60);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void FinalCallEndsTheLevelButLeavesTheDestination()
	{
		LoadGamePlay();
		// Final_Call on its own ends the level within 7×60+5 frames, but FinalDestination stays
		// and FinalDestinationLast stays hidden.
		player.Final_Call();
		Frames(60 * 7 + 5);
		Assert.NotNull(GameObject.Find("LevelComplete"));
		Assert.NotNull(GameObject.Find("FinalDestination"));
		Assert.False(level.FinalDestinationLast.activeSelf);
	}

	[Fact]
	public void ArrowTurnsToTheTargetElseToTheFinalDestination()
	{
		LoadGamePlay();
		// With the paint ring moved to x -30, one frame turns the arrow to point straight along
		// negative x. Two frames after the ring is destroyed, the arrow points toward positive x.
		GameObject.Find("YellowRing_Paint").transform.position = new Vector3(-30f, 0f, 0f);
		Frames(1);
		Assert.Equal(new Vector3(-1f, 0f, 0f), player.arrowPointer.transform.forward);
		UnityEngine.Object.Destroy(GameObject.Find("YellowRing_Paint"));
		Frames(2);
		Assert.True(player.arrowPointer.transform.forward.x > 0f);
	}
}
