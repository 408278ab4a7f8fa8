using UnityEngine;


public class BillBoard : MonoBehaviour
	{
	// Use this for initialization
	void Start ()
		{}
	
	// Update is called once per frame
	void Update ()
		{
		// Copies the camera's rotation every frame. Camera.main is null when no camera is tagged
		// MainCamera.
		transform.rotation = Camera.main.transform.rotation;
		}
	}
