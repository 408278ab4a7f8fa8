using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

// This is for the loading screen that shows the story before the game starts
public class LoadingManager : MonoBehaviour
{
	public static LoadingManager instance = null;

	public GameObject pnlStart;

	public Button btnStart;
	public Text txtStart, txtLoading, txtStory;

	/// <summary>
	/// A duplicate is destroyed only at the end of the frame, so the rest of Awake still runs on
	/// it.
	/// </summary>
	void Awake ()
	{
		//Check if instance already exists
		if (instance == null) {
			//if not, set instance to this
			instance = this;
		} else if (instance != this) {
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a LoadingManager.
			Destroy (gameObject);
		}

		btnStart.onClick.AddListener (StartGame);

		string idx = "LANGUAGE";
		string lang = "ENG";
		if (PlayerPrefs.HasKey (idx)) {
			lang = PlayerPrefs.GetString (idx);
		}
		// Expects a text resource named "loading_" plus the language, for example "loading_ENG".
		// Resources.Load returns null when it is missing, and the next line then throws.
		TextAsset textAsset = (TextAsset)Resources.Load ("loading_" + lang);
		txtStory.text = textAsset.text;
	}

	void StartGame ()
	{
		pnlStart.SetActive (false);
		txtLoading.text = "LOADING...";
		// Scene 1 in the build settings must be the game scene.
		SceneManager.LoadScene (1);
	}

	void Update ()
	{
		// to escape from the current screen
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Escape reloads scene 0 rather than quitting.
			SceneManager.LoadScene (0);
		}
	}
}
