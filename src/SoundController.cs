/*
 * Plays music and sound effects through one persistent AudioSource. The first instance survives
 * scene loads and later copies destroy themselves. Music methods swap the clip on the source when
 * Constants reports music on. Effect methods play one-shots, some picked at random from a list,
 * when sound is on.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SoundController : MonoBehaviour
{
	public AudioClip menu_music_clip;

	public AudioClip ingame_music_clip;

	public AudioClip btn_sound_clip;

	public AudioClip level_complete;

	public AudioClip game_over;

	public AudioClip greenRing;

	public AudioClip carCrash;

	public AudioClip starsCollect;

	public AudioClip[] GreetingSoundsList;

	public AudioClip[] CrashSoundsList;

	public AudioClip[] TrafficSoundsList;

	public AudioClip[] DialogSoundsList;

	/// <summary>
	/// This flag is static, so it outlasts scene loads and records that a persistent instance
	/// already exists.
	/// </summary>
	private static bool objCreated = false;

	private void Awake()
	{
		if (!objCreated)
		{
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			objCreated = true;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		// These lines run for every instance, including a copy being destroyed, so loading any
		// scene with a SoundController undoes a global pause or mute set elsewhere.
		AudioListener.pause = false;
		AudioListener.volume = 1f;
	}

	public void GreetingSound()
	{
		if (Constants.isSoundOn())
		{
			// Range on ints excludes the upper bound, so the index is valid; an empty list makes it
			// 0 and the lookup throws.
			GetComponent<AudioSource>().PlayOneShot(GreetingSoundsList[UnityEngine.Random.Range(0, GreetingSoundsList.Length)], 1f);
		}
	}

	public void CrashSound()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(CrashSoundsList[UnityEngine.Random.Range(0, CrashSoundsList.Length)], 1f);
		}
	}

	public void TrafficSound()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(TrafficSoundsList[UnityEngine.Random.Range(0, TrafficSoundsList.Length)], 1f);
		}
	}

	public void MenuMusicPlay()
	{
		if (Constants.isMusicOn())
		{
			// Assigning the clip and calling Play replaces whatever clip was playing on this
			// source. One-shots play over it without replacing it.
			base.gameObject.GetComponent<AudioSource>().clip = menu_music_clip;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
			print("menu music");
		}
	}

	public void DialogSound()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(DialogSoundsList[UnityEngine.Random.Range(0, DialogSoundsList.Length)], 1f);
		}
	}

	public void IngameMusicPlay()
	{
		if (Constants.isMusicOn())
		{
			base.gameObject.GetComponent<AudioSource>().clip = ingame_music_clip;
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
		}
	}

	public void StopMusicCheck()
	{
		// When music is on this restarts the menu music, whatever scene is active. Otherwise it
		// stops the source.
		if (Constants.isMusicOn())
		{
			MenuMusicPlay();
		}
		else
		{
			GetComponent<AudioSource>().Stop();
		}
	}

	public void ButtonSoundPlay()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(btn_sound_clip, 1f);
		}
	}

	public void StarsSoundPlay()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(starsCollect, 1f);
		}
	}

	public void GreenRingSoundPlay()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(greenRing, 1f);
		}
	}

	public void CarCrashSoundPlay()
	{
		if (Constants.isSoundOn())
		{
			GetComponent<AudioSource>().PlayOneShot(carCrash, 1f);
		}
	}

	public void LevelCompleteSound()
	{
		if (Constants.isMusicOn())
		{
			base.gameObject.GetComponent<AudioSource>().clip = level_complete;
			GetComponent<AudioSource>().Play();
			// Loop is cleared so this clip plays once. Like the music methods, it replaces the
			// current clip.
			base.gameObject.GetComponent<AudioSource>().loop = false;
		}
	}

	public void GameOverSound()
	{
		if (Constants.isMusicOn())
		{
			base.gameObject.GetComponent<AudioSource>().clip = game_over;
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = false;
		}
	}
}
