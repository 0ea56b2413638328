/*
 * Controls the player's flight, glide and crash. Start sets up a kinematic, rotation-frozen
 * Rigidbody, links to the UIcontrol singleton and hides the wings. Makeidlenow starts flight, and
 * 1.5 s later Makecamstable hands control to the player. Each physics step then runs Move, which
 * turns stick input into rotation and a velocity along _Directionobj and updates the booster and
 * stunt meters. It also runs Checkanimations, which sets one animator state and the wing scales
 * from the stronger stick axis. Flycount 1 means winged flight and 0 means parachute. Crashnow
 * switches to ragdoll and stops everything until Savepointreset restores the saved pose.
 */
using UnityEngine;
using UnityEngine.UI;

public class wing : MonoBehaviour {
	public Animator _charanim;
	public float Assignspeed;
	public float Speed = 10000f;
	public float Boostervalue = 1f;
	public int Flycount = 1;
	public Rigidbody thisobj;
	public GameObject Camobj,Campos,Lookpos,Lookpos1,Lookpos2;
	public GameObject Camposground,Lookposground;
	public GameObject _Playeranim;
	public GameObject Checkjumprayobj,Headpospobj;
	float _Vertical,_Horizontal;
	Vector3 Addrot,Addrot1;
	Vector3 moveDirection;
	public UIcontrol _UIcontrolobj;
	public Virtualjoystick _virtualjoystick;
	public bool Isjoystickcontrol=true;
	/// <summary>
	/// Static and shared by all instances. Checkanimations sets it to 2.5 or 2.51 depending on the
	/// lean.
	/// </summary>
	public static float _camdownvalue=1.5f;
	RaycastHit hit;
	Ray ray;
	GameObject Hitpointobj;
	Vector3 _lookpos;
	public bool Isground;
	CharacterController _charcontroller;
	public GameObject Parentobj;
	float Initialroty;
	public bool Isstartnow;
	public bool Isturned,Isstop;
	public bool Isstuntnow,Isbooster;
	public GameObject _Directionobj;
	Vector3 _Direction;
	public GameObject[] _wingobjs;
	public GameObject _camobj,_lookobj,_lookobj1;
	public GameObject _camdownpos;
	public GameObject _camobjnormalobj;
	public GameObject _pelvisobj,_Fbsobj;
	public GameObject _Parachuteobj;
	public GameObject _parachutecampos;
	public GameObject _fpscamview,_body002;
	public GameObject[] Checkcrashobjs;
	public GameObject[] Stuntcamposobjs;
	public Rigidbody[] Ragdolls;
	public Camfollow _camfollow;
	public Vector3 _Stuntcampos;
	public float Boosterincrementvalue;
	public float Boostertime;
	public float Stunticontime;
	public float Stunticontimevalue = 3f;
	public float _Rotatevalue=2f;
	/// <summary>
	/// Start indexes this with UIcontrol.Playernumber-1, so Playernumber must be 1 to 6 whenever
	/// UIcontrol.obj exists.
	/// </summary>
	float[] _Rotationvalues = new float[]{2f,2.25f,2.5f,2.75f,3f,3.5f};

	void Awake() {

		// Set in Awake so other scripts can find this controller before their Start runs.
		obj = this;
	}

