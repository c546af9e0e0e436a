using UnityEngine;

/// <summary>
/// Moves a pair of tubes (even-numbered line and its odd twin) down and recycles them with a random
/// gap offset.
/// </summary>
public class sLine : MonoBehaviour
{
    public float moveY;
    public bool once = false;	//stop the over thrower.
    public bool frame = true;	//controling the frame refreshing.
    public AudioClip impact;	// variable for the collide sound.
    public bool finished;	// is true when game is over.
    public int lineNum = -1;	//the number of that line.
    public bool firstTime = true;	// used to not display the first two tubes.
    public GameObject theTwin;

    // Use this for initialization
    void Start ()
    {
		//get the theme.
		renderer.material.mainTexture = Resources.Load("l" + PlayerPrefs.GetInt("ENV")) as Texture;
		if (transform.name != "pLine")
			lineNum = int.Parse(gameObject.transform.name.Replace("pLine",""));
        moveY = transform.position.y;
		// Only even lines drive movement; odd lines are moved as the twin.
		if (lineNum == 0 || lineNum == 2 || lineNum == 4 || lineNum == 6)
			theTwin = GameObject.Find("pLine" + (lineNum + 1));
    }
			
	// Update is called once per frame
	void Update ()
	{
		// if the tube is not the ponce shape just move the tube and do nothins else.
		if (lineNum == 0 || lineNum == 2 || lineNum == 4 || lineNum == 6)
			lineMove ();
	}

	//Main methode
	public virtual void lineMove ()
	{
		sLevel m = GameObject.Find("cMainCamera").gameObject.GetComponent(typeof(sLevel)) as sLevel;
		if (frame)
		{	
			frame = false;
			//move the y position of this object with "speed" amount.
			if (!m.pause)
			{
            	// Moves only while the level is not paused; the twin copies the same y.
            	moveY -= m.speed;
				Vector3 debug = transform.position;
            	debug.y = moveY;
            	transform.position = debug;
				//now copy the edits for the "theTwin" object.
				float val = transform.position.y;
				debug = theTwin.transform.position;
				debug.y = val;
				theTwin.transform.position = debug;
			}
			//check if the line hit the ponce and reached or passed zero then play the sound.
			if (transform.position.y <= 0 && transform.position.y >= -27 && !firstTime)
			{
				if (!once )
				{
					once = true;
					// play the sound here
					if (lineNum == 0 || lineNum == 2 || lineNum == 4 || lineNum == 6)
						audio.PlayOneShot(impact, 1.0f);
					//now increase the score of the player.
					m.points = m.points + 2;
				}
			}
			//if the object has reached the end of the screen move it to the other end.
			else if (transform.position.y < -27 && !firstTime)
			{
				//get the new position of the ponce
				var sPosition = m.currentPosition;
				//the position is now before the ponce's position... allow to play a sound again
				once = false;
				//move only the edge tubes.
				if (lineNum == 0 || lineNum == 2 || lineNum == 4 || lineNum == 6)
				{
					//set the new position to the tube 
					moveY = 25;
					//calculate which side the tube should go.
					var loc = 11 - sPosition;
					Vector3 debug = transform.position;
	            	debug.x = loc;
	            	transform.position = debug;
					//now set the coresponting twin.
					loc = -11 - sPosition;
					debug = theTwin.transform.position;
	            	debug.x = loc;
	            	theTwin.transform.position = debug;
				}
			}
			// for the ponce shaped tube take it one step further in time.
			// untill it is out of screen in this case it is -60px
			else if (transform.position.y < -60 && firstTime)
			{
				//take it down to the queue.
				firstTime = false;
				//but make sure the knockoff is allowed again.
				once = false;
				//move only the edge tubes.
				if (lineNum == 0 || lineNum == 2 || lineNum == 4 || lineNum == 6)
				{
					//set the new position to the tube
					moveY = 25;
					//calculate which side the tube should go.
					var loc = 11 - m.currentPosition;
					Vector3 debug = transform.position;
	            	debug.x = loc;
	            	transform.position = debug;
					//now set the coresponting twin.
					loc = -11 - m.currentPosition;
					debug = GameObject.Find("pLine" + (lineNum + 1)).transform.position;
	            	debug.x = loc;
	            	GameObject.Find("pLine" + (lineNum + 1)).transform.position = debug;
				}
			}
			
			frame = true;
		}
	}

}
