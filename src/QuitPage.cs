/*
 * Runs the quit confirmation dialog as a single shared instance that stays loaded across scene
 * changes. Awake hides the dialog and shrinks its tint to nothing. ShowQuitPage brings the tint
 * back to full size and fades it in, and HideQuitPage fades it out. What each one does to time and
 * input depends on the loaded scene's name. QuitGame hides the dialog and then exits the
 * application.
 */
using UnityEngine;

public class QuitPage : MonoBehaviour {
	
	public GameObject Quit_Page;
	public GameObject Tint;

	/// <summary>
	/// Awake sets this, and onMousePress reaches the dialog through it, so the last instance to
	/// Awake is the one used.
	/// </summary>
	public static QuitPage obj;
	
	Vector3 TintScaleVal;
	
	void Awake () {
		obj = this;
		
		TintScaleVal = Tint.transform.localScale;
		
		// Zero-time tweens make the tint transparent and zero-sized at once, so nothing shows
		// before the first ShowQuitPage.
		iTween.FadeTo (Tint, iTween.Hash("alpha",0,"time",0,"ignoretimescale",true));
		iTween.ScaleTo (Tint,iTween.Hash("x",0,"y",0,"z",0,"time",0,"ignoretimescale",true));
		
		Quit_Page.SetActive (false);
	}
	
	void Start () 
	{
		DontDestroyOnLoad (gameObject);
	}
	
	
	public void QuitGame()
	{
		HideQuitPage ();
		Application.Quit ();
	}
	
	
	

	
	public void ShowQuitPage()
	{
		Quit_Page.SetActive (true);
		
		float Tintdelay = 0.2f;
		if(Application.loadedLevelName == "Upgradecar")
		{
			onMousePress.OnmouseDown = true;
		}
		else if(Application.loadedLevelName == "Loopscene1")
		{
			// Time is paused only in Loopscene1. Every tween here passes ignoretimescale true, so
			// the fades still play at timeScale 0.
			Time.timeScale = 0f;
			Tintdelay = 0f;
		} 
		// The scale returns instantly, and then the tint fades from 0 to 0.6 alpha over 0.5 s.
		iTween.ScaleTo (Tint,iTween.Hash("x",TintScaleVal.x,"y",TintScaleVal.y,"z",TintScaleVal.z,"time",0,"ignoretimescale",true));
		iTween.FadeTo (Tint, iTween.Hash("alpha",0.6,"time",0.5,"delay",0,"ignoretimescale",true));
	}
	
	
	
	public void HideQuitPage()
	{
		
		float Tintdelay = 0.2f;
		
		
		
		if(Application.loadedLevelName == "Upgradecar")
		{
			
			onMousePress.OnmouseDown = false;
			
			// ShowQuitPage never pauses time in Upgradecar, but hiding still forces timeScale back
			// to 1 there.
			Time.timeScale = 1f;
			
		}
		else if(Application.loadedLevelName == "Loopscene1")
		{
			Time.timeScale = 1f;
			Tintdelay = 0f;
		}  
		
		iTween.FadeTo (Tint, iTween.Hash("alpha",0,"time",0.5,"delay",0,"ignoretimescale",true));
		// The collapse starts 0.2 s into the 0.5 s fade-out, or at once in Loopscene1 where
		// Tintdelay is 0.
		iTween.ScaleTo (Tint,iTween.Hash("x",0,"y",0,"z",0,"time",0,"delay",Tintdelay,"ignoretimescale",true));
		
		
		Quit_Page.SetActive (false);
	
	}
}
