/*
 * Checks the menu side of the game: the splash scene, the SoundController that survives scene
 * loads, the language choice, the store and its prices, vehicle and colour purchases, stickers,
 * example loading and the generic pop-up. Most tests load Splash or MainMenu, call button handlers
 * directly and read the results from PlayerPrefs, Text fields and object activity. OpenStore
 * activates the store pop-up and runs one frame, so its slide-in has already begun.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

public class MenuTests : SceneTest
{
	[Fact]
	public void SplashPlaysMenuMusicKeepsTheScreenAwakeAndATapLoadsMainMenuOnce()
	{
		Load("Splash");
		Assert.Equal(new[] { "menu music" }, Played());
		// -1 is the value of Unity's SleepTimeout.NeverSleep.
		Assert.Equal(-1, Screen.sleepTimeout);
		SplashUI splash = Find<SplashUI>();
		splash.SceneChange();
		Assert.Equal("Loading...", splash.Loading_txt.text);
		Frames(1);
		DropDownHandler menu = Find<DropDownHandler>();
		// A second tap after the menu has loaded does not reload it, so Find still returns the
		// same DropDownHandler instance.
		splash.SceneChange();
		Frames(1);
		Assert.Same(menu, Find<DropDownHandler>());
	}

	[Fact]
	public void FirstSoundControllerOutlivesLoadsLaterOnesDestroyThemselvesAndEachLoadUnmutes()
	{
		Load("Splash");
		SoundController first = Find<SoundController>();
		GameObject second = new GameObject("Second");
		// Adding a second SoundController destroys its object at once, so it tests false straight
		// away.
		second.AddComponent<SoundController>();
		Assert.False(second);
		AudioListener.pause = true;
		Load("Splash");
		Assert.True(first);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void MusicFollowsTheMusicSettingAndEffectsTheSoundSetting()
	{
		Load("Splash");
		SoundController sound = Find<SoundController>();
		Action effects = sound.ButtonSoundPlay;
		effects += sound.StarsSoundPlay;
		effects += sound.GreenRingSoundPlay;
		effects += sound.CarCrashSoundPlay;
		effects += sound.CrashSound;
		effects += sound.TrafficSound;
		effects += sound.DialogSound;
		effects += sound.GreetingSound;
		Action music = sound.IngameMusicPlay;
		music += sound.LevelCompleteSound;
		music += sound.GameOverSound;
		music += sound.StopMusicCheck;
		// With Sound at 0, none of the eight effect calls adds a clip, and the four music calls
		// add four clips after the splash's menu music. With Music at 0, seven effect clips follow
		// in order, one more clip makes 13 in all, and the source ends up stopped.
		PlayerPrefs.SetInt("Sound", 0);
		effects();
		music();
		Assert.Equal(new[] { "menu music", "in-game music", "level complete", "game over", "menu music" }, Played());
		Assert.True(Find<AudioSource>().loop);
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 0);
		effects();
		music();
		Assert.Equal(new[] { "button", "star", "green ring", "car crash", "crash", "horn", "dialog" }, Played().Skip(5).Take(7));
		Assert.Equal(13, Played().Length);
		Assert.False(Find<AudioSource>().isPlaying);
	}

	[Fact]
	public void FirstLaunchStoresEnglishAndShowsTheChooserOnceThenThePickedLanguageComesBack()
	{
		Load("MainMenu");
		DropDownHandler handler = Find<DropDownHandler>();
		Assert.Equal("English", PlayerPrefs.GetString("Language"));
		Assert.True(handler.ChoseLanguage.activeSelf);
		// Flag 11 switches the localization to Spanish at once. After reloading, German and
		// dropdown value 4 come back, and the chooser stays hidden.
		handler.SetFlagLanguage(11);
		Assert.Equal("Spanish", Lean.LeanLocalization.Instance.CurrentLanguage);
		handler.dropdown.value = 4;
		handler.FuctionDropdown(handler.dropdown);
		handler.OffChoicePanel();
		Assert.False(handler.ChoseLanguage.activeSelf);
		Load("MainMenu");
		handler = Find<DropDownHandler>();
		Assert.False(handler.ChoseLanguage.activeSelf);
		Assert.Equal("German", Lean.LeanLocalization.Instance.CurrentLanguage);
		Assert.Equal(4, handler.dropdown.value);
	}

	[Fact]
	public void StoreSlidesInWithItsOwnPricesAndAnUnpaidPackGivesNoGold()
	{
		Store store = OpenStore();
		// The store starts below the screen, between -800 and -700 in y, and reaches the origin
		// within 30 frames.
		Assert.InRange(store.transform.position.y, -800f, -700f);
		Frames(30);
		Assert.Equal(new Vector3(0f, 0f, 0f), store.transform.position);
		// SceneTest empties the inventory, so the store shows its own fixed prices, and a pack
		// bought without payment adds no gold.
		Assert.Equal(new[] { "3.99$", "5.99$", "7.99$" }, store.goldPrices.Select(t => t.text));
		store.CurrencyPack("gold_pack_1");
		Assert.Equal(0, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void StoreShowsTheInventoryPriceAndAPaidPackAddsItsGold()
	{
		// A product in the inventory puts its localized price on the matching button. Buying
		// gold_pack_2 turns 100 gold into 2600.
		AndroidInAppPurchaseManager.Client.Inventory.Products["gold_pack_2"] = new GoogleProductTemplate { LocalizedPrice = "4,49 €" };
		Store store = OpenStore();
		Assert.Equal("4,49 €", store.goldPrices[1].text);
		PlayerPrefs.SetInt("Gold", 100);
		store.CurrencyPack("gold_pack_2");
		Assert.Equal(2600, PlayerPrefs.GetInt("Gold"));
	}

	[Fact]
	public void StoreBackDestroysItInMainMenuAndHidesItElsewhere()
	{
		// Back destroys the store in MainMenu; in any other scene it only deactivates it.
		Store store = OpenStore();
		store.BackBtnClicked();
		Assert.False(store);
		Load("Empty");
		store = new GameObject("Store").AddComponent<Store>();
		store.BackBtnClicked();
		Assert.True(store);
		Assert.False(store.gameObject.activeSelf);
	}

	[Fact]
	public void PurchaseWarnsWithTooLittleGoldElseYesBuysTheActiveItemAndNoDoesNot()
	{
		Load("MainMenu");
		VehicleSelection selection = Find<VehicleSelection>();
		PurchasingPopUp popUp = selection.purchasingPopUp;
		// With 2299 gold the vehicle purchase leaves 299. The colour is refused with No first and
		// nothing is stored. A second vehicle purchase then brings up the warning without a Yes
		// button, but the colour purchase still goes through.
		PlayerPrefs.SetInt("Gold", 2299);
		selection.BuyColorBtnClicked();
		popUp.NoBtnClicked();
		Assert.False(popUp.gameObject.activeSelf);
		selection.BuyVehicleBtnClicked();
		Assert.Equal("Confirmation", popUp.title.text);
		popUp.YesBtnClicked();
		Assert.False(popUp.gameObject.activeSelf);
		Assert.Equal(299, PlayerPrefs.GetInt("Gold"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle1"));
		Assert.False(PlayerPrefs.HasKey("Color1"));
		selection.BuyVehicleBtnClicked();
		Assert.Equal("Warning", popUp.title.text);
		Assert.False(popUp.yesBtn.activeSelf);
		popUp.StoreBtnClicked();
		Assert.True(popUp.storePop.activeSelf);
		popUp.BackBtnClicked();
		Assert.False(popUp.gameObject.activeSelf);
		selection.BuyColorBtnClicked();
		popUp.YesBtnClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("Color1"));
	}

	[Fact]
	public void StickersAllTakeTheChosenMaterial()
	{
		Load("MainMenu");
		Stickers stickers = Find<Stickers>();
		stickers.StickersTexturesChange(2);
		Assert.All(stickers.stickersList, s => Assert.Same(stickers.matList[2], s.material));
	}

	[Fact]
	public void LoadExampleLoadsThatScene()
	{
		Load("MainMenu");
		Find<LoadExamples>().LoadExample("TouchExamples");
		Frames(1);
		Assert.Equal("TouchExamples", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PopUpShowsItsTextsAndBackRemovesIt()
	{
		GameObject obj = new GameObject("PopUp");
		PopUp popUp = obj.AddComponent<PopUp>();
		popUp.title_txt = obj.AddComponent<Text>();
		popUp.msg_txt = obj.AddComponent<Text>();
		popUp.btn_txt = obj.AddComponent<Text>();
		// Back destroys the pop-up's object at once, so it tests false right after.
		popUp.InitPopUp("Oops", "No connection", "Retry", "");
		Assert.Equal(new[] { "Oops", "No connection", "Retry" }, new[] { popUp.title_txt.text, popUp.msg_txt.text, popUp.btn_txt.text });
		popUp.BackBtn();
		Assert.False(obj);
	}

	private static Store OpenStore()
	{
		Load("MainMenu");
		GameObject store = Find<VehicleSelection>().purchasingPopUp.storePop;
		store.SetActive(true);
		Frames(1);
		return store.GetComponent<Store>();
	}
}
