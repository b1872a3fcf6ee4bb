/*
 * Fades a full-screen image's alpha. FadeIn or FadeOut applies one step and raises a flag, and
 * Update keeps stepping each frame until alpha reaches 1 or 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenFaderSB : MonoBehaviour
{
	public static ScreenFaderSB SF_Instance;

	private bool IsFadeIn;

	private bool IsFadeOut;

	public Image FaderImage;

	public float speed = 1f;

	private void Start()
	{
		SF_Instance = this;
	}

	private void Update()
	{
		if (IsFadeIn)
		{
			FadeIn();
		}
		if (IsFadeOut)
		{
			FadeOut();
		}
	}

	public void FadeIn()
	{
		IsFadeIn = true;
		// Each step adds 0.01 plus speed times deltaTime. At speed 1 and 60 fps that is about
		// 0.027, so a full fade takes about 38 frames.
		FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a + 0.01f + speed * Time.deltaTime);
		if (FaderImage.color.a >= 1f)
		{
			IsFadeIn = false;
		}
	}

	public void FadeOut()
	{
		IsFadeOut = true;
		FaderImage.color = new Color(FaderImage.color.r, FaderImage.color.g, FaderImage.color.b, FaderImage.color.a - 0.01f - speed * Time.deltaTime);
		if (FaderImage.color.a <= 0f)
		{
			IsFadeOut = false;
		}
	}
}
