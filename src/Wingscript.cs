/*
 * Turns the virtual joystick into plane-like motion every frame. The wing and tail angles follow
 * the two axes, the body moves forward at a fixed speed, and the vertical axis adds a side force.
 */
using UnityEngine;

public class Wingscript : MonoBehaviour {
	public GameObject Tailobj,Wingobj;
	public Virtualjoystick _virtualjoystick;
	public Rigidbody _thisobj;
	float _Verticalvalue,_Horizontalvalue;
	Vector3 Rot1,Rot2;
	void Start () {
	
	}
	
	void Update () {
		// The horizontal axis rolls the wing and the vertical axis pitches the tail.
		_Horizontalvalue = _virtualjoystick.Horizontal ();
		_Verticalvalue   = _virtualjoystick.Vertical  ();
		Rot1 = Wingobj.transform.eulerAngles;
		// The angle is assigned, not added, so an axis value of 0.5 gives exactly 5 degrees and a
		// released stick returns to 0.
		Rot1.z = _Horizontalvalue*10;
		Wingobj.transform.eulerAngles = Rot1;

		Rot2 = Tailobj.transform.eulerAngles;
		Rot2.x = _Verticalvalue*10;
		Tailobj.transform.eulerAngles = Rot2;
		// Each frame resets velocity to 100 units/s along forward, so the side force added next
		// cannot build up across frames.
		_thisobj.velocity = transform.forward * 100;
		_thisobj.AddForce (transform.right * _Verticalvalue*500* Time.deltaTime);
	}
}
