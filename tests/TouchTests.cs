/*
 * Drives the TouchExamples scene through Tap and EasyTouch.Touch calls and checks the colours,
 * pickable layers and finger markers that result. The constructor caches the two cubes and
 * DoubleTapMe, which every test touches.
 */
using HedgehogTeam.EasyTouch;
using UnityEngine;
using Xunit;
using static Program;

public class TouchTests : SceneTest
{
	private GameObject first;

	private GameObject second;

	private GameObject tapMe;

	public TouchTests()
	{
		Load("TouchExamples");
		first = GameObject.Find("Cubes").transform.GetChild(0).gameObject;
		second = GameObject.Find("Cubes").transform.GetChild(1).gameObject;
		tapMe = GameObject.Find("DoubleTapMe");
	}

	[Fact]
	public void TappingACubeTurnsItRedAndTheOneBeforeBackToBlue()
	{
		Tap(first, new Vector2(-3f, 0f));
		Assert.Equal(Color.red, Colour(first));
		Tap(second, new Vector2(3f, 0f));
		Assert.Equal(Color.red, Colour(second));
		// The earlier cube returns to its blue, 60, 143 and 201 out of 255.
		Assert.Equal(new Color(60f / 255f, 143f / 255f, 201f / 255f), Colour(first));
	}

	[Fact]
	public void DoubleTapGivesTheObjectANewColourAndASingleTapDoesNot()
	{
		Tap(tapMe, new Vector2(0f, 3f));
		// One tap leaves the default colour; a second tap within the double-tap window changes it.
		Assert.Equal(default(Color), Colour(tapMe));
		Tap(tapMe, new Vector2(0f, 3f));
		Assert.NotEqual(default(Color), Colour(tapMe));
	}

	[Fact]
	public void CameraTogglesAddAndRemoveTheCamerasTouchesPickThrough()
	{
		// The main camera sees only layer 8, so tapMe on layer 9 can be picked only while the
		// second camera is added.
		GameObject.Find("Main Camera").GetComponent<Camera>().cullingMask = 1 << 8;
		tapMe.layer = 9;
		MultiCameraUI cameras = Find<MultiCameraUI>();
		cameras.AddCamera2(true);
		Tap(tapMe, new Vector2(0f, 3f));
		Tap(tapMe, new Vector2(0f, 3f));
		Color picked = Colour(tapMe);
		Assert.NotEqual(default(Color), picked);
		cameras.AddCamera2(false);
		Tap(tapMe, new Vector2(0f, 3f));
		Tap(tapMe, new Vector2(0f, 3f));
		Assert.Equal(picked, Colour(tapMe));
	}

	[Fact]
	public void LayerTogglesSetAutoSelectAutoUpdateAndThePickableLayers()
	{
		MultiLayerUI layers = Find<MultiLayerUI>();
		layers.SetAutoSelect(false);
		Tap(first, new Vector2(-3f, 0f));
		Assert.NotEqual(Color.red, Colour(first));
		layers.SetAutoSelect(true);
		layers.Layer1(false);
		// Turning Layer1 off clears bit 8 and leaves every other bit set, so the first cube can no
		// longer be picked.
		Assert.Equal(~(1 << 8), (int)EasyTouch.Get3DPickableLayer());
		Tap(first, new Vector2(-3f, 0f));
		Assert.NotEqual(Color.red, Colour(first));
		layers.Layer1(true);
		Tap(first, new Vector2(-3f, 0f));
		Assert.Equal(Color.red, Colour(first));
		layers.SetAutoUpdate(false);
		// With auto-update off, the object given at touch-down stays picked, so it gets the tap
		// even though the lift gives none.
		EasyTouch.Touch(1, new Vector2(3f, 0f), second, false);
		EasyTouch.Touch(1, new Vector2(3f, 0f), null, true);
		Assert.Equal(Color.red, Colour(second));
	}

	[Fact]
	public void EachFingerOnEmptySpaceGetsAMarkerThatGoesWhenItLifts()
	{
		EasyTouch.Touch(0, new Vector2(-2f, -2f), null, false);
		EasyTouch.Touch(1, new Vector2(2f, -2f), first, false);
		EasyTouch.Touch(2, new Vector2(2f, 2f), null, false);
		EasyTouch.Touch(0, new Vector2(-2f, -2f), null, true);
		// Finger 2's marker sits at (2, 3, -5) once finger 0 has lifted. After finger 2 lifts no
		// marker is left, since finger 1's touch on the cube never made one.
		Assert.Equal(new Vector3(2f, 3f, -5f), Find<FingerTouch>().transform.position);
		EasyTouch.Touch(2, new Vector2(2f, 2f), null, true);
		Assert.Null(Find<FingerTouch>());
	}
}
