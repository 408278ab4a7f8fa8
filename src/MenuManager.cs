/*
 * Drives the main menu scene. Start wires the options panel's sliders and buttons to handlers,
 * loads the saved language and reset flag from PlayerPrefs (writing defaults when a key is
 * missing) and signs in to the social platform. The options panel reads and writes SoundManager's
 * shared volume levels and the persisted LANGUAGE key. The play, exit and Escape handlers leave
 * the scene or quit the app.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{

	private int reset_game;
	private string language;
	private int currentLangIndex;
	/// <summary>
	/// Parallel arrays: arrayLangTitle[i] is the label shown for the code arrayLang[i], so both
	/// must keep the same length and order.
	/// </summary>
	private string[] arrayLangTitle = new string[2] {"ENGLISH", "TURKCE"};
	private string[] arrayLang = new string[2] {"ENG", "TUR"};
	public Button btnPlay;
	public Button btnOptions;
	public Button btnExit;

	public Button btnShowAch;
	public Button btnLeader;

	public GameObject optionPnl;
	public Button optionBtnClose;
	public Slider optionSliderSound;
	public Slider optionSliderMusic;

	public Text txtLanguage;
	public Button btnMin;
	public Button btnMax;
	public Button btnReset;

	// Use this for initialization
	void Awake()
	{
		// Keeps the device screen from dimming while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start () 
	{
		// Makes Play Games the active Social platform, so it must run before the Social calls
		// below and before ShowAchievements or ShowLeaderBoard.
		GooglePlayGames.PlayGamesPlatform.Activate();

		// The delegates ignore the slider argument; each handler reads its own slider's value.
		optionSliderSound.onValueChanged.AddListener (delegate {SoundSettingChange(); });
		optionSliderMusic.onValueChanged.AddListener (delegate {MusicSettingChange(); });
		optionBtnClose.onClick.AddListener (CloseOptionPnl);

		optionPnl.SetActive (false);
		btnPlay = btnPlay.GetComponent<Button> ();
		btnOptions = btnOptions.GetComponent<Button> ();
		btnExit = btnExit.GetComponent<Button> ();

		btnShowAch = btnShowAch.GetComponent<Button>();
		btnShowAch.onClick.AddListener (ShowAchievements);
		btnLeader = btnLeader.GetComponent<Button>();
		btnLeader.onClick.AddListener (ShowLeaderBoard);

		btnReset.onClick.AddListener (ResetTheGame);

		string key = "LANGUAGE";
		if (PlayerPrefs.HasKey (key))
		{
			this.language = PlayerPrefs.GetString (key);
		}
		else
		{
			// On first launch the language defaults to English and is saved so later reads find
			// the key.
			this.language = "ENG";
			PlayerPrefs.SetString (key, this.language);
		}

		key = "RESET_GAME";
		if (PlayerPrefs.HasKey (key))
		{
			this.reset_game = PlayerPrefs.GetInt (key);
		}
		else
		{
			this.reset_game = 0;
			PlayerPrefs.SetInt (key, this.reset_game);
		}

		Social.localUser.Authenticate((bool success) => {
			if (success) 
			{
				Debug.Log("Logged in.");
			}
		});
	}

	public void OnGUI()
	{
	}

	void HideMenuButtons()
	{
		btnPlay.enabled = false;
		btnOptions.enabled = false;
		btnExit.enabled = false;
	}

	void ShowMenuButtons()
	{
		btnPlay.enabled = true;
		btnOptions.enabled = true;
		btnExit.enabled = true;
	}

	public void StartGame()
	{
		SoundManager.instance.PlaySound ("warning_efx");
		SceneManager.LoadScene (2);
	}

	public void BtnOptionsCLicked()
	{
		SoundManager.instance.PlaySound ("warning_efx");
		optionPnl.SetActive (true);

		// Syncs currentLangIndex with the saved code so the arrow buttons step from it. If the
		// code is in neither array, the index and label keep their old values.
		for (int i = 0; i < arrayLang.Length; i++)
		{
			if (arrayLang [i] == this.language)
			{
				this.currentLangIndex = i;
				txtLanguage.text = arrayLangTitle [i];
			}
		}

		// Setting Slider.value raises onValueChanged when the value differs, so this can run the
		// setting handlers and save the same levels back.
		optionSliderSound.value = SoundManager.instance.levelSound;
		optionSliderMusic.value = SoundManager.instance.levelMusic;
	}

	public void CloseOptionPnl()
	{
		SoundManager.instance.PlaySound ("warning_efx");
		optionPnl.SetActive (false);
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI ();
	}

	public void ShowLeaderBoard()
	{
		Social.ShowLeaderboardUI ();
	}

	public void IncreaseLanguage()
	{
		this.ChangeLanguage (currentLangIndex + 1);
	}

	public void DecreaseLanguage()
	{
		this.ChangeLanguage (currentLangIndex - 1);
	}

	public void ChangeLanguage(int index)
	{

		// Wraps at both ends: with two languages, index 2 becomes 0 and index -1 becomes 1.
		int maxIndex = this.arrayLangTitle.Length - 1;

		if (index > maxIndex)
		{
			currentLangIndex = 0;
		}
		else if (index < 0)
		{
			currentLangIndex = maxIndex;
		}
		else
		{
			currentLangIndex = index;
		}
			
		this.language = arrayLang[currentLangIndex];
		txtLanguage.text = arrayLangTitle [currentLangIndex];
		// Saved at once, so the choice persists even if the panel is never closed.
		PlayerPrefs.SetString ("LANGUAGE", this.language);
	}

	public void SoundSettingChange()
	{
		SoundManager.instance.levelSound = optionSliderSound.value;
		SoundManager.instance.SaveSoundSettings ();
	}

	public void MusicSettingChange()
	{
		SoundManager.instance.levelMusic = optionSliderMusic.value;
		SoundManager.instance.UpdateMusicVolume ();
		SoundManager.instance.SaveSoundSettings ();
	}

	public void BtnExitCLicked()
	{
		SoundManager.instance.PlaySound ("warning_efx");
		Application.Quit ();
	}

	public void BtnNoClicked()
	{
		ShowMenuButtons ();
	}

	public void ExitGame()
	{
		Application.Quit ();
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Application.Quit ();
		}
	}

	void ResetTheGame()
	{
		// Only sets the RESET_GAME flag and rewrites the current language; nothing here clears
		// game data.
		PlayerPrefs.SetInt ("RESET_GAME", 1);
		PlayerPrefs.SetString ("LANGUAGE", this.language);
		this.CloseOptionPnl ();
	}
}
