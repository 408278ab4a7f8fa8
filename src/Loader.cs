using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Creates the GameManager from its prefab only when none exists yet, so reloading a scene does not
/// make a second one.
/// </summary>
public class Loader : MonoBehaviour
{
	//This is simply used for storing the prefab that needs to be instantiated as the GameManager.
	public GameObject gameManager;                        


	//Start is called before the first frame update.
	void Start()
	{
		//Check if a GameManager has already been assigned to static variable GameManager.instance or if it's still null
		if (GameManager.instance == null)
		
			//Instantiate gameManager prefab
			Instantiate(gameManager);
	}
}