	void Start () {
		Isjoystickcontrol = true;
		Hitpointobj = new GameObject ();
		// The body stays kinematic with frozen rotation until Makeidlenow, so physics cannot move
		// or spin it while the intro plays.
		gameObject.AddComponent<Rigidbody> ();
		thisobj = GetComponent<Rigidbody> ();
		thisobj.interpolation = RigidbodyInterpolation.Interpolate;
		thisobj.constraints = RigidbodyConstraints.FreezeRotation;
		thisobj.isKinematic = true;
		// This base yaw centres the turn limits in Move: ±80 degrees in wing flight and ±15 under
		// the parachute.
		Initialroty = transform.eulerAngles.y;
		// The normal camera target is kept so Disableparachute can switch back after
		// Enableparachutenow replaced it.
		_camobjnormalobj = _camobj;

		// Ragdoll parts start with no gravity and disabled colliders, and stay that way until
		// Crashnow.
		Ragdollstatus (false);
		if (UIcontrol.obj) {
			_UIcontrolobj = UIcontrol.obj;
			_UIcontrolobj._wingobj = this;
			_virtualjoystick 		= _UIcontrolobj._virtualjoystickobj;
			_UIcontrolobj.Disablecontrols ();
			_Rotatevalue = _Rotationvalues[UIcontrol.Playernumber-1];
		}
		// Parentobj is detached and instead copies this transform at the start of each Move step.
		Parentobj.transform.parent = null;
		Disablewings (false);

		if (Ingamesoundmanger.obj) {
			_Ingamsoundmanger = Ingamesoundmanger.obj;
		}
	}
	public GameObject Pathcreateparent;
	void Createpoints () {
		if (Pathcreateparent == null) {
			return;
		}
	}
	public void Makeidlenow () {
		Isstartnow = true;
		Isground = false;
		Flycount = 1;
		thisobj.isKinematic = false;
		if (_charanim.GetBool ("Jump")) {
			_charanim.SetBool ("Jump", false);
		}
		// After 1.5 s, Makecamstable ends the camera intro, turns off interpolation and enables
		// the controls.
		Invoke ("Makecamstable", 1.5f);
		Disablewings (true);
	}
	bool Iscontinuenow;
	void Makecontinuenow () {
		// The guard sets Continue only once, until Resetall clears Iscontinuenow.
		if (Iscontinuenow == false) {
			Iscontinuenow = true;
			if (!_charanim.GetBool ("Continue")) {
				_charanim.SetBool ("Continue", true);
			}
		}
	}
	void Makecamstable () {
		_camfollow.Isintro = false;
		thisobj.interpolation = RigidbodyInterpolation.None;
		_UIcontrolobj.Enablecontrols ();
		_camfollow.Showaireffect (true, 15f);
	}
	void FixedUpdate () {
		// Nothing moves before Makeidlenow sets Isstartnow. While Isstop (crash) or Isstuntnow is
		// set, Move and Checkanimations are skipped entirely.
		if (!Isstartnow) {
			return;
		}
		if (Isstop || Isstuntnow) {
			return;
		}
		Move ();
		Checkanimations ();
		if (Input.GetKeyDown (KeyCode.B)) {
			Enableboosternow ();
		}
	}

	void Enablerigidbody () {
		if (thisobj) {
			thisobj.isKinematic = false;
		}
		// Jump schedules this for 1.75 s, which is its 1 s rise plus the 0.75 s forward move that
		// starts after a 1 s delay.
		Isjoystickcontrol = true;
	}

	public void Reserplayer() {
		Isturned = false;

	}

