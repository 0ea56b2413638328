/*
 * Runs the main menu panel and owns the PlayerPrefs key names, the first-run defaults and static
 * state shared across scenes. Awake seeds the defaults and pushes the two button sets off screen.
 * Start then either slides the menu in after the intro or, after a completed level, jumps straight
 * to the upgrade page. Menuup and Menudown slide the sets, and the page-open methods call Menudown
 * so this panel deactivates 0.15 s later.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;

public class Menupage : MonoBehaviour {

	public GameObject _Levelsobj;

	public GameObject _Settingsobj;

	public GameObject _Upgradeobj;

	public GameObject _set1;
	public GameObject _set2;

	public GameObject _Frame1;
	public GameObject _Frame2;

	/// <summary>
	/// Key names for PlayerPrefs, shared with the other pages through these statics.
	/// </summary>
	public static string Totalupgradeunlocked="Totalupgradeunlocked";

	public static string Totallevelsunlocked="Totallevelsunlocked";

	public static string Totalcashavailable="Totalcashavailable";

	public static string Charcount_2="Charcount_2";

	public static string Charcount_3="Charcount_3";

	public static string Charcount_4="Charcount_4";

	public static string Israted="Israted";

	public static string Isshared="Isshared";

	/// <summary>
	/// Static, so it survives scene loads. Start replaces it with the saved unlocked-level count,
	/// and Levelselection.Selectnow replaces it with the clicked level.
	/// </summary>
	public static int Levelselected = 1;

	/// <summary>
	/// Read by Start here and in Menucamfollow to shorten the intro, and cleared in Showupgradenow.
	/// </summary>
	public static bool Islevelcomplete;

	public static Menupage Obj;

	public GameObject _Playerchar;

	public GameObject _Upgradepos;
	
	Vector3 Initialpos;

	public Soundmanager _Soundmanager;

	public Image Title;

	void Awake()
	{
		Obj=this;
		Initializedatanow();
		Debug.Log("str "+PlayerPrefs.GetInt(Totallevelsunlocked));
		Initialpos=transform.localPosition;
		// The sets start 1000 units below and above so that Menuup can slide them to y = 0.
		Vector3 newpos=_set1.transform.localPosition;
		newpos.y=-1000;
		_set1.transform.localPosition=newpos;
		newpos=_set2.transform.localPosition;
		newpos.y=1000;
		_set2.transform.localPosition=newpos;
	}

	void Start () 
	{
		Time.timeScale=1;
		// Defaults the selection to the highest unlocked level.
		Levelselected=PlayerPrefs.GetInt(Totallevelsunlocked);
		// After a level, the menu is skipped and the upgrade page opens at 0.5 s. Otherwise Menuup
		// runs at 1.75 s and its 0.25 s tween delay starts the sets at 2 s, together with the
		// frames.
		if(Islevelcomplete)
		{
			Invoke("Showupgradenow",0.5f);

			iTween.MoveTo(_Frame1.gameObject,iTween.Hash("y",-325,"time",0.25,"delay",0.5,"easetype","Linear","islocal",true));
			iTween.MoveTo(_Frame2.gameObject,iTween.Hash("y",325,"time",0.25,"delay",0.5,"easetype","Linear","islocal",true));
		}
		else
		{
			Invoke("Menuup",1.75f);
			iTween.MoveTo(_Frame1.gameObject,iTween.Hash("y",-325,"time",0.25,"delay",2,"easetype","Linear","islocal",true));
			iTween.MoveTo(_Frame2.gameObject,iTween.Hash("y",325,"time",0.25,"delay",2,"easetype","Linear","islocal",true));
		}

		if (AdsManager.Instance) 
		{
			print("menu");
			AdsManager.Instance.SetStatus(ReachedPage.Menu,0);
		}
	}

	void Showupgradenow()
	{
		// Cleared here, not in Start, so Menucamfollow's Start sees it whichever Start runs first,
		// and the jump to the upgrade page happens once per completed level.
		Islevelcomplete=false;
		_Upgradeobj.SetActive(true);
		_Upgradeobj.GetComponent<Upgradepage>().Upgradeopen();
		if(Menucamfollow.Obj)
		{
			Menucamfollow.Obj.Moveupgradepos();
		}
		this.gameObject.SetActive(false);
		_Soundmanager.Clicksound();
	}

	public void Levelsopen()
	{
		Menudown();
		_Levelsobj.SetActive(true);
		_Levelsobj.GetComponent<Levelselection>().Levelsopen();
		_Soundmanager.Clicksound();
		_Soundmanager.Fadeinsound();
	}

	public void Moregamesopen()
	{
		AdsManager.Instance.ShowMoreGames();
	}

	public void Settingsopen()
	{
		_Settingsobj.SetActive(true);
		_Settingsobj.GetComponent<Settingspage>().Settingsopen();
		Menudown();
		_Soundmanager.Clicksound();
	}

	public void Showleaderboards()
	{
		PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
	}

	public void Showachievements()
	{
		PlayGameServicesHandler.Instance.ShowAcheivements();
	}

	public static void Initializedatanow()
	{
		if(!PlayerPrefs.HasKey(Totallevelsunlocked))
		{
			PlayerPrefs.SetInt(Totallevelsunlocked,1);
		}
		if(!PlayerPrefs.HasKey(Totalcashavailable))
		{
			PlayerPrefs.SetInt(Totalcashavailable,1000);
		}

		if(!PlayerPrefs.HasKey(Totalupgradeunlocked))
		{
			PlayerPrefs.SetString(Totalupgradeunlocked,"10000");
		}
		if(!PlayerPrefs.HasKey(Israted))
		{
			PlayerPrefs.SetString(Israted,"false");
		}
		if(!PlayerPrefs.HasKey(Isshared))
		{
			PlayerPrefs.SetString(Isshared,"false");
		}
		if(!PlayerPrefs.HasKey(Charcount_2))
		{
			PlayerPrefs.SetInt(Charcount_2,5);
		}
		if(!PlayerPrefs.HasKey(Charcount_3))
		{
			PlayerPrefs.SetInt(Charcount_3,7);
		}
		if(!PlayerPrefs.HasKey(Charcount_4))
		{
			PlayerPrefs.SetInt(Charcount_4,9);
		}
	}
	
	public void Menuup()
	{
		iTween.MoveTo(Title.gameObject,iTween.Hash("y",260,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));
		iTween.MoveTo(_set1.gameObject,iTween.Hash("y",0,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));
		iTween.MoveTo(_set2.gameObject,iTween.Hash("y",0,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));
		_Soundmanager.Fadeoutsound();
	}
	
	public void Menudown()
	{
		iTween.MoveTo(_set1.gameObject,iTween.Hash("y",-1000,"time",0.15,"delay",0,"easetype","easeoutback","islocal",true));
		iTween.MoveTo(_set2.gameObject,iTween.Hash("y",1000,"time",0.15,"delay",0,"easetype","easeoutback","islocal",true));
		CancelInvoke("Disableit");
		// Cancelling first leaves a single pending Disableit, so the panel turns off 0.15 s after
		// the latest close.
		Invoke("Disableit",0.15f);
	}
	
	void Disableit()
	{
		gameObject.SetActive(false);
	}
}
