/*
 * Builds the level-select panel from Parentobj's children, locks or unlocks each entry from the
 * saved unlocked-level count, and sends the chosen level to the upgrade page. Awake collects the
 * parts of each level and parks the panel at x = -1500, and Start hides it. Levelsopen and
 * Levelsclose slide the panel with iTween, and Levelsopen also fades the backdrop through
 * Callback. Check and Levelsopen reread the saved state, so the locks follow progress made while
 * the panel was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Levelselection : MonoBehaviour {

	public GameObject _Menuobj;

	public GameObject Parentobj;

	public GameObject _Upgradeobj;

	public GameObject _Unlockalllevelsbtn;

	/// <summary>
	/// Parallel arrays indexed by child order under Parentobj; an entry stays null when that child
	/// lacks the named part.
	/// </summary>
	public GameObject[] Alllevels;
	public GameObject[] Alllocks;
	public GameObject[] Allselectbtns;

	public Text[] Allleveltexts;

	public Image[] Alllevelimgs;

	public int Levelsunlocked = 15;

	Vector3 Initialpos;

	public Image Levelscreenobj;

	public Soundmanager _Soundmanager;

	Color Alpha;

	void Awake()
	{
		Alllevels=new GameObject[Parentobj.transform.childCount];
		Alllocks=new GameObject[Alllevels.Length];
		Allleveltexts=new Text[Alllevels.Length];
		Allselectbtns=new GameObject[Alllevels.Length];
		Alllevelimgs=new Image[Alllevels.Length];
		int i=0;
		foreach(Transform item in Parentobj.transform)
		{
			Alllevels[i]=item.gameObject;

			if(Alllevels[i].transform.FindChild("Lock"))
			{
				Alllocks[i]=Alllevels[i].transform.FindChild("Lock").gameObject;
			}

			if(Alllevels[i].transform.FindChild("Selectbtn"))
			{
				Allselectbtns[i]=Alllevels[i].transform.FindChild("Selectbtn").gameObject;
			}

			if(Alllevels[i].transform.FindChild("Levelimg"))
			{
				Alllevelimgs[i]=Alllevels[i].transform.FindChild("Levelimg").GetComponent<Image>();
			}

			if(Alllevels[i].transform.FindChild("Leveltext"))
			{
				Allleveltexts[i]=Alllevels[i].transform.FindChild("Leveltext").GetComponent<Text>();
				Allleveltexts[i].text="Level "+(i+1);
			}
			i++;
		}

		Levelsunlocked=PlayerPrefs.GetInt(Menupage.Totallevelsunlocked);

		Checklevelsnow();

		_Unlockalllevelsbtn.SetActive(true);

		Checkalllevels();
		// Initialpos keeps the designed position so Levelsopen can slide back to it from x =
		// -1500.
		Initialpos=transform.localPosition;
		Vector3 newpos=transform.localPosition;
		newpos.x=-1500;
		transform.localPosition=newpos;
	}

	public void Check()
	{
		Levelsunlocked=PlayerPrefs.GetInt(Menupage.Totallevelsunlocked);
		
		Checklevelsnow();
		
		Checkalllevels();
	}

	public void Checkalllevels()
	{
		// Hides the unlock-all button once ten or more levels are saved as unlocked.
		if(PlayerPrefs.GetInt(Menupage.Totallevelsunlocked)>=10)
		{
			_Unlockalllevelsbtn.SetActive(false);
		}
	}

	void Start()
	{
		Alpha=Levelscreenobj.color;
		Alpha.a=0;
		Levelscreenobj.color=Alpha;
		gameObject.SetActive(false);
	}

	void Checklevelsnow()
	{
		// Each entry with a Button is first reset to locked and greyed, then reopened if its
		// 1-based number is within Levelsunlocked. With Levelsunlocked = 3, entries 0 to 2 open
		// and the rest stay locked. The first entry is re-enabled inside each reset.
		for (int i = 0; i < Alllevels.Length; i++) 
		{
			if(Alllevels[i].GetComponent<Button>())
			{
				Alllevels[i].GetComponent<Button>().enabled=false;
				Alllocks[i].SetActive(true);
				Allselectbtns[i].SetActive(false);
				Alllevelimgs[i].color=new Color(0.6f,0.6f,0.6f);

				Alllevels[0].GetComponent<Button>().enabled=true;
				Alllevelimgs[0].color=new Color(1,1,1);
			}

			if(i+1<=Levelsunlocked)
			{
				if(Alllevels[i].GetComponent<Button>())
				{
					Alllevels[i].GetComponent<Button>().enabled=true;
					Alllevelimgs[i].color=new Color(1,1,1);
					Alllocks[i].SetActive(false);
				}
			}
		}
	}

	public void Selectnow(int Levelnumber)
	{
		Debug.Log("Level select is : "+Levelnumber);
		// The choice is kept in the static Menupage.Levelselected, which outlives this panel.
		Menupage.Levelselected=Levelnumber;
		Levelsclose();
		_Upgradeobj.SetActive(true);
		_Upgradeobj.GetComponent<Upgradepage>().Upgradeopen();
		if(Menucamfollow.Obj)
		{
			Menucamfollow.Obj.Moveupgradepos();
		}
		_Soundmanager.LevelClicksound();
	}

	public void Showmenupage()
	{
		_Menuobj.SetActive(true);
		_Menuobj.GetComponent<Menupage>().Menuup();
		Levelsclose();
		_Soundmanager.Clicksound();
	}

	public void Purchaselevels()
	{
		Debug.Log("Purchase levels");
		Purchaser.Instance.BuyProductID(5);
	}

	//Tween systems to open and close pages
	public void Levelsopen()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Initialpos.x,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));	
		
		// Fades the backdrop alpha from 0 to 0.4, and iTween passes each step to Callback on this
		// object.
		iTween.ValueTo(Levelscreenobj.gameObject, iTween.Hash("from",0,"to",0.4,"time",0.15,"onupdate","Callback","onupdatetarget", gameObject));
		Checkalllevels();
		Checklevelsnow();
	}
	
	public void Levelsclose()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-1500,"time",0.15,"easetype","easeinback","islocal",true));
		Alpha.a=0;
		Levelscreenobj.color=Alpha;
		// Cancelling first keeps only one pending Disableit, so repeated closes deactivate the
		// panel once, 0.15 s after the latest close.
		CancelInvoke("Disableit");
		Invoke("Disableit",0.15f);
	}
	
	void Disableit()
	{
		gameObject.SetActive(false);
	}
	
	void Callback(float val)
	{
		Alpha.a=val;
		Levelscreenobj.color=Alpha;
	}
}
