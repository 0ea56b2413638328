/*
 * Seeds saved defaults, keeps the screen awake, then loads the Menu scene after three seconds.
 */
using UnityEngine;
using GooglePlayGames;

public class Premenu : MonoBehaviour {

	void Awake () 
	{
		Menupage.Initializedatanow();

		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		CancelInvoke("Loadlevlnow");
		Invoke("Loadlevlnow",3f);
	}
	
	void Start () {
	
	}

	void Loadlevlnow()
	{
		Application.LoadLevel("Menu");
	}
}
