/*
 * Runs one level's HUD. Start reads the chosen level from Menupage.Levelselected and copies that
 * level's checkpoint, stunt, score and time targets from the per-level inspector arrays into
 * static fields. Update counts the level timer down and starts the fail sequence when it runs out.
 * The public methods are button handlers that call the wing object, toggle panels and set
 * Time.timeScale for pause and resume. Awake publishes the instance in obj.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// In-level HUD. The static counters and saved poses are shared with other scripts and outlive a
/// scene load, so Start resets the counters and the save point.
/// </summary>
public class UIcontrol : MonoBehaviour {


	public static int Playernumber=4;
	public int Levelnumber=1;

	public GameObject[] Controls;

	/// <summary>
	/// Position of the last save point. Vector3.zero means none has been reached, and Resetlevl
	/// uses that to choose between respawning and reloading the scene.
	/// </summary>
	public static Vector3 Savepos;
	public static Vector3 Saverot;
	public static Vector3 Savecampos;
	public static Vector3 Savecamrot;
	public static int Targetcirclecount;
	public static int Targetstutncount;
	public static int Collectedcirclecount;
	public static int Collectedstuntcount;

	public wing _wingobj;
	public Text Showstunttarget;
	public Text Showcheckpointtarget;
	public int[] Assigncirclecount;
	public int[] Assignstuntcount;
	public int[] Assigntimervalues;
	public int[] Assignscorevalues;
	public Image Boosterfillimg;
	public Image Stuntfillimg;
	public GameObject Stuntfillset;
	public GameObject Goggleset;
	public GameObject Levelcompleteset;
	public GameObject Levelfailset;
	public GameObject _Pauseset;
	public GameObject _Controlset;
	public GameObject _Loadingset;
	public GameObject _Exitset;

	public static UIcontrol obj;
	public Virtualjoystick _virtualjoystickobj;

	public static bool Islevelcomplete;
	//timer
	public static int _Scoretoassign;
	public static float _Timervalue;
	public static float _Finishedtime;
	private float startTime;
	float restSeconds;
	int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	float countDownSeconds;
	string text;
	public bool Stoptimer;
	public Text _Timertext;
	public int Timeseconds=240;
	public float targetseconds=240;

	void Awake () 
	{
		obj = this;
	}
	
	void Start ()
	{
		if (AdsManager.Instance) {
			AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
			print ("ingame");
		}
		Targetcirclecount=Targetstutncount=0;
		Collectedcirclecount=Collectedstuntcount=0;
		Savepos=Vector3.zero;

		Levelnumber=Menupage.Levelselected;

		// Each Assign array is indexed by level minus one, so Levelselected must lie between 1 and
		// the array length. For example, level 3 reads element 2.
		Targetcirclecount = Assigncirclecount [Levelnumber-1];
		Targetstutncount = Assignstuntcount [Levelnumber-1];
		_Scoretoassign = Assignscorevalues [Levelnumber-1];
		Showcheckpointtarget.text = "0/" + Targetcirclecount;
		Showstunttarget.text = "0/" + Targetstutncount;
		targetseconds=Timeseconds = 0;
		_Timervalue = _Finishedtime = 0;
		Timeseconds = Assigntimervalues [Levelnumber - 1];
		targetseconds = Timeseconds;

		Levelcompleteset.SetActive (false);
		Levelfailset.SetActive (false);
		_Loadingset.SetActive (false);
		// _Timervalue keeps the starting time, while Update counts down its own copy in
		// targetseconds.
		_Timervalue = Timeseconds;
	}

	public void Disablecontrols()
	{
		_Controlset.SetActive (false);
	}

	public void Enablecontrols()
	{
		_Controlset.SetActive (true);
	}

	public void Resetlevl()
	{
		Time.timeScale = 1;
		if (Savepos != Vector3.zero) {
			_wingobj.Savepointreset();
		}else {
			Application.LoadLevel (Application.loadedLevelName);
		}

	}
	public void Showtagettext()
	{
		Showcheckpointtarget.text=Collectedcirclecount+"/"+Targetcirclecount;
		Showstunttarget.text=Collectedstuntcount+"/"+Targetstutncount;
	}
	
	public void Boostnow()
	{
		_wingobj.Enableboosternow();
		if (Helpscript.obj)
		{
			// The tutorial advances only on level 1 when the helper is at step 1. Time is restored
			// to normal before step 2 is shown.
			if (Helpscript.obj.Helpcount == 1) {
				if (Helpscript.obj.Levelnumber == 1) {
					Helpscript.obj.Helpcount = 2;
					Time.timeScale = 1f;
					Helpscript.obj.Showlevel1help (Helpscript.obj.Helpcount);
				}
			}
		}
	}

	public void Parachutenow()
	{
		// A Flycount of zero makes this press close the parachute and set Flycount to 1, so the
		// next press opens it.
		if (_wingobj.Flycount != 0) {
			_wingobj.Enableparachutenow ();		
		} else {
			_wingobj.Disableparachute ();
			_wingobj.Flycount=1;
		}
	}
	
	public void Performstuntnow()
	{
		Collectedstuntcount++;
		Showtagettext ();
		_wingobj.Stuntnow ();
		Stuntfillset.SetActive (false);
		if (Helpscript.obj) {
			if (Helpscript.obj.Helpcount == 1) {
				if (Helpscript.obj.Levelnumber == 2) {
					Helpscript.obj.Helpcount = 2;
					Helpscript.obj.Showlevel2help (Helpscript.obj.Helpcount);
				}
			}
		}
	}

	public void Changecamview()
	{
		// Any view other than 1 switches to view 1: the camera is detached, the player camera is
		// raised 1.5 units and the goggles are hidden. View 1 switches to view 2: the camera is
		// parented to the first-person view, turned 270 degrees on X, and the goggles are shown.
		if (_wingobj._camfollow.Camviewvalue != 1) {
			_wingobj._camfollow.transform.parent = null;
			_wingobj._camfollow.Playercamobj.transform.localPosition = new Vector3 (0, 1.5f, 0);
			_wingobj._camfollow.Camviewvalue = 1;
			Goggleset.gameObject.SetActive (false);
		} else {
			_wingobj._camfollow.transform.parent = _wingobj._fpscamview.transform;
			_wingobj._camfollow.Playercamobj.transform.localPosition = new Vector3 (0, 0, 0);
			_wingobj._camfollow.transform.localEulerAngles= new Vector3 (270, 0, 0);
			_wingobj._camfollow.Camviewvalue = 2;
			Goggleset.gameObject.SetActive (true);
		}
	
	}
	
	public void Gotohome()
	{
		Time.timeScale = 1;
		_Loadingset.SetActive (true);
		Collectedcirclecount=Collectedstuntcount=0;
		Application.LoadLevel ("Menu");
	}

	public void Pausehomeclicked()
	{
		_Exitset.SetActive (true);
	}

	public void Exitclosenow()
	{
		_Exitset.SetActive (false);
	}

	public void Exitclicked()
	{

		// Time scale goes back to 1 first, so the crash physics and the two-second Invoke of
		// Showlevelfail can advance.
		Time.timeScale = 1;
		_Pauseset.SetActive (false);
		_Exitset.SetActive (false);
		_wingobj.thisobj.velocity = Vector3.zero;
		_wingobj.thisobj.angularVelocity = Vector3.zero;
		_wingobj.Crashnow();
		_wingobj.Checkcrashobjs [0].GetComponent<Checkcrash> ().Invoke ("Showlevelfail", 2.0f);
	}

	public void Pausenow()
	{
		// With timeScale at 0, Time.deltaTime is 0, so the countdown in Update also stands still
		// while paused.
		Time.timeScale = 0;
		_Pauseset.SetActive (true);
		_Controlset.SetActive (false);
	}

	public void Resumenow()
	{
		Time.timeScale = 1;
		_Pauseset.SetActive (false);
		_Controlset.SetActive (true);
	}

	public void Showmoregames()
	{
		AdsManager.Instance.ShowMoreGames (); 
	}

	public void Changesoundtrack()
	{
		if (_wingobj._Ingamsoundmanger) {
			_wingobj._Ingamsoundmanger.Checktracksound ();
		}
	}

	void Update ()
	{
		if (!Stoptimer) {
			targetseconds -= Time.deltaTime;
			restSeconds = targetseconds;
			// The ceiling keeps the shown time from reaching zero early: 0.4 seconds left rounds
			// to 1. The timeout fires only once targetseconds is above -1 and at most 0.
			roundedRestSeconds = Mathf.CeilToInt (restSeconds);
			if (roundedRestSeconds == 0) {
				Debug.Log ("Stoptimer");
				// Setting Stoptimer makes the timeout run once. After that, Update stops counting,
				// stops updating the text and stops adding to _Finishedtime.
				Stoptimer = true;
				Islevelcomplete = false;
				if (_wingobj.Checkcrashobjs [0].GetComponent<Checkcrash> ()) {
					_wingobj.Checkcrashobjs [0].GetComponent<Checkcrash> ().Showfinishanim ();
					_wingobj.Checkcrashobjs [0].GetComponent<Checkcrash> ().Invoke ("Showlevelfail", 2.0f);
				}
			}
			// With 125.3 seconds left, the ceiling is 126, which gives 2 minutes and 6 seconds,
			// shown as 02:06.
			displaySeconds = System.Math.Abs (roundedRestSeconds % 60);
			displayMinutes = System.Math.Abs (roundedRestSeconds / 60);
			if(targetseconds>=0)
			{
				text = string.Format ("{0:00}:{1:00}", displayMinutes, displaySeconds);
			}

			_Timertext.text =string.Empty+ text;
			_Finishedtime += Time.deltaTime;
		}

	}
}
