using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// HUD joystick on its Image. The touch's offset from the centre over Radius gives the axes,
/// clamped to length 1, and both read 0 once released.
/// </summary>
public class Virtualjoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler {

	public float Radius = 100f;
	Vector2 _Inputvector;

	public void OnPointerDown (PointerEventData ped) {
		OnDrag (ped);
		// The first touch after level 1's joystick hint moves the tutorial on to its next step.
		if (Helpscript.obj) {
			if (Helpscript.obj.Helpcount == 0) {
				if (Helpscript.obj.Levelnumber == 1) {
					Helpscript.obj.Helpcount = 1;
					Helpscript.obj.Showlevel1help (Helpscript.obj.Helpcount);
				}
			}
		}
	}

	public void OnDrag (PointerEventData ped) {
		_Inputvector = Vector2.ClampMagnitude ((ped.position - (Vector2)transform.position) / Radius, 1);
	}

	public void OnPointerUp (PointerEventData ped) {
		_Inputvector = Vector2.zero;
	}

	public float Horizontal () {
		return _Inputvector.x;
	}

	public float Vertical () {
		return _Inputvector.y;
	}
}
