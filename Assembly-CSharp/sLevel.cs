using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the level: touch input, pause overlay, score display, unlocks and saved scores.
/// </summary>
public class sLevel : MonoBehaviour
{
    /// <summary>
    /// Starts paused until the first touch; any frame with no touch while playing pauses again.
    /// </summary>
    public bool pause = true;	/* pause = true the game is paused (default value) !pause (false) game is active
								firstTime is set to false as soon age the user press the tab*/
    public float rayDistance = 100;	// index distance
    public float speed = 0.5f;	// velocity
    public bool firstTime = true; // first time to start game
    public bool isFinished = false;	// if true game over
    public bool currentPostionerBoolean = true; 
	/*controls the currentPositioner() function. 
	if true the function is active 
	if false the function is not active.*/
    public int points = 0;	// the scores
    /// <summary>
    /// Random offset in the range -6 to 6 read by sLine when it recycles a tube pair.
    /// </summary>
    public int currentPosition = 0;
    public float follow;
    public int counter = 0;
    public GameObject heroc;
    public string labelText = "Score: ";		// score text
    public string labelTextScore = "3";
    public string labelTextBest = "";
    public string labelTextNew = "";
    public GUIStyle labelStyle;
    public GUIStyle labelStyleScore;
    public GUIStyle labelStyleNew;

    // Use this for initialization
    void Start () {
		// The lines below show a look's image on its button only once its flag is 1, so locked
		// buttons keep their scene image.
		heroc = GameObject.Find("pHero");
		// update the new hero
		if ( PlayerPrefs.GetInt("H1") == 1)
			GameObject.Find("pRepeatH2").renderer.material.mainTexture = Resources.Load("h2") as Texture;
		if ( PlayerPrefs.GetInt("H2") == 1)
			GameObject.Find("pRepeatH3").renderer.material.mainTexture = Resources.Load("h3") as Texture;
		if ( PlayerPrefs.GetInt("H3") == 1)
			GameObject.Find("pRepeatH4").renderer.material.mainTexture = Resources.Load("h4") as Texture;
		if ( PlayerPrefs.GetInt("H4") == 1)
			GameObject.Find("pRepeatH5").renderer.material.mainTexture = Resources.Load("h5") as Texture;
    }
	
	// Update is called once per frame
	void Update () {
	
		//call game methode
		Game();
		// if the game is game over
		if (isFinished)
		{
			Vector3 debug = GameObject.Find("ZaPas").transform.position;
            // Moving "ZaPas" to y = 1 makes the game-over overlay visible; this runs every frame
            // while finished.
            debug.y = 1;
            GameObject.Find("ZaPas").transform.position = debug;
			// points grows by 2 per passed pair, so points/2 is the shown score; a score of 20 or
			// more unlocks H1.
			if ((points/2) > 19)
			{
				//unlock new hero
				PlayerPrefs.SetInt("H1",1);
			}
			if ((points/2) > 49)
			{
				//unlock new hero
				PlayerPrefs.SetInt("H2",1);
			}
			if ((points/2) > 99)
			{
				//unlock new hero
				PlayerPrefs.SetInt("H3",1);
			}
			if ((points/2) > 299)
			{
				//unlock new hero
				PlayerPrefs.SetInt("H4",1);
			}
			// Copies "Score: " text, which by now holds the final number from Game(), into the
			// game-over label.
			labelTextScore = labelText;
			//save last score
			PlayerPrefs.SetInt("lastScore",points/2);
			// Runs every frame after game over; after the first save the score is no longer
			// greater, so "new" stays set from that frame.
			if ( (points/2) > PlayerPrefs.GetInt("bestScore") )
			{
				/* if the new score greater than the best score save 
				the new score */
				PlayerPrefs.SetInt("bestScore",points/2);
				labelTextNew = "new";
			}
			labelTextBest = PlayerPrefs.GetInt("bestScore")+"";

		}
	}
	//main method.
	public virtual void Game ()
	{
		//update the scores.
		Vector3 debug = GameObject.Find("ZaPas").transform.position;
        // Stores the shown score in "ZaPas" x, e.g. points 14 gives x = 7.
        debug.x = points / 2;
        GameObject.Find("ZaPas").transform.position = debug;
		labelText = (points/2) + "";
		//check if any button is pressed.
		pressed();
		//update the postion of the currentPositioner();
		if (!pause && !firstTime)
			StartCoroutine(currentPositioner());
	}
		
