using UnityEngine;

/// <summary>
/// Slides the game-over panel by fixed steps once the game ends, then handles its buttons.
/// </summary>
public class sMover : MonoBehaviour
{

    public float movex;	//control the x movment
    public float movey;	//control the y movement
    public float movez;	//control the z movement
    public float speedx;	//add the speed each time to x movment
    public float speedy;	//add the speed each time to y movment
    public float speedz;	//add the speed each time to z movment
    public float movexr;	//this is the x position where the form should go
    public float moveyr;	//this is the y position where the form should go
    public float movezr;	//this is the z position where the form should go
    public bool stop;		//stop the moving
    public float rayDistance = 100;	//defines the index finger distance
    public bool isSounded;	// to play the sound only one time.
    public AudioClip impact;	// to store the clip
	public bool onceFB = true;
	public string AppId = "YOUR_FACEBOOK_APP_ID";
	public string ShareUrl = "https://www.facebook.com/dialog/feed";
	public string Address = "http://twitter.com/intent/tweet";	//inline link

    // Use this for initialization
    void Start () {
    	//initinlize the x movment
    	movex = transform.position.x;
    	//initinlize the y movement
    	movey = transform.position.y;
    	//initinlize the z movment
    	movez = transform.position.z;
    }
	
	// Update is called once per frame
	void Update () {
		//if game over the start movin the panel 
		sLevel m = GameObject.Find("cMainCamera").gameObject.GetComponent(typeof(sLevel)) as sLevel;
		// Stops once all three coordinates have reached or passed their targets.
		if ( m.isFinished && !stop)
		{
			//play the sound one time here.
			if (isSounded)
			{
				audio.PlayOneShot(impact, 1.0f);
				isSounded = false;
			}
			//x movment
        	movex += speedx;
			Vector3 debug = transform.position;
            debug.x = movex;
            transform.position = debug;
			//y movement
        	movey += speedy;
			debug = transform.position;
            debug.y = movey;
            transform.position = debug;
			//z movement
        	movez += speedz;
			debug = transform.position;
            debug.z = movez;
            transform.position = debug;
			//if the postion we defined reached or passed stop the movment.
			if ((movey - moveyr) * speedy >= 0 && (movex - movexr) * speedx >= 0 && (movez - movezr) * speedz >= 0)
				stop = true;
		}
		//Handle the clication of the buttons
		if (stop)
		{
			if (Input.GetMouseButtonDown(0))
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
					//if repeat button clicked reload the level one (scLevel).
					if (rayHit.transform.name == "pRepeat")
						Application.LoadLevel("scLevel");
					//else if paperFan button clicked set the env to be the paper one.
					else if (rayHit.transform.name == "pRepeatH1")
					{
						PlayerPrefs.SetInt("ENV",1);
						Application.LoadLevel("scLevel");
					}
					//else if wood button clicked set the env to be the wood one.
					else if (rayHit.transform.name == "pRepeatH2" && PlayerPrefs.GetInt("H1") == 1)
					{
						PlayerPrefs.SetInt("ENV",2);
						Application.LoadLevel("scLevel");
					}
					//else if gular button clicked set the env to be the gular one.
					else if (rayHit.transform.name == "pRepeatH3" && PlayerPrefs.GetInt("H2") == 1)
					{
						PlayerPrefs.SetInt("ENV",3);
						Application.LoadLevel("scLevel");
					}
					//else if simaniya button clicked set the env to be the simaniya one.
					else if (rayHit.transform.name == "pRepeatH4" && PlayerPrefs.GetInt("H3") == 1)
					{
						PlayerPrefs.SetInt("ENV",4);
						Application.LoadLevel("scLevel");
					}
					//else if winery button clicked set the env to be the winery one.
					else if (rayHit.transform.name == "pRepeatH5" && PlayerPrefs.GetInt("H4") == 1)
					{
						PlayerPrefs.SetInt("ENV",5);
						Application.LoadLevel("scLevel");
					} 
					// if back load main menu.
					else if (rayHit.transform.name == "pBack")
					{
						// Back resets the theme to 1 before returning to the menu.
						PlayerPrefs.SetInt("ENV",1);
						Application.LoadLevel("scMainMenu");
					}
					// if the object name is facebook
					else if (rayHit.transform.name == "pFBShare" && transform.name == "pFBShare")
					{
						//then allow sharing from faceboo
						sLevel u = GameObject.Find("cMainCamera").gameObject.GetComponent(typeof(sLevel)) as sLevel;
						// onceFB limits each panel object to one share per game-over.
						if ( onceFB )
						{
							onceFB = false;
							Share ("https://game.example/page", 
							"http://images.example/score.png",
							"New Score in Wacky Way!!",
							"Yes! I got a new score in Wacky Way" ,
							"My new score is (" + (u.points/2) + "), can you beat this score?",
							"http://game.example/share.php");
						}
					}
					// if the object name is pTWShare.
					else if (rayHit.transform.name == "pTWShare" && transform.name == "pTWShare" && onceFB == true)
					{
						onceFB = false;
						sLevel u = GameObject.Find("cMainCamera").gameObject.GetComponent(typeof(sLevel)) as sLevel;
						Share2 ("Yes! I got a new score in Wacky Way. " + 
							"My new score is (" + (u.points/2) + "), can you beat this score?",
							"https://game.example/page",
							"https://twitter.com/example_account",
							"en");
					}
				}
			}
		}
	}
	//this function to share on fb
	public virtual void Share (string link, string pictureLink, string name, string caption, string description, string redirectUri)
	{
		//this is an api fro fb
		var str = ShareUrl + "?app_id=" + AppId + "&link=";
		// make well format for the links
		var str2 = str + WWW.EscapeURL(link) + "&picture=";
		var str3 = str2 + WWW.EscapeURL(pictureLink) + "&name=";
		var str4 = str3 + WWW.EscapeURL(name) + "&caption=";
		var str5 = str4 + WWW.EscapeURL(caption) + "&description=";
		var str6 = str5 + WWW.EscapeURL(description) + "&redirect_uri=";
		var url = str6 + WWW.EscapeURL(redirectUri);
		// if click button open url with all these parameters.
		Application.OpenURL(url);
	}

	/// <summary>
	/// Builds a Twitter Web Intent URL the same way as Share.
	/// </summary>
	public virtual void Share2 (string text, string url, string related, string lang)
	{
		//this is an api fro Twitter
		var str = Address + "?text=";
		var str2 = str + WWW.EscapeURL(text) + "&url=";
		var str3 = str2 + WWW.EscapeURL(url) + "&related=";
		var str4 = str3 + WWW.EscapeURL(related) + "&lang=";
		var val = str4 + WWW.EscapeURL(lang);
		// if click button open url with all these parameters.
		Application.OpenURL(val);
	}
}
