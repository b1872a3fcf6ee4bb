using System.Reflection;
using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with cleared PlayerPrefs and the static settings as a fresh start has them,
/// and loads the example's scenes as the game joins them.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		Program.Register();
		SceneManager.builders["Empty"] = () => { };
		UnityEngine.Object.Destroy(Find<SoundController>()?.gameObject);
		typeof(SoundController).GetField("objCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		PlayerPrefs.DeleteAll();
		AudioListener.pause = false;
		UIController.SelectedLevel = 1;
		EasyTouch.SetEnableAutoSelect(true);
		EasyTouch.SetAutoUpdatePickedObject(true);
		EasyTouch.Set3DPickableLayer(-1);
		AndroidInAppPurchaseManager.Client.Inventory.Products.Clear();
		// 20 frames also let an earlier test's double-tap window lapse.
		Load("Empty");
		Frames(20);
	}

	protected static void Load(string scene)
	{
		SceneManager.LoadScene(scene);
		Frames(2);
	}

	protected static string[] Played()
	{
		return Find<AudioSource>().played.ConvertAll(c => c.name).ToArray();
	}
}