	//check when the user pressed the game.
	public virtual void pressed()
	{
		// Only the first touch steers; lifting every finger pauses the game below.
		if (Input.touchCount > 0)
		{
			//define the rayHit variale.
			RaycastHit rayHit = default(RaycastHit);
			//define the mousePosition
			Vector2 touch = Input.GetTouch(0).position;
			//set the ray information
			Ray ray = Camera.main.ScreenPointToRay(touch);
			//set the ray collider
			if ((Physics.Raycast(ray, out rayHit, rayDistance) && !isFinished))
			{
				//if the game was paused after it has been started
				if (pause && !firstTime)
				{
					//resume only when the user touched close to the hero.
					var xh1 = ray.origin.x + 1.5f;
					// Resuming requires the touch x within 1.5 units of the hero on either side.
					var xh = GameObject.Find("pHero").transform.position.x;
					var xh2 = ray.origin.x - 1.5f;
					var xh3 = GameObject.Find("pHero").transform.position.x;
					if (xh1 > xh)
						if (xh2 < xh3)
					{
						//raise back cover behind the cut line
						// The lines below push the pause overlay pieces to z = 90, moving them
						// out of view.
						Vector3 debug = GameObject.Find("pBlackCover").transform.position;
                        debug.z = 90;
                        GameObject.Find("pBlackCover").transform.position = debug;
						//raise cut line
						debug = GameObject.Find("pCutLine").transform.position;
                        debug.z = 90;
                        GameObject.Find("pCutLine").transform.position = debug;
						//raise pause image
						debug = GameObject.Find("pPause").transform.position;
                        debug.z = 90;
                        GameObject.Find("pPause").transform.position = debug;
						//set on played mode
						pause = false;
					}
				}
				else
				{
					//set game mode to on playing set pause = false
					pause = false;
					//follow the hero
					//calculate the follow distance.
					var xv1 = GameObject.Find("pHero").transform.position.x;
					var xv2 = ray.origin.x;
					// Moves the hero most of the way toward the finger, e.g. hero 0 and touch 4
					// give about 2.1.
					follow = (xv1 + xv2) / 1.9f;
					//change the hero's positioner to follow the user finger
            		heroc.transform.position = new Vector3(follow, heroc.transform.position.y, heroc.transform.position.z);
				}
			}
			// The start overlay is hidden on the first touch even if the ray hits nothing.
			if (firstTime)
			{
				//raise back cover behind the cut line
				Vector3 debug = GameObject.Find("pBlackCover").transform.position;
                debug.z = 90;
                GameObject.Find("pBlackCover").transform.position = debug;
				//raise cut line
				debug = GameObject.Find("pCutLine").transform.position;
                debug.z = 90;
                GameObject.Find("pCutLine").transform.position = debug;
				//raise tab image
				debug = GameObject.Find("pTab").transform.position;
                debug.z = 90;
                GameObject.Find("pTab").transform.position = debug;
			}
			//after user press the game set firstTime to false
			firstTime = false;
		}
		else
		{
			// Pausing lowers the overlay pieces to z 0, 60 and -1 and centers the cut line on the
			// hero.
			if (pause == false)
			{
				//game mode set to pause mode.
				pause = true;
				//lower back cover behind the cut line
				Vector3 debug = GameObject.Find("pBlackCover").transform.position;
                debug.z = 0;
                GameObject.Find("pBlackCover").transform.position = debug;
				//lower cut line
				debug = GameObject.Find("pCutLine").transform.position;
                debug.z = 60;
                GameObject.Find("pCutLine").transform.position = debug;
				//lower pause image
				debug = GameObject.Find("pPause").transform.position;
                debug.z = -1;
                GameObject.Find("pPause").transform.position = debug;
				//make the cut line center the same as the x cooridente of the hero.
				var xh1 = GameObject.Find("pHero").transform.position.x;
				debug = GameObject.Find("pCutLine").transform.position;
                debug.x = xh1;
                GameObject.Find("pCutLine").transform.position = debug;
			}
		}
	}
	//currentPositioner to change the position of the hero basedon this function
	public IEnumerator currentPositioner ()
	{
		//if true then the function is active
		if (currentPostionerBoolean)
		{
			//set the currentPositioner boolean to false to make sure that the function is not runnning before finish.
			currentPostionerBoolean = false;
			//set the speed to the delay.
			yield return new WaitForSeconds(speed / 1.5f);
			//generate random number between -6 and 6
			currentPosition = Random.Range(-6, 7);
			//increase the counter to use it as reference straegy.
			counter++;
			//set the currentPositioner boolean to true to start run this function in the next frames.
			currentPostionerBoolean = true;
		}
	}
	//draw the scores.
	public virtual void OnGUI ()
	{
		//set the font size
		labelStyle.fontSize = Screen.width / 10;
		//set the color to white
		GUI.color = Color.white;
		//positions the text from the left top border of the screen. 
		GUI.Label (new Rect(Screen.width/40, Screen.height/40, 50, 50), labelText, labelStyle);
		// set the font styles.
		labelStyleScore.fontSize = Screen.width / 12;
		// Font sizes follow screen width so text scales across devices.
		labelStyleNew.fontSize = Screen.width / 25;
      	//set the color to white
		GUI.color = Color.white;
		//positions the text in the center of the game over image
		Vector3 center = Camera.main.WorldToScreenPoint(GameObject.Find("pGameOverPanel").transform.position);
      	float xl = center.x - Screen.width/4;
      	float yl1 = center.y;
      	float yl2 = center.y + Screen.height/9;
      	// Extra 7 pixels shift the "new" tag left to fit the game-over image.
      	float xln = center.x - Screen.width/3 - 7; // seven is a correction to fit the tet in the game over image
		// draw this lines to print the results.
		GUI.Label (new Rect(xl, yl1, 50, 50), labelTextScore, labelStyleScore);
		GUI.Label (new Rect(xl, yl2, 50, 50), labelTextBest, labelStyleScore);
		GUI.Label (new Rect(xln, yl2, 50, 50), labelTextNew, labelStyleNew);
	}
}
