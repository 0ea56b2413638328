/*
 * Handles clicks on menu objects. Unity calls OnMouseDown when this object's collider is clicked,
 * and the handler branches on the object's name to quit or close the quit dialog. All other listed
 * names do nothing.
 */
using UnityEngine;

public class onMousePress : MonoBehaviour {
	
	GameObject GameObj ;
	
	/// <summary>
	/// Static, so every instance shares it. QuitPage sets and clears it in the Upgradecar scene.
	/// </summary>
	public static bool OnmouseDown = false;
	
	void Start () {
		// Each instance's Start resets the shared flag to false.
		OnmouseDown = false;
	}

	void OnMouseDown()
	{
		GameObj = gameObject;
		OnMousePress();
	}
	
	
void OnMousePress()
	{
		
			// Names must match exactly. A name not listed here falls through with no action.
			switch(GameObj.name)
			{
			
			case "Exit_Yes":
				Debug.Log("Exit_Yes...");
				QuitPage.obj.QuitGame();
				break;
				
				
			case "Exit_No":
				Debug.Log("Exit_No...");
				QuitPage.obj.HideQuitPage();
				break;
				
			case"LB":
				break;

			case "Ach":
				break;
			
			case "g_signin":
				break;

			case"FShare":
				break;

			case"GotoUrl":
				break;


			}



	}
	
	
	void Update () {

		}
	
}
