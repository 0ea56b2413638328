using UnityEngine;

/// <summary>
/// Tilts the wing and tail with the joystick and keeps the body moving forward at a fixed speed.
/// </summary>
public class Wingscript : MonoBehaviour {
	public GameObject Tailobj,Wingobj;
	public Virtualjoystick _virtualjoystick;
	public Rigidbody _thisobj;
	float _Verticalvalue,_Horizontalvalue;
	Vector3 Rot1,Rot2;
	void Start () {
	
	}
	
	void Update () {
		// The field names are swapped: _Verticalvalue holds the horizontal axis and rolls the
		// wing, while _Horizontalvalue holds the vertical axis and pitches the tail.
		_Verticalvalue   = _virtualjoystick.Horizontal ();
		_Horizontalvalue = _virtualjoystick.Vertical  ();
		Rot1 = Wingobj.transform.eulerAngles;
		Rot1.z = _Verticalvalue*10;
		Wingobj.transform.eulerAngles = Rot1;

		Rot2 = Tailobj.transform.eulerAngles;
		Rot2.x = _Horizontalvalue*10;
		Tailobj.transform.eulerAngles = Rot2;
		_thisobj.velocity = transform.forward * 100;
		_thisobj.AddForce (transform.right * _Horizontalvalue*500* Time.deltaTime);
	}
}