	public void Groundposition () {
		Flycount = 1;
		iTween.MoveTo (_Playeranim.gameObject, iTween.Hash ("x", 0, "y", -1, "z", 0, "time", 1, "islocal", true));
		iTween.RotateTo (_Playeranim.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 1, "islocal", true));
		thisobj.constraints = RigidbodyConstraints.FreezeRotation;
	}

	public void Flyposition () {
	}

	public void Stuntnow () {
		thisobj.interpolation = RigidbodyInterpolation.Interpolate;
		Isstuntnow = true;
		Resetall ();
		// The int overloads of Random.Range exclude the maximum, so this picks Stunt1 to Stunt4
		// and an offset from -5 to 14. Stuntcamposobjs must not be empty.
		_charanim.SetTrigger ("Stunt" + Random.Range (1, 5));
		_camfollow.Offsetvalue = Random.Range (-5, 15);
		_Stuntcampos = Stuntcamposobjs [Random.Range (0,Stuntcamposobjs.Length)].transform.position;
		_Ingamsoundmanger.Playerstuntsound ();
	}
	public void Finishedstunt () {
		Debug.Log ("Existst in finished stunt");
		Isstuntnow 					= false;
		// After a stunt, wing-flight speed starts again at 3000 and climbs by 50 each step toward
		// Speed.
		Assignspeed = 3000;
		thisobj.interpolation = RigidbodyInterpolation.None;
	}

	void maketestfalse () {
		teststop = false;
	}
	public Ingamesoundmanger _Ingamsoundmanger;

	public void Jump (float Scaleyvalue) {
		Vector3 initpos = transform.position;
		Vector3 target = initpos + transform.forward * 2;
		iTween.MoveTo (thisobj.gameObject, iTween.Hash ("y", initpos.y + Scaleyvalue, "time", 1, "easetype", "Linear"));
		iTween.MoveTo (thisobj.gameObject, iTween.Hash ("x", target.x, "z", target.z , "time", 0.75, "delay", 1));
		// Cancelling first means repeated jumps leave only one pending re-enable. Until it fires,
		// Move keeps the last stick values because joystick reading is off.
		CancelInvoke ("Enablerigidbody");
		Invoke ("Enablerigidbody", 1.75f);
		Isjoystickcontrol = false;
	}
	int Flyraycount;

	void Applyforce (float dir) {
		// Force is applied only below 10 units/s, with no drag. Above that, drag 1 slows the body
		// instead. A dir of -1 pushes backward.
		if (thisobj.velocity.magnitude < 10) {
			thisobj.AddForce(transform.forward * 1000f * dir * Time.deltaTime);
			thisobj.drag = 0;
		} else {
			thisobj.drag = 1f;
		}
	}

	void Checkgroundhit () {
		// The ray runs 5 units down from Checkjumprayobj. Only objects named Ground or Ramp count
		// as ground, and a hit on anything else changes no state.
		if (Physics.Raycast (Checkjumprayobj.transform.position, -Checkjumprayobj.transform.up,out hit,5)) {
			print ("Hit " + hit.transform.name);
			if (hit.transform.name == "Ground" || hit.transform.name == "Ramp") {
				Flyraycount = 0;
				if (!Isground) {
					Isground = true;
					Groundposition ();
				}
			}
		} else {
			Flyraycount += 1;
			if (Isground) {
				// Isground is cleared only after three misses in a row, so a single lost ray does
				// not flip the state.
				if (Flyraycount > 2) {
					Isground = false;
					Flyposition ();
				}
			}
		}
	}
	void Checkanimations () {
		// Leans are animated only in wing flight.
		if (Flycount != 1) {
			return;
		}
		// The stronger joystick axis decides the lean. The dead zone (0.15) applies to input
		// already scaled by deltaTime*25, so at 0.02 s a full deflection reads 0.5.
		if (Mathf.Abs (_Horizontal) > Mathf.Abs (_Vertical)) {
			// Each lean acts only when its bool is not already set, so Resetall, the wing scale
			// and the sound fire once per change, not every step.
			if (_Horizontal < -Deadzone) {
				if (!_charanim.GetBool ("Leftlean")) {
					Resetall ();
					if (!Iscontinuenow) {
						_charanim.SetBool ("Leftlean", true);
					}
					Scalewings (0, 0.7f);
					if(!Isbooster)
						_Ingamsoundmanger.Playersound (1);
				}
			}
			if (_Horizontal > Deadzone) {
				if (!_charanim.GetBool ("Rightlean")) {
					Resetall ();
					if (!Iscontinuenow) {
						_charanim.SetBool ("Rightlean", true);
					}
					Scalewings (1, 0.7f);
					if(!Isbooster)
						_Ingamsoundmanger.Playersound (1);
				}
			}
		} 
		// Equal magnitudes, including both zero, match neither branch. The both-zero case is
		// handled by the idle block below.
		if (Mathf.Abs (_Horizontal) < Mathf.Abs (_Vertical)) {
			if (_Vertical < -Deadzone) {
				if (!_charanim.GetBool ("Uplean")) {
					Resetall ();
					_charanim.SetBool ("Uplean", true);
					_camdownvalue = 2.5f;
					if(!Isbooster)
						_Ingamsoundmanger.Playersound (0);
				}
			}
			if (_Vertical > Deadzone) {
				if (!_charanim.GetBool ("Downlean")) {
					Resetall ();
					_charanim.SetBool ("Downlean", true);
					_camdownvalue = 2.51f;
					Scalewings (2, 0.65f);
					if(!Isbooster)
						_Ingamsoundmanger.Playersound (1);
				}
			}
		}
		// This needs exactly zero on both axes. Small values inside the dead zone keep whatever
		// lean is already set.
		if (_Vertical == 0 && _Horizontal == 0 && !Isbooster) {
			if (!_charanim.GetBool ("Fly")) {
				Resetall ();
				_charanim.SetBool ("Fly", true);
				Scalewings (2, 1);
				_camfollow.Showaireffect (true, 15f);
				if(!Isbooster)
					_Ingamsoundmanger.Playersound (0);
			}
			_camdownvalue = 2.5f;
		}
		// The dive pitch moves 0.5 degrees per step: up to 90 while Downlean is set, and back down
		// to 25 otherwise. At 0.02 s per step, going from 25 to 90 takes 130 steps, or 2.6 s. The
		// starting value of 15 stays put until the first dive.
		if (_charanim.GetBool ("Downlean")) {
			if (Directionangle < 90)
				Directionangle+=0.5f;
			Setdirectionobj (Directionangle);
			Downleanangle = Directionangle;
		} else {
			if (Directionangle > 25)
				Directionangle-=0.5f;
			Setdirectionobj (Directionangle);
		}
	}

	/// <summary>
	/// Only the x angle is replaced. Move flies along this object's forward, so this pitch sets the
	/// climb or dive.
	/// </summary>
	void Setdirectionobj (float value) {
		Vector3 _rot = _Directionobj.transform.eulerAngles;
		_rot.x = value;
		_Directionobj.transform.eulerAngles = _rot;
	}

	/// <summary>
	/// Every state bool is cleared, so the caller's following SetBool leaves a single active state.
	/// </summary>
	void Resetall () {
		_charanim.SetBool ("Fly", false);
		_charanim.SetBool ("Downlean", false);
		_charanim.SetBool ("Uplean", false);
		_charanim.SetBool ("Rightlean", false);
		_charanim.SetBool ("Leftlean", false);
		_charanim.SetBool ("Boostnow", false);
		_charanim.SetBool ("Continue", false);
		Iscontinuenow = false;
	}
	float Deadzone = 0.15f;
	Vector3 Movedir = Vector3.zero;
	float Directionangle = 15;
	float Downleanangle = 25;
	void Move () {
		Parentobj.transform.position = transform.position;
		Parentobj.transform.rotation = transform.rotation;
		if (Isjoystickcontrol) {
			// The scaling makes input depend on frame time. At 0.02 s, full deflection gives 0.5,
			// and it is added into Addrot every step, so Addrot is an accumulated target angle.
			_Horizontal = _virtualjoystick.Horizontal () * Time.deltaTime * 25;
			_Vertical   = _virtualjoystick.Vertical () * Time.deltaTime * 25;
		}
		Addrot.x += _Vertical;
		Addrot.y += _Horizontal;

		// While boosting, the multiplier rises 0.5 per second to 1.5 and the meter drains 0.2 per
		// step. Otherwise the multiplier falls back to 1 and the meter refills 0.025 per step. At
		// 0.02 s, a full refill from 0 to 100 takes 4000 steps, or 80 s.
		if (Isbooster) {
			Boostervalue += 0.5f * Time.deltaTime;
			Boostervalue = Mathf.Clamp (Boostervalue, 1, 1.5f);
			Boosterincrementvalue -= 0.2f;
			Boosterincrementvalue = Mathf.Clamp (Boosterincrementvalue, 0, 100);
			_UIcontrolobj.Boosterfillimg.fillAmount = Boosterincrementvalue / 100;
		} else {
			if (Boostervalue > 1)
				Boostervalue -= 1f * Time.deltaTime;
			Boostervalue = Mathf.Clamp (Boostervalue, 1, 1.5f);
			Boosterincrementvalue += 0.025f;
			Boosterincrementvalue = Mathf.Clamp (Boosterincrementvalue, 0, 100);
			_UIcontrolobj.Boosterfillimg.fillAmount = Boosterincrementvalue / 100;
		}

		if (_UIcontrolobj.Stuntfillset.activeSelf) {
			// The stunt icon empties over Stunticontimevalue seconds (3 by default) and is then
			// hidden.
			if (Stunticontime < Stunticontimevalue) {
				Stunticontime += Time.deltaTime;
				_UIcontrolobj.Stuntfillimg.fillAmount = 1 - (Stunticontime / Stunticontimevalue);
			} else {
				_UIcontrolobj.Stuntfillset.SetActive (false);
			}
		}

		if (!Isground && !teststop) {
			
			// Under the parachute, speed is 800 × Boostervalue × deltaTime, which is 16 units/s at
			// 0.02 s, or 24 with full boost. Pitch is limited to -25..30 and yaw to ±15, and the
			// turn eases slowly at 0.5 × deltaTime.
			if (Flycount == 0) {
				_Direction = _Directionobj.transform.forward;
				if (Assignspeed < Speed) {
					Assignspeed += 5f;
				}
				thisobj.velocity = _Direction * 800f * Boostervalue * Time.deltaTime;
				Addrot.x 			   = Mathf.Clamp (Addrot.x, -25, 30);
				Addrot.y 			   = Mathf.Clamp (Addrot.y, Initialroty-15, Initialroty+15);
				transform.rotation =  Quaternion.Lerp (transform.rotation, Quaternion.Euler (Addrot.x, Addrot.y, 0), 0.5f * Time.deltaTime);
			} else if (Flycount == 1) {
				_Direction = _Directionobj.transform.forward;
				if (Assignspeed < Speed) {
					Assignspeed += 50f;
				}
				// In wing flight, Assignspeed 10000 at 0.02 s gives 200 units/s. Pitch is forced
				// to 0 and yaw limited to ±80, so any climb comes from _Directionobj. The clamps
				// act on the stored Addrot, so extra input does not wind up beyond the limits.
				thisobj.velocity = _Direction * Assignspeed  * Boostervalue *  Time.deltaTime;
				Addrot.x 			   = Mathf.Clamp (Addrot.x, 0, 0);
				Addrot.y 			   = Mathf.Clamp (Addrot.y, Initialroty-80, Initialroty+80);
				transform.rotation =  Quaternion.Lerp (transform.rotation, Quaternion.Euler (Addrot.x, Addrot.y, 0),2f * Time.deltaTime);
			}
		} else {
			// On the ground, turning happens only while the stick pushes forward or back. Vertical
			// values between -0.1 and 0 do nothing.
			if (_Vertical > 0f) {
				transform.Rotate(new Vector3(0, (_Horizontal) * 200 * Time.deltaTime, 0));
				Applyforce (1);
			} else if 	(_Vertical < -0.1f) {
				Applyforce (-1);
				transform.Rotate(new Vector3(0, (_Horizontal) * 200 * Time.deltaTime, 0));
			}
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			// Space toggles between winged flight and the parachute.
			if (Flycount == 0) {
				Flycount = 1;
				Disableparachute ();
			} else {
				Flycount = 0;
				Enableparachutenow ();
			}
		}
	}
	public void Enableboosternow () {
		// The request is ignored while a boost or stunt is already running.
		if (Isbooster || Isstuntnow) {
			return;
		}
		Isbooster = true;
		Boostertime = _UIcontrolobj.Boosterfillimg.fillAmount;
		CancelInvoke ("Makeboosterfalse");
		Invoke ("Makeboosterfalse", (Boostertime*10) + 1f);
		Resetall ();
		_charanim.SetBool ("Boostnow", true);
		Boosterincrementvalue -= (Boostertime * 10);
		_camfollow.Showaireffect (true, 50f);
		_Ingamsoundmanger.Playersound (1);
	}

	void Makeboosterfalse () {
		Isbooster = false;
		_charanim.SetBool ("Boostnow", false);
		_camfollow.Showaireffect (true, 15f);
	}

	void Disablewings (bool status) {
		for (int a = 0; a < _wingobjs.Length; a++) {
			// False hides every wing object. True shows only the pair for Playernumber 1 to 5, at
			// indexes 2n-2 and 2n-1, so player 5 needs at least 10 entries. Any other number shows
			// none.
			if (status == false) {
				_wingobjs [a].SetActive (status);
			} else {
				switch (UIcontrol.Playernumber) {
				case 1:
					_wingobjs [0].SetActive (status);
					_wingobjs [1].SetActive (status);
					break;
				case 2:
					_wingobjs [2].SetActive (status);
					_wingobjs [3].SetActive (status);
					break;
				case 3:
					_wingobjs [4].SetActive (status);
					_wingobjs [5].SetActive (status);
					break;
				case 4:
					_wingobjs [6].SetActive (status);
					_wingobjs [7].SetActive (status);
					break;
				case 5:
					_wingobjs [8].SetActive (status);
					_wingobjs [9].SetActive (status);
					break;
				}
			}
		}
	}

	public void Enableparachutenow () {
		Resetall ();
		_charanim.SetTrigger ("Parachute");
		// The parachute first pops to a tall, narrow shape over 0.15 s, then settles to full size
		// after a 0.15 s delay.
		iTween.ScaleTo (_Parachuteobj.gameObject, iTween.Hash ("x", 0.2, "y", 0.8, "z", 0.2, "time", 0.15, "easetype", "easeoutback","Islocal", true));
		iTween.ScaleTo (_Parachuteobj.gameObject, iTween.Hash ("x", 1, "y", 1, "z", 1, "time", 0.15, "delay", 0.15, "easetype", "easeoutback","Islocal", true));
		_camobj = _parachutecampos;
		Disablewings (false);
		Flycount = 0;
	}
	public void Disableparachute () {
		iTween.ScaleTo (_Parachuteobj.gameObject, iTween.Hash ("x", 0, "y", 0, "z", 0, "time", 0.1, "easetype", "easeoutback","Islocal", true));
		_camobj = _camobjnormalobj;
		Disablewings (true);
	}

	public void Crashnow () {
		// Isstop makes the crash run once until Startnow clears it. With the animator disabled and
		// ragdoll gravity on, the body goes limp.
		if (Isstop) {
			return;
		}
		Isstop = true;
		Ragdollstatus (true);
		_charanim.enabled = false;
		Disablecrashobjs ();
		Vector3 localpos = _camfollow.Playercamobj.transform.localPosition;
		// In camera view 1, the camera is pulled back to z -5 with the normal near plane. Other
		// views use a very small near plane.
		if (_camfollow.Camviewvalue == 1) {
			localpos.z = -5;
			_camfollow.GetComponent<Camera> ().nearClipPlane = 0.3f;
		} else {
			_camfollow.GetComponent<Camera> ().nearClipPlane = 0.01f;
		}
		_camfollow.Playercamobj.transform.localPosition = localpos;
		Disablewings (false);
		_UIcontrolobj.Disablecontrols ();
		_camfollow.Showaireffect (false, 15f);
		_Ingamsoundmanger.Playerhitsound ();
	}

	public void Disablecrashobjs () {
		for (int a = 0; a < Checkcrashobjs.Length; a++) {
			Checkcrashobjs [a].SetActive (false);
		}
	}
	public void Enablecrashobjs () {
		for (int a = 0; a < Checkcrashobjs.Length; a++) {
			Checkcrashobjs [a].SetActive (true);
		}
	}
	void Ragdollstatus (bool status) {
		for (int a = 0; a < Ragdolls.Length; a++) {
			if (Ragdolls [a]) {
				Ragdolls [a].useGravity = status;
				if (Ragdolls [a].GetComponent<Collider> ()) {
					Ragdolls [a].GetComponent<Collider> ().enabled = status;
				}
			}
		}
	}
	public void Savepointreset () {
		// A zero Savepos means nothing has been saved, and the reset is skipped.
		if (UIcontrol.Savepos != Vector3.zero) {
			transform.position = UIcontrol.Savepos;
			transform.eulerAngles = UIcontrol.Saverot;
			_camfollow.transform.position = UIcontrol.Savecampos;
			_camfollow.transform.eulerAngles = UIcontrol.Savecamrot;
			// Isstop stays true for 0.5 s until Startnow runs, so FixedUpdate does not move the
			// player while the pose and camera are restored. Makeidlenow also queues a second
			// Makecamstable 1.5 s later.
			CancelInvoke ("Startnow");
			Invoke ("Startnow", 0.5f);
			_charanim.enabled = true;
			Ragdollstatus (false);
			Enablecrashobjs ();
			Makeidlenow ();
			Makecamstable ();
			Parentobj.transform.eulerAngles = Vector3.zero;
			_Directionobj.transform.eulerAngles = new Vector3 (30, 0, 0);
			Disablewings (true);
			_camfollow.Isfollow 										 = false;
			_camfollow.GetComponent<Camera> ().nearClipPlane 			 = 0.3f;
			_camfollow.Camviewvalue = 1;
			_camfollow.Playercamobj.transform.localPosition 			 = new Vector3 (0f, 3, 0);
			_camfollow.transform.parent 								 = null;
			_UIcontrolobj.Goggleset.SetActive (false);
		}
	}
	void Startnow () {
		_camfollow.Isfollow = true;
		Isstop = false;
	}

	void Scalewings (int wingnumber, float scalevalue) {
		// Index 0 is the left wing, 1 the right, and 2 means both, of the pair that Disablewings
		// shows for the current Playernumber.
		int first = 2 * (UIcontrol.Playernumber - 1);
		if (_wingobjs.Length > 0) {
			switch (wingnumber) {
			case 0:
				_wingobjs [first].transform.localScale = new Vector3 (1, scalevalue, scalevalue);
				break;
			case 1:
				_wingobjs [first + 1].transform.localScale = new Vector3 (1, scalevalue, scalevalue);
				break;
			case 2:
				_wingobjs [first].transform.localScale = new Vector3 (1, scalevalue, scalevalue);
				_wingobjs [first + 1].transform.localScale = new Vector3 (1, scalevalue, scalevalue);
				break;
			}
		}
	}

	/// <summary>
	/// Awake assigns this so other scripts can reach the controller.
	/// </summary>
	public static wing obj;
	public GameObject Cubeobj;
	/// <summary>
	/// While true, Move skips all air movement. maketestfalse clears it.
	/// </summary>
	bool teststop;
}
