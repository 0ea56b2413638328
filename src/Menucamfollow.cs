/*
 * Drives the menu scene's intro camera flight and the character's moves. Start turns this object's
 * children into a path, hides their renderers, and tweens the camera along it. The flight is
 * faster when returning from a completed level. The static Obj lets the pages move the character
 * between its resting spot and its upgrade spot.
 */
using UnityEngine;

public class Menucamfollow : MonoBehaviour {
	
	public GameObject Camobj;
	public GameObject Lookobj;
	public GameObject _playerpos;
	public GameObject _Upgradepos;
	public Vector3[] Path;
	public Animator _charanim;

	public static Menucamfollow Obj;

	void Awake()
	{
		Obj=this;
	}

	void Start () {
		// Child order defines path order, and the camera starts at the first child.
		Path=new Vector3[transform.childCount];
		int i=0;
		foreach(Transform item in transform)
		{
			Path[i]=item.transform.position;
			i++;
			if(item.GetComponent<Renderer>())
			{
				item.GetComponent<Renderer>().enabled=false;
			}
		}
		Camobj.transform.position=Path[0];
		if(!Menupage.Islevelcomplete)
		{
			// Three seconds on a fresh start, half a second when Islevelcomplete is set.
			iTween.MoveTo(Camobj,iTween.Hash("Path",Path,"time",3,"delay",0,"easetype","Linear"));
			iTween.MoveTo(_charanim.gameObject,iTween.Hash("position",_playerpos.transform.position,"time",3,"easetype","easeoutsine"));
		}
		else
		{
			iTween.MoveTo(Camobj,iTween.Hash("Path",Path,"time",0.5,"delay",0,"easetype","Linear"));
			iTween.MoveTo(_charanim.gameObject,iTween.Hash("position",_playerpos.transform.position,"time",1,"easetype","easeoutsine"));
		}
		Invoke("Flynow",0);
		// Stuntnow only reschedules itself every ten seconds.
		Invoke("Stuntnow",10);
	}
	
	void Stuntnow()
	{
		Invoke("Stuntnow",10);
	}

	void Flynow()
	{
		_charanim.SetTrigger("Flynow");
	}

	void LateUpdate () {
		Camobj.transform.LookAt(Lookobj.transform);
		// Skybox rotation grows with elapsed time, at twice Time.time.
		RenderSettings.skybox.SetFloat("_Rotation", (Time.time * 2));
	}

	public void Moveupgradepos()
	{
		iTween.MoveTo(_charanim.gameObject,iTween.Hash("position",_Upgradepos.transform.position,"time",1,"easetype","Linear"));
		iTween.RotateTo(_charanim.gameObject,iTween.Hash("rotation",_Upgradepos.transform.rotation,"time",1,"easetype","Linear"));
	}
	
	public void Movenormalpos()
	{
		iTween.MoveTo(_charanim.gameObject,iTween.Hash("position",_playerpos.transform.position,"time",1,"easetype","Linear"));
		iTween.RotateTo(_charanim.gameObject,iTween.Hash("rotation",_playerpos.transform.rotation,"time",1,"easetype","Linear"));
	}
}
