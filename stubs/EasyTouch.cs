// Stand-in for the EasyTouch touch-input plug-in (HedgehogTeam.EasyTouch). The touch screen is not here: the host
// feeds each touch's start and end through Touch, and EasyTouch turns them into its events, picking through its
// cameras and pickable layers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public GameObject pickedObject;

		public int fingerIndex;

		public Vector2 position;

		/// <summary>
		/// The screen position at that depth in front of the first listed camera.
		/// </summary>
		public Vector3 GetTouchToWorldPoint(float z)
		{
			return EasyTouch.cameras[0].transform.position + new Vector3(position.x, position.y, z);
		}
	}

	public static class EasyTouch
	{
		internal static List<Camera> cameras = new List<Camera>();

		private static bool autoSelect = true;

		private static bool autoUpdatePickedObject = true;

		private static LayerMask pickableLayer = -1;

		private static Dictionary<int, Gesture> touches = new Dictionary<int, Gesture>();

		private static Dictionary<int, (Vector2, float)> lastTaps = new Dictionary<int, (Vector2, float)>();

		public static event Action<Gesture> On_TouchStart;

		public static event Action<Gesture> On_TouchUp;

		public static event Action<Gesture> On_SimpleTap;

		public static event Action<Gesture> On_DoubleTap;

		public static void AddCamera(Camera cam, bool guiCam)
		{
			cameras.Add(cam);
		}

		public static void RemoveCamera(Camera cam)
		{
			cameras.Remove(cam);
		}

		public static void SetEnableAutoSelect(bool enable)
		{
			autoSelect = enable;
		}

		public static void SetAutoUpdatePickedObject(bool value)
		{
			autoUpdatePickedObject = value;
		}

		public static LayerMask Get3DPickableLayer()
		{
			return pickableLayer;
		}

		public static void Set3DPickableLayer(LayerMask mask)
		{
			pickableLayer = mask;
		}

		/// <summary>
		/// A finger touches (end false) or leaves (end true) the screen at position, over the object under
		/// it or null. A touch that ends where it began is a tap, and a second tap of that finger at the
		/// same place within 0.3 s of the first a double tap.
		/// </summary>
		public static void Touch(int fingerIndex, Vector2 position, GameObject under, bool end)
		{
			cameras.RemoveAll(c => !c);
			Gesture gesture = new Gesture { fingerIndex = fingerIndex, position = position, pickedObject = Pick(under) };
			if (!end)
			{
				touches[fingerIndex] = gesture;
				On_TouchStart?.Invoke(gesture);
				return;
			}
			Gesture start = touches[fingerIndex];
			touches.Remove(fingerIndex);
			if (!autoUpdatePickedObject)
			{
				gesture.pickedObject = start.pickedObject;
			}
			On_TouchUp?.Invoke(gesture);
			if (position != start.position)
			{
				return;
			}
			if (lastTaps.Remove(fingerIndex, out (Vector2 position, float time) last) && last.position == position && Time.time - last.time < 0.3f)
			{
				On_DoubleTap?.Invoke(gesture);
			}
			else
			{
				lastTaps[fingerIndex] = (position, Time.time);
				On_SimpleTap?.Invoke(gesture);
			}
		}

		private static GameObject Pick(GameObject under)
		{
			if (!autoSelect || !under)
			{
				return null;
			}
			int layer = 1 << under.layer;
			return (pickableLayer & layer) != 0 && cameras.Exists(c => (c.cullingMask & layer) != 0) ? under : null;
		}
	}
}
