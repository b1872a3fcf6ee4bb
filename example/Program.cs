// Plays Unity's part: registers the game's scenes, each built from the game's classes inactive, with its fields set
// as the scene file sets them, then activated; runs the frames at 60 a second and plays one short pass as a player would.
using System;
using System.Linq;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Builders go in first: a load calls the builder stored under the scene's name, and no
		// scene exists until the Splash load below is handled at a frame's end.
		Register();
		// LoadScene only records the name, and the scene is built when a frame runs, so Find sees
		// nothing from it until Frames has run.
		SceneManager.LoadScene("Splash");
		Frames(2);
		SplashUI splash = Find<SplashUI>();
		Console.WriteLine("Splash: playing " + Find<AudioSource>().clip.name + ", sleep timeout " + Screen.sleepTimeout);
		splash.SceneChange();
		Console.WriteLine("Splash tapped: " + splash.Loading_txt.text);
		Frames(2);
		DropDownHandler language = Find<DropDownHandler>();
		Console.WriteLine(SceneManager.GetActiveScene().name + ": language " + language.Language + ", chooser shown " + language.ChoseLanguage.activeSelf);
		language.SetFlagLanguage(2);
		language.OffChoicePanel();
		Console.WriteLine("Flag 2 picked: " + Lean.LeanLocalization.Instance.CurrentLanguage + ", chooser shown " + language.ChoseLanguage.activeSelf);
		// The pop-up is built inactive, so it is reached through the field MainMenu set on
		// VehicleSelection rather than by Find.
		PurchasingPopUp popUp = Find<VehicleSelection>().purchasingPopUp;
		// activeVehicle is 1, so the price is vehiclePrices[1] = 2000; with Gold at 0 the pop-up
		// gets isPurchase false.
		Find<VehicleSelection>().BuyVehicleBtnClicked();
		Console.WriteLine("Buy vehicle: " + popUp.title.text);
		popUp.StoreBtnClicked();
		// 60 frames are one second at the fixed 1/60 s step, twice the Store tween's 0.5 s, so a
		// tween started when the store opens has reached its end.
		Frames(60);
		Store store = Find<Store>();
		Console.WriteLine("Store at " + store.transform.position + ", prices " + string.Join(" ", store.goldPrices.Select(t => t.text)));
		// Main puts no product in the billing stub's inventory, so if the pack goes through
		// IntegrationManager.PurchaseConsumable, Purchase returns false and no gold is added.
		store.CurrencyPack("gold_pack_1");
		Console.WriteLine("Pack bought, unpaid: gold " + PlayerPrefs.GetInt("Gold", 0));
		store.BackBtnClicked();
		popUp.BackBtnClicked();
		// When the next frame ends, every root not kept by DontDestroyOnLoad is destroyed,
		// including the menu roots that the store and popUp belong to.
		SceneManager.LoadScene("GamePlay");
		Frames(2);
		PlayerController player = Find<PlayerController>();
		// LevelManager.Awake has already picked levels[SelectedLevel - 1], which is Level1 for the
		// default of 1.
		Level level = Find<LevelManager>().currlevel;
		player.vehicleCamera.CarAccelForward(1f);
		// 180 frames are 3 s; while the body stays non-kinematic, VehicleControl moves the truck
		// 10 × 1/60 units along z each frame, about 30 in all, from the origin past the gate at z
		// 20 to the paint ring at z 30.
		Frames(180);
		player.vehicleCamera.CarAccelForward(0f);
		Console.WriteLine("Driven: truck at " + player.transform.position + ", camera at " + player.vehicleCamera.transform.position);
		Send(player, "OnTriggerEnter", "PaintGate");
		FillPaintBar(player);
		Console.WriteLine("Paint bar " + player.progressbarchild.fillAmount + ", task timer " + Find<UIManager>().taskTimerTxt.text);
		// 960 frames are 16 s, one more than UIManager's default taskTime of 15, so a task timer
		// started during the paint has run out by the print below.
		Frames(60 * 16);
		Console.WriteLine("Cutscene over: destination panel " + level.FinalDestinationPanel.activeSelf + ", arrow " + player.arrowPointer.transform.forward + ", truck free " + !player.GetComponent<Rigidbody>().isKinematic);
		Send(player, "OnTriggerEnter", "Star");
		Send(player, "OnTriggerEnter", "GreenPointer");
		Console.WriteLine("Stars " + UIController.LevelStar + ", rings " + UIManager.RingCrossingCounter);
		Send(player, "OnTriggerEnter", "FinalDestination");
		// 540 frames are 9 s; pop-ups shown through UIManager.DelayPopUpShow appear only after
		// their WaitForSeconds delay has passed in frames.
		Frames(60 * 9);
		// LevelComplete is built inactive as one of UIManager's popUps, and Unity's
		// GameObject.Find skips inactive objects, so a found object means it was shown.
		Console.WriteLine("Finish: LevelComplete shown " + (GameObject.Find("LevelComplete") != null) + ", muted " + AudioListener.pause);
		SceneManager.LoadScene("MainMenu");
		Frames(2);
		Find<LoadExamples>().LoadExample("TouchExamples");
		Frames(2);
		// Children keep the order Make attached them in, so child 0 and child 1 are the first and
		// second cube from the TouchExamples loop.
		Transform cubes = GameObject.Find("Cubes").transform;
		GameObject tapMe = GameObject.Find("DoubleTapMe");
		// Finger 0 starts and ends at (-3, 0) with no earlier tap recorded, so EasyTouch raises a
		// simple tap and records that place for finger 0.
		Tap(cubes.GetChild(0).gameObject, new Vector2(-3f, 0f));
		// This tap is not at finger 0's recorded place, so it is again a simple tap and replaces
		// the record; the next one at (0, 3), with no frame between, is under 0.3 s later and
		// becomes a double tap.
		Tap(tapMe, new Vector2(0f, 3f));
		Tap(tapMe, new Vector2(0f, 3f));
		Console.WriteLine(SceneManager.GetActiveScene().name + ": tapped cube " + Colour(cubes.GetChild(0).gameObject) + ", double-tapped " + Colour(tapMe));
		// Both fingers touch with no object under them, so nothing is picked.
		EasyTouch.Touch(0, new Vector2(-2f, -2f), null, false);
		EasyTouch.Touch(1, new Vector2(2f, -2f), null, false);
		// FingerTouch destroys its own object when the finger index it was given lifts, so after
		// finger 0 rises only a marker for finger 1 can remain.
		EasyTouch.Touch(0, new Vector2(-2f, -2f), null, true);
		Console.WriteLine("Two fingers down, finger 0 up: marker left at " + Find<FingerTouch>().transform.position);
		EasyTouch.Touch(1, new Vector2(2f, -2f), null, true);
		Find<MultiLayerUI>().Layer1(false);
		// If Layer1(false) clears bit 8 (256) of the pickable mask, Pick returns null for this
		// cube on layer 8 and the tap reaches no object.
		Tap(cubes.GetChild(1).gameObject, new Vector2(3f, 0f));
		Console.WriteLine("Layer 8 off, other cube tapped: " + Colour(cubes.GetChild(1).gameObject) + ", markers left " + (Find<FingerTouch>() != null));
	}

	public static void Register()
	{
		// LoadPending calls builders[name] for the pending scene, so any scene name loaded, also
		// by game code, must be registered here or the dictionary lookup throws.
		SceneManager.builders["Splash"] = Splash;
		SceneManager.builders["MainMenu"] = MainMenu;
		SceneManager.builders["GamePlay"] = GamePlay;
		SceneManager.builders["TouchExamples"] = TouchExamples;
	}

	public static void Frames(int count)
	{
		// At the fixed 1/60 s delta, 60 passes are one second of game time; a count of 0 or less
		// runs no frame.
		for (int i = 0; i < count; i++)
		{
			Engine.RunFrame();
		}
	}

	public static T Find<T>()
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	/// <summary>
	/// The truck's collider meets the named object's: what the physics engine would send.
	/// </summary>
	public static void Send(PlayerController player, string message, string name)
	{
		// The named object must still exist: once it is gone, Find gives null and GetComponent
		// throws a NullReferenceException.
		player.gameObject.SendMessage(message, GameObject.Find(name).GetComponent<Collider>());
	}

	/// <summary>
	/// The truck enters the paint ring and stays until the full bar removes the ring.
	/// </summary>
	public static void FillPaintBar(PlayerController player)
	{
		Send(player, "OnTriggerEnter", "YellowRing_Paint");
		// The loop ends only when Find no longer finds the ring; each pass sends one stay message
		// and runs one frame.
		while (GameObject.Find("YellowRing_Paint"))
		{
			Send(player, "OnTriggerStay", "YellowRing_Paint");
			Frames(1);
		}
	}

	public static void Tap(GameObject under, Vector2 position)
	{
		// Start and end come at one position with no frame between, so EasyTouch counts this as a
		// tap; under is picked at both.
		EasyTouch.Touch(0, position, under, false);
		EasyTouch.Touch(0, position, under, true);
	}

	public static Color Colour(GameObject obj)
	{
		// The stub Renderer creates a Material on first read, so an untouched renderer reports a
		// new material's colour.
		return obj.GetComponent<Renderer>().material.color;
	}

	/// <summary>
	/// A root is made inactive, for the builder to activate once the scene is set up; a child is made under its parent.
	/// </summary>
	private static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject obj = new GameObject(name);
		if (parent == null)
		{
			// A root stays inactive while its builder adds components and sets fields, so code
			// that runs on activation, such as LevelManager.Awake reading levels, finds them set.
			obj.SetActive(false);
		}
		else
		{
			obj.transform.parent = parent.transform;
			obj.SetActive(active);
		}
		return obj;
	}

	private static Text Label(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	private static GameObject Item(string name, string tag, Vector3 position, GameObject parent = null)
	{
		// With no parent the item is an inactive root, which is why GamePlay passes the ring,
		// gate, pointer and destination to Activate.
		GameObject item = Make(name, parent);
		item.tag = tag;
		item.transform.position = position;
		// Send passes this Collider, so each item used with Send or FillPaintBar needs one.
		item.AddComponent<Collider>();
		return item;
	}

	private static void Activate(params GameObject[] roots)
	{
		// Roots are activated one by one, in argument order.
		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
	}

	private static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	private static void Splash()
	{
		GameObject sound = Make("SoundController");
		sound.AddComponent<AudioSource>();
		SoundController soundController = sound.AddComponent<SoundController>();
		soundController.menu_music_clip = Clip("menu music");
		soundController.ingame_music_clip = Clip("in-game music");
		soundController.btn_sound_clip = Clip("button");
		soundController.level_complete = Clip("level complete");
		soundController.game_over = Clip("game over");
		soundController.greenRing = Clip("green ring");
		soundController.carCrash = Clip("car crash");
		soundController.starsCollect = Clip("star");
		soundController.GreetingSoundsList = new[] { Clip("hello"), Clip("welcome") };
		soundController.CrashSoundsList = new[] { Clip("crash") };
		soundController.TrafficSoundsList = new[] { Clip("horn") };
		soundController.DialogSoundsList = new[] { Clip("dialog") };
		GameObject canvas = Make("Canvas");
		canvas.AddComponent<SplashUI>().Loading_txt = Label("Loading", canvas);
		Activate(sound, canvas);
	}

	private static void MainMenu()
	{
		GameObject localization = Make("LeanLocalization");
		localization.AddComponent<Lean.LeanLocalization>();
		GameObject integration = Make("IntegrationManager");
		// PurchaseConsumable matches these BundleIDs; Main's CurrencyPack("gold_pack_1") names the
		// first, 1000-gold pack.
		integration.AddComponent<IntegrationManager>().inappsManager = new InappsManager
		{
			Consumable = new[]
			{
				new GoldPack { BundleID = "gold_pack_1", Gold = 1000 },
				new GoldPack { BundleID = "gold_pack_2", Gold = 2500 },
				new GoldPack { BundleID = "gold_pack_3", Gold = 5000 }
			}
		};
		GameObject canvas = Make("Canvas");
		DropDownHandler dropDown = canvas.AddComponent<DropDownHandler>();
		dropDown.ChoseLanguage = Make("ChoseLanguage", canvas, false);
		dropDown.dropdown = Make("Dropdown", dropDown.ChoseLanguage).AddComponent<Dropdown>();
		GameObject store = Make("Store", canvas, false);
		Store storeScript = store.AddComponent<Store>();
		storeScript.tweenPos = store.AddComponent<TweenPosition>();
		// The store slides from 800 units below to the tween's default end of (0, 0, 0) over half
		// a second.
		storeScript.tweenPos.from = new Vector3(0f, -800f, 0f);
		storeScript.tweenPos.duration = 0.5f;
		storeScript.goldPrices = new[] { Label("Pack1Price", store), Label("Pack2Price", store), Label("Pack3Price", store) };
		GameObject popUp = Make("PurchasingPopUp", canvas, false);
		PurchasingPopUp purchasing = popUp.AddComponent<PurchasingPopUp>();
		purchasing.msg = Label("Msg", popUp);
		purchasing.title = Label("Title", popUp);
		purchasing.noBtn = Make("NoBtn", popUp);
		purchasing.yesBtn = Make("YesBtn", popUp);
		purchasing.backBtn = Make("BackBtn", popUp);
		purchasing.storeBtn = Make("StoreBtn", popUp);
		purchasing.storePop = store;
		VehicleSelection selection = canvas.AddComponent<VehicleSelection>();
		selection.vehiclePrices = new[] { 0, 2000, 5000 };
		selection.colorPrices = new[] { 0, 300, 600 };
		// Index 1 of each price array: vehicle 2000 and colour 300.
		selection.activeVehicle = 1;
		selection.activeColor = 1;
		selection.purchasingPopUp = purchasing;
		Stickers stickers = canvas.AddComponent<Stickers>();
		stickers.stickersList = new[] { Make("StickerLeft", canvas).AddComponent<MeshRenderer>(), Make("StickerRight", canvas).AddComponent<MeshRenderer>() };
		stickers.matList = new[] { new Material { name = "stars" }, new Material { name = "flames" }, new Material { name = "camo" } };
		canvas.AddComponent<LoadExamples>();
		// LeanLocalization sets Instance in OnEnable and IntegrationManager in Awake, and both
		// roots are activated before the canvas, so the canvas's components can reach both
		// instances when they start.
		Activate(localization, integration, canvas);
	}

	private static void GamePlay()
	{
		// Prefabs is never passed to Activate here, so the star particles under it stay inactive.
		GameObject prefabs = Make("Prefabs");
		GameObject levels = Make("LevelManager");
		// Level1 starts inactive; LevelManager.Awake activates levels[SelectedLevel - 1], this
		// level for the default SelectedLevel of 1.
		GameObject levelRoot = Make("Level1", levels, false);
		Level level = levelRoot.AddComponent<Level>();
		level.FinalDestinationLast = Make("FinalDestinationLast", levelRoot, false);
		level.ArmyManAsset = new[] { Make("ArmyMan", levelRoot, false) };
		level.Soldier_IN = Make("Soldier_IN", levelRoot, false);
		level.FirstAnim = Make("FirstAnim", level.Soldier_IN);
		level.SecondOfFirstAnim = Make("SecondOfFirstAnim", level.Soldier_IN, false);
		level.WalkingStretchre = Make("WalkingStretchre", level.Soldier_IN, false);
		level.Soldier_Out = Make("Soldier_Out", levelRoot, false);
		level.Camera_IstPoint = Make("Camera_IstPoint", levelRoot, false);
		level.Camera_LastPoint = Make("Camera_LastPoint", levelRoot, false);
		level.FinalDestinationPanel = Make("FinalDestinationPanel", levelRoot, false);
		Make("DropPoint", level.FinalDestinationPanel).transform.position = new Vector3(-40f, 0f, 90f);
		levels.AddComponent<LevelManager>().levels = new[] { level };
		GameObject truck = Make("Truck");
		truck.tag = "Player";
		// VehicleControl.Update and UIManager's timer both use this body's isKinematic; the truck
		// drives only while it is false.
		truck.AddComponent<Rigidbody>();
		truck.AddComponent<Collider>();
		VehicleControl vehicle = truck.AddComponent<VehicleControl>();
		PlayerController player = truck.AddComponent<PlayerController>();
		player.Soldiers_intruck = Make("Soldiers_intruck", truck, false);
		player.arrowPointer = Make("ArrowPointer", truck);
		player.starParticlesEffect = Make("StarParticles", prefabs);
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		player.vehicleCamera = camera.AddComponent<VehicleCamera>();
		// VehicleCamera.Update follows this vehicle, at offset (0, 4, -8) unless isAnimate is set.
		player.vehicleCamera.vehicle = vehicle;
		player.gamePlayCamera = camera;
		GameObject canvas = Make("Canvas");
		UIManager ui = canvas.AddComponent<UIManager>();
		ui.crashedImg = Make("CrashedImg", canvas, false);
		ui.vehiclesBtn = Make("VehiclesBtn", canvas);
		ui.VehicleControlsPanel = Make("VehicleControlsPanel", canvas);
		ui.taskTimerPanel = Make("TaskTimer", canvas, false);
		ui.taskTimerTxt = Label("TaskTimerTxt", ui.taskTimerPanel);
		// PopUpShow matches pop-ups by name, so these names must equal the strings given to
		// DelayPopUpShow, as VideoPopUpDelay gives VideoPopUp.
		ui.popUps = new[] { Make("LevelComplete", canvas, false), Make("VideoPopUp", canvas, false) };
		player.progressbarparent = Make("ProgressBar", canvas, false);
		player.progressbarchild = Make("Fill", player.progressbarparent).AddComponent<Image>();
		canvas.AddComponent<ScreenFaderSB>().FaderImage = Make("Fader", canvas).AddComponent<Image>();
		GameObject star = Make("StarParent");
		Item("Star", "Star", new Vector3(0f, 0f, 60f), star);
		GameObject car = Make("TrafficCar");
		car.tag = "TrafficVehicle";
		car.AddComponent<hoMove>().waypoints = new[] { new Vector3(-20f, 0f, 80f), new Vector3(20f, 0f, 80f) };
		Make("TrafficTrigger", car).AddComponent<TrafficController>();
		// Sounds is an empty root; the trigger items are made and activated in the two calls that
		// follow.
		Activate(levels, truck, camera, canvas, Make("Sounds"), star, car);
		// Along z from the truck's start at the origin: gate at 20, paint ring at 30, star at 60,
		// green pointer at 70, then the destination at (40, 0, 120).
		Activate(Item("YellowRing_Paint", "TargetTask", new Vector3(0f, 0f, 30f)), Item("PaintGate", "PaintGate", new Vector3(0f, 0f, 20f)));
		Activate(Item("GreenPointer", "GreenPointer", new Vector3(0f, 0f, 70f)), Item("FinalDestination", "FinalDestination", new Vector3(40f, 0f, 120f)));
	}

	private static void TouchExamples()
	{
		GameObject prefabs = Make("Prefabs");
		GameObject marker = Make("FingerMarker", prefabs);
		marker.AddComponent<FingerTouch>();
		GameObject camera = Make("Main Camera");
		Camera main = camera.AddComponent<Camera>();
		// GetTouchToWorldPoint adds the touch position to the first listed camera's position, so
		// with this camera first, a touch at (-2, -2) at depth z gives (-2, -1, z - 10).
		camera.transform.position = new Vector3(0f, 1f, -10f);
		GameObject cubes = Make("Cubes");
		for (int i = 0; i < 2; i++)
		{
			GameObject cube = Make("Cube", cubes);
			// Layer 8 is mask bit 256; Pick needs that bit both in the pickable mask and in some
			// listed camera's culling mask.
			cube.layer = 8;
			cube.AddComponent<MeshRenderer>();
			cube.AddComponent<CubeSelect>();
		}
		GameObject tapMe = Make("DoubleTapMe");
		tapMe.AddComponent<MeshRenderer>();
		tapMe.AddComponent<DoubleTapMe>();
		GameObject ui = Make("UI");
		MultiCameraUI cameras = ui.AddComponent<MultiCameraUI>();
		cameras.cam2 = Make("Cam2", ui).AddComponent<Camera>();
		// Cam2 sees only layer 9 (512) and Cam3 only layer 10 (1024); neither includes the cubes'
		// layer 8.
		cameras.cam2.cullingMask = 1 << 9;
		cameras.cam3 = Make("Cam3", ui).AddComponent<Camera>();
		cameras.cam3.cullingMask = 1 << 10;
		ui.AddComponent<MultiLayerUI>();
		ui.AddComponent<MutliFingersScreenTouch>().touchGameObject = marker;
		Activate(camera, cubes, tapMe, ui);
		// The main camera's cullingMask of -1 covers every layer, so the cubes and DoubleTapMe
		// (layer 0) can be picked whenever the pickable mask allows.
		EasyTouch.AddCamera(main, false);
	}
}
