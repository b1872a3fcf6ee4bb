/*
 * Applies matList[index] to every sticker renderer. The index must be valid for matList.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Stickers : MonoBehaviour
{
	public MeshRenderer[] stickersList;

	public Material[] matList;

	public void StickersTexturesChange(int index)
	{
		for (int i = 0; i < stickersList.Length; i++)
		{
			stickersList[i].material = matList[index];
		}
	}
}
