using UnityEngine;

/// <summary>
/// Player camera. It rides in the player prefab and leaves its hierarchy at start. In view 1 it
/// eases toward wing.obj._camobj, or the stunt camera point during a stunt, and looks at
/// _lookobj; in view 2 it eases to the first-person view's point and rides it.
/// </summary>
public class Camfollow : MonoBehaviour {

	public bool Isintro = true;
	public bool Isfollow = true;
	public int Camviewvalue = 1;
	public GameObject Playercamobj;
	public float Offsetvalue;
	public float Followspeed = 10f;
	public ParticleSystem _Aireffect;

	void Start () {
		transform.parent = null;
	}

	void LateUpdate () {
		if (!wing.obj) {
			return;
		}
		if (Camviewvalue != 1) {
			transform.localPosition = Vector3.Lerp (transform.localPosition, Vector3.zero, Followspeed * Time.deltaTime);
			return;
		}
		// During the intro the camera keeps its place and only turns to the player.
		if (!Isintro && Isfollow) {
			Vector3 target = wing.obj._camobj.transform.position;
			if (wing.obj.Isstuntnow) {
				target = wing.obj._Stuntcampos + wing.obj.transform.right * Offsetvalue;
			}
			target.y -= wing._camdownvalue;
			transform.position = Vector3.Lerp (transform.position, target, Followspeed * Time.deltaTime);
		}
		transform.LookAt (wing.obj._lookobj.transform);
	}

	public void Showaireffect (bool status, float rate) {
		_Aireffect.gameObject.SetActive (status);
		_Aireffect.emissionRate = rate;
	}
}
