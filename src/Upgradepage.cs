/*
 * Drives the character selection and upgrade panel. Owned characters are stored in PlayerPrefs
 * under Menupage.Totalupgradeunlocked as a string of '0' and '1' characters, one per index, and
 * _count is the index being previewed. Checkcharnow is the central refresh: it chooses which of
 * the play, buy, share and video buttons to show, fills in the cost and cash texts, and swaps the
 * preview wings and textures. Buying deducts stored cash and writes a '1'. Gogolevelnow hands the
 * last owned character seen to UIcontrol.Playernumber.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgradepage : MonoBehaviour {

	public static string Checkvideoreward="Unlockreward";

	public Image _Upgradecharimg;
	public Sprite[] Totalupgradeimgs;
	public int[] Totalcosttexts;
	public Text _costtext;
	public Text _Watchcounttext;
	public Text _Availablecosttext;

	public int _count;

	public GameObject _Storeobj;
	public GameObject _Levelobj;
	public GameObject Playbtn;
	public GameObject Buybtn;
	public GameObject _Loadingset;
	public GameObject _Unlockallcharbtn;
	public GameObject _Watchvideobtn;
	public GameObject _FBbtn;
	public GameObject _Costbar;

	public GameObject[] _wingobjs;
	public Animator _Charanim;

	Vector3 Initialpos;
	public Soundmanager _Soundmanager;

	public Material Body1;
	public Material Body2;
	public Material Bagmat;
	public Material Helmetmat;
	public Texture[] Bagtextures;
	public Texture[] Charactertexture1;
	public Texture[] Chartexture2;
	public Texture[] Helmettextures;

	int Unlockedcharnumber;
	public static Upgradepage Obj;

	void Awake ()
	{
		Obj = this;
	}

	void Start () {
		_count=0;
		Checkcharnow ();
		// The panel's on-screen position is remembered before the panel is parked at x -1500 and
		// hidden. Upgradeopen later slides it back to Initialpos.x.
		Initialpos=transform.localPosition;
		Vector3 _pos=transform.localPosition;
		_pos.x=-1500;
		transform.localPosition=_pos;
		gameObject.SetActive (false);
	}

	public void showlevlselectionpage()
	{
		_Levelobj.SetActive (true);
		_Levelobj.GetComponent<Levelselection> ().Levelsopen ();
		if (Menucamfollow.Obj) {
			Menucamfollow.Obj.Movenormalpos ();		
		}
		Upgradeclose ();

		// Leaving the page resets the preview to the last owned character seen, so a locked
		// character viewed last is not kept as the selection.
		_count=Unlockedcharnumber;
		Disablewings (true);
		Checkcharnow ();
		_Soundmanager.Clicksound ();
	}

	public void Showstorepage()
	{
		
		_Storeobj.SetActive (true);
		_Storeobj.GetComponent<Storepage> ().Storeopen ();
		Upgradeclose ();
		_Soundmanager.Clicksound ();
	}

	public void Prevclick()
	{
		if (_count>0) {
			_count--;
			Checkcharnow ();
			_Charanim.SetTrigger("Stunt2");
			_Soundmanager.Clicksound ();

		}
	}

	public void Nextclick()
	{
		// Navigation is clamped from 0 to Totalupgradeimgs.Length minus 1. At either end the click
		// does nothing, not even the sound.
		if (_count<Totalupgradeimgs.Length-1) {
			_count++;
			Checkcharnow ();
			_Charanim.SetTrigger("Stunt2");
			_Soundmanager.Clicksound ();

		}
	}

	public void Purchasesuits()
	{
		Purchaser.Instance.BuyProductID (6);
	}
		
	public void Fbshare()
	{
		if(AdsManager.Instance)
			FacebookHandler.Instance.Share ();
	}

	public void Checkcharnow()
	{
		Playbtn.SetActive (false);
		Buybtn.SetActive (false);
		_Watchvideobtn.SetActive (false);
		_FBbtn.SetActive (false);
		_Costbar.SetActive (true);

		// An owned character shows only Play and records its index in Unlockedcharnumber, which
		// Gogolevelnow later uses.
		if (Getindexvalue (_count)==1) {
			Playbtn.SetActive (true);
			_costtext.text =string.Empty;
			Unlockedcharnumber = _count;
			_Costbar.SetActive (false);
			
		} else {
			Buybtn.SetActive (true);
			// Locked index 1 is offered through the share button instead of Buy. Indices 2 to 4
			// add the video button and a stored per-character counter. Index 0 keeps plain Buy.
			switch (_count)
			{
			case 1:
				Buybtn.SetActive (false);
				_FBbtn.SetActive (true);
				_Costbar.SetActive (false);
				break;
			case 2:
				Buybtn.SetActive (true);
				_Watchvideobtn.SetActive (true);
				_Watchcounttext.text =string.Empty+PlayerPrefs.GetInt (Menupage.Charcount_2);
				break;
			case 3:
				Buybtn.SetActive (true);
				_Watchvideobtn.SetActive (true);
				_Watchcounttext.text =string.Empty+PlayerPrefs.GetInt (Menupage.Charcount_3);
				break;
			case 4:
				Buybtn.SetActive (true);
				_Watchvideobtn.SetActive (true);
				_Watchcounttext.text =string.Empty+PlayerPrefs.GetInt (Menupage.Charcount_4);
				break;
			}

			_costtext.text =string.Empty+Totalcosttexts[_count];
		}

		_Upgradecharimg.sprite = Totalupgradeimgs [_count];
		Checkallcharunlock ();
		Disablewings (true);
		Showavailabletext ();
	}
		
	int Getindexvalue(int _Upgradenumber)
	{
		// A '1' at the index means owned: with "10100", index 2 gives 1 and index 1 gives 0. The
		// stored string must reach the highest index used.
		char[] chars = PlayerPrefs.GetString(Menupage.Totalupgradeunlocked).ToCharArray();
		return int.Parse(chars [_Upgradenumber].ToString ());
	}

	public void Unlockcharnow(int Numebertounlock)
	{
		char[] chars = PlayerPrefs.GetString(Menupage.Totalupgradeunlocked).ToCharArray();
		// Only the chosen position changes: unlocking 3 in "10100" stores "10110".
		chars[Numebertounlock]='1';
		var myNewString = new string(chars);
		Debug.Log ("indexchar::"+ myNewString);
		PlayerPrefs.SetString(Menupage.Totalupgradeunlocked,myNewString);
		Checkcharnow ();
	}
		
	public void Puchasecharnow()
	{
		Debug.Log ("Avalilable "+Totalcosttexts[_count]+" stored"+PlayerPrefs.GetInt (Menupage.Totalcashavailable));
		// A cost of 500 against 800 cash stores 300 and unlocks the character. With less cash than
		// the cost, nothing is deducted and the store page opens.
		if (Totalcosttexts[_count] <= PlayerPrefs.GetInt (Menupage.Totalcashavailable)) {
			PlayerPrefs.SetInt (Menupage.Totalcashavailable,
				PlayerPrefs.GetInt (Menupage.Totalcashavailable) - (Totalcosttexts[_count]));
			Unlockcharnow (_count);	
			Checkcharnow ();		
		} else {
			Debug.Log ("Open store now");
			Showstorepage ();
		}
		_Soundmanager.Clicksound ();
	}
		
	public void Gogolevelnow()
	{
		_Loadingset.SetActive (true);
		Application.LoadLevel ("Level"+ Menupage.Levelselected+"_1");
		// Playernumber is 1-based, so character index 0 becomes player 1.
		UIcontrol.Playernumber = Unlockedcharnumber + 1;
		Debug.Log ("Level "+Menupage.Levelselected);
		_Soundmanager.Clicksound ();
	}

	public void Checkallcharunlock()
	{
		
		_Unlockallcharbtn.SetActive (true);
		int _tempcount = 0;
		char[] chars = PlayerPrefs.GetString(Menupage.Totalupgradeunlocked).ToCharArray();
		for (int i = 0; i < chars.Length; i++) {
			if (chars[i] == '1') {
				_tempcount++;
			}
		}
		// Five or more '1' characters hide the unlock-all button.
		if (_tempcount >= 5) 
		{
			_Unlockallcharbtn.SetActive (false);
		}
	}

	public  void watchvideonow()
	{
		// Only indices 2 to 4 start a rewarded video. For any other index, only the refresh and
		// the click sound run.
		Checkvideoreward = "Unlockreward";
		switch (_count)
		{
		case 2:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
			break;
		case 3:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
			break;
		case 4:
			AdsManager.Instance.ShowRewardedVideo(RewardType.Unlock);
			break;
		}
		Checkcharnow ();
		_Soundmanager.Clicksound ();
	}

	void Disablewings(bool status)
	{
		// Each pass sets wing i to the opposite of status, then sets wings 2×_count and 2×_count+1
		// to status. So with status true, only the current pair stays active, for example wings 4
		// and 5 for index 2. Index 4 needs ten wings.
		for (int i = 0; i < _wingobjs.Length; i++) {
			_wingobjs[i].SetActive (!status);
			switch (_count)
			{
			case 0:
				_wingobjs[0].SetActive (status);
				_wingobjs[1].SetActive (status);
				break;
			case 1:
				_wingobjs[2].SetActive (status);
				_wingobjs[3].SetActive (status);
				break;
			case 2:
				_wingobjs[4].SetActive (status);
				_wingobjs[5].SetActive (status);
				break;
			case 3:
				_wingobjs[6].SetActive (status);
				_wingobjs[7].SetActive (status);
				break;
			case 4:
				_wingobjs[8].SetActive (status);
				_wingobjs[9].SetActive (status);
				break;
			}
		}
		// These materials are shared, so every renderer using them shows the selected character's
		// body, bag and helmet.
		Body1.mainTexture = Charactertexture1 [_count];
		Body2.mainTexture = Chartexture2 [_count];
		Bagmat.mainTexture = Bagtextures [_count];
		Helmetmat.mainTexture = Helmettextures [_count];
	}

	public void Showavailabletext()
	{
		Debug.Log("Cash "+PlayerPrefs.GetInt(Menupage.Totalcashavailable));
		_Availablecosttext.text =string.Empty+ PlayerPrefs.GetInt (Menupage.Totalcashavailable);
	}

	public void Upgradeopen()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Initialpos.x,"time",0.35,"delay",0.25
			,"easetype","easeoutback","islocal",true));
	}

	public void Upgradeclose()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",-1500,"time",0.15
			,"easetype","easeinback","islocal",true));
		// Cancelling first leaves only one pending Disableit. It is timed to the 0.15-second
		// slide, so the panel hides once it is off screen.
		CancelInvoke ("Disableit");
		Invoke ("Disableit", 0.15f);
	}

	void Disableit()
	{
		gameObject.SetActive (false);
	}

	public void GetCash_FreeVideo() {
		Debug.Log("got coins");
		AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
	}
}
