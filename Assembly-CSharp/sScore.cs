using UnityEngine;

/// <summary>
/// Scores screen: shows the last and best saved score and returns to the menu on Back.
/// </summary>
public class sScore : MonoBehaviour
{
	public float rayDistance = 100;
	public string labelTextLast = "LAST SCORE: ";
	public string labelTextBest = "BEST SCORE: ";
	public GUIStyle labelStyle;

	// Use this for initialization
	void Start ()
	{
		// Unset scores read as 0.
		labelTextLast += PlayerPrefs.GetInt("lastScore");
		labelTextBest += PlayerPrefs.GetInt("bestScore");;
	}
	
	// Update is called once per frame
	void Update () {
		//when the mouse button is released this function calls.
		if (Input.GetMouseButtonUp(0))
		{
			//define the rayHit variale.
			RaycastHit rayHit = default(RaycastHit);
			//define the mousePosition
			var mousePosition = Input.mousePosition;
			//set the ray information
			Ray ray = Camera.main.ScreenPointToRay(mousePosition);
			//set the ray collider (rayhit, camera, distance)
			if (Physics.Raycast(ray, out rayHit, rayDistance))
			{
				// if back clicked load main menu.
				if (rayHit.transform.name == "pBack")
					Application.LoadLevel("scMainMenu");
			}
		}
	}

	public virtual void OnGUI ()
	{
		//set the font size
		labelStyle.fontSize = Screen.width/22;
		//postion the text in the screen
      	Vector3 center = Camera.main.WorldToScreenPoint(GameObject.Find("pCenter").transform.position);
      	// Labels start 0.4 of the screen width left of "pCenter" on screen.
      	float xl = center.x - Screen.width/2.5f;
      	float yl1 = center.y;
      	float yl2 = center.y + Screen.height/9;
		// draw the label
		GUI.Label(new Rect(xl, yl1, 600, 150), labelTextLast, labelStyle);
      	GUI.Label(new Rect(xl, yl2, 600, 150), labelTextBest, labelStyle);
	}
}
