/*
 * Provides one audio controller reachable through instance. On Awake it loads the saved volume
 * levels, starts the ambient track at the music level and adds its own AudioSource for one-shot
 * effects.
 */
using System;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public float levelSound;

	public float levelMusic;

	public AudioSource audioAmbient;

	public AudioSource alarm1;

	public bool alarm1On;

	public static SoundManager instance = null;

	public float lowPitchRange = 0.95f;

	public float highPitchRange = 1.05f;

	private AudioSource audio;
	
	private void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else if (instance != this)
		{
			// A later copy destroys its own game object, so instance keeps pointing at the first
			// one.
			UnityEngine.Object.Destroy(base.gameObject);
		}
		LoadSoundSettings();
		audioAmbient.volume = levelMusic;
		audioAmbient.Play();
		// Effects go through this added source, so StopSound never touches the ambient or alarm
		// sources.
		this.audio = base.gameObject.AddComponent<AudioSource>();
	}

	public void PauseAmbient()
	{
		audioAmbient.Pause();
	}

	public void UnPauseAmbient()
	{
		audioAmbient.UnPause();
	}

	public void PlaySound(string name)
	{
		audio.volume = levelSound;
		// The clip comes from a Resources path, so a name of "click" loads "Audio/click"; the
		// current levelSound is applied on each call.
		audio.PlayOneShot((AudioClip)UnityEngine.Resources.Load("Audio/" + name));
	}

	public void StopSound()
	{
		audio.Stop();
	}

	public void PlayAlarm1()
	{
		// alarm1On keeps repeated calls from restarting the alarm; only StopAlarm1 clears it.
		if (!alarm1On)
		{
			alarm1On = true;
			alarm1.volume = levelSound;
			alarm1.Play();
		}
	}

	public void StopAlarm1()
	{
		if (alarm1On)
		{
			alarm1.Stop();
			alarm1On = false;
		}
	}

	public void UpdateMusicVolume()
	{
		audioAmbient.volume = levelMusic;
	}

	/// <summary>
	/// Missing keys get defaults of 0.4 for effects and 0.7 for music, which are written back
	/// immediately.
	/// </summary>
	public void LoadSoundSettings()
	{
		string pref = "LEVEL_SOUND";
		if (PlayerPrefs.HasKey(pref))
		{
			levelSound = PlayerPrefs.GetFloat(pref);
		}
		else
		{
			levelSound = 0.4f;
			PlayerPrefs.SetFloat(pref, levelSound);
		}
		pref = "LEVEL_MUSIC";
		if (PlayerPrefs.HasKey(pref))
		{
			levelMusic = PlayerPrefs.GetFloat(pref);
		}
		else
		{
			levelMusic = 0.7f;
			PlayerPrefs.SetFloat(pref, levelMusic);
		}
	}

	public void SaveSoundSettings()
	{
		PlayerPrefs.SetFloat("LEVEL_SOUND", levelSound);
		PlayerPrefs.SetFloat("LEVEL_MUSIC", levelMusic);
	}
}
