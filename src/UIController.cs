/*
 * Holds static level state: the chosen level, 1-based and starting at 1, and the star count.
 */
using UnityEngine;

public class UIController : MonoBehaviour
{
	public static int SelectedLevel = 1;

	public static int LevelStar;
}
