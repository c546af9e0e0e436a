using UnityEngine;

/// <summary>
/// Main menu: a released click on a named button loads its scene or quits.
/// </summary>
public class sMainMenu : MonoBehaviour
{
    public float rayDistance = 100;	// this is the finger index caught by the camera

    // Use this for initialization
    void Start () {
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
				// if play button clicked load level scLevel
				if (rayHit.transform.name == "pPlay")
					Application.LoadLevel("scLevel");
				// if scores button clicked.
				else if (rayHit.transform.name == "pScores")
					Application.LoadLevel("scScores");
				else if (rayHit.transform.name == "pUnlock")
					Application.LoadLevel("scUnlock");
					// if exit button clicked close the app.
				else if (rayHit.transform.name == "pExit")
					Application.Quit();
			}
		}
	}
}
