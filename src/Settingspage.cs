/*
 * Runs the settings panel and the global mute switch, saved as the PlayerPrefs key soundSystem,
 * with 1 for sound on and 0 for muted. Awake applies the saved state to AudioListener.volume and
 * Soundmanager.Ismute before hiding the panel. Mutefunction flips the state, and Checkmutetexture
 * makes the button sprite match it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settingspage : MonoBehaviour {
	
	Vector3 Initialpos;
	
	public GameObject _Menuobj;
	
	public Sprite _Mutetex;
	public Sprite _Unmutetex;
	
	public Image _Mutebutton;

	public Soundmanager _Soundmanager;

	void Awake () {
		Initialpos=transform.localPosition;
		Vector3 newpos=transform.localPosition;
		newpos.x=-1500;
		transform.localPosition=newpos;
		gameObject.SetActive(false);

		// A missing key counts as sound on.
		if(!PlayerPrefs.HasKey("soundSystem"))
		{
			PlayerPrefs.SetInt("soundSystem",1);
		}

		if(PlayerPrefs.GetInt("soundSystem")==0)
		{
			AudioListener.volume=0;
			Soundmanager.Ismute=true;
			print("volume made 0");
		}
		else
		{
			AudioListener.volume=1;
			print("volume made 1");
			Soundmanager.Ismute=false;
		}
		
		
		// The method keeps running after SetActive(false) above, so the sound state is applied
		// even though the panel starts hidden.
		Checkmutetexture();
	}

	void Start () 
	{
	}

	public void Mutefunction()
	{
		if(PlayerPrefs.GetInt("soundSystem")==0)
		{
			AudioListener.volume=1;
			Soundmanager.Ismute=false;
			PlayerPrefs.SetInt("soundSystem",1);
			// The click plays only on unmuting, after the volume is restored.
			_Soundmanager.Clicksound();
			print("volume made 1");
		}
		else
		{
			AudioListener.volume=0;
			PlayerPrefs.SetInt("soundSystem",0);
			print("volume made 0");
			Soundmanager.Ismute=true;
		}
		_Soundmanager.Checksoundsnow();
		Checkmutetexture();
	}

	void Checkmutetexture()
	{
		if(Soundmanager.Ismute)
		{
			_Mutebutton.sprite=_Unmutetex;
		}
		else
		{
			_Mutebutton.sprite=_Mutetex;
		}
	}

	public void Openmenu()
	{
		_Menuobj.SetActive(true);
		_Menuobj.GetComponent<Menupage>().Menuup();
		Settingsclose();
		_Soundmanager.Clicksound();
	}

	public void Settingsopen()
	{
		iTween.MoveTo(gameObject,iTween.Hash("x",Initialpos.x,"time",0.35,"delay",0.25,"easetype","easeoutback","islocal",true));
		Checkmutetexture();
	}

	public void Moregamesopen()
	{
		Debug.Log("Moregames");
		AdsManager.Instance.ShowMoreGames();
	}
	
	public void Settingsclose()
	{
		// Slides out, then keeps a single pending Disableit to turn the panel off after 0.15 s.
		iTween.MoveTo(gameObject,iTween.Hash("x",-1500,"time",0.15,"delay",0,"easetype","easeoutback","islocal",true));
		CancelInvoke("Disableit");
		Invoke("Disableit",0.15f);
	}
	void Disableit()
	{
		gameObject.SetActive(false);
	}
}
