using UnityEngine;

/// <summary>
/// The objects of one level that PlayerController shows during its cutscenes and the finish.
/// </summary>
public class Level : MonoBehaviour
{
	public GameObject FinalDestinationLast;

	public GameObject[] ArmyManAsset;

	public GameObject Soldier_IN;

	public GameObject Soldier_Out;

	public GameObject Camera_IstPoint;

	public GameObject Camera_LastPoint;

	public GameObject FinalDestinationPanel;

	public GameObject FirstAnim;

	public GameObject SecondOfFirstAnim;

	public GameObject WalkingStretchre;

	public void EnableSecondOfFirstAnim()
	{
		FirstAnim.SetActive(false);
		SecondOfFirstAnim.SetActive(true);
	}

	public void EnableWalkingStretchre()
	{
		SecondOfFirstAnim.SetActive(false);
		WalkingStretchre.SetActive(true);
	}
}
