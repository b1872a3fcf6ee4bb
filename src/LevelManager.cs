/*
 * Awake activates the level at 1-based UIController.SelectedLevel as currlevel; level 1 is
 * levels[0].
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public Level[] levels;

	public Level currlevel;

	private void Awake()
	{
		currlevel = levels[UIController.SelectedLevel - 1];
		currlevel.gameObject.SetActive(true);
	}
}
