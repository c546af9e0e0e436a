using UnityEngine;

/// <summary>
/// Scrolls a background strip downward every frame and wraps it from below -42 back to 42.
/// </summary>
public class sBackground : MonoBehaviour
{
    public float moveY;		//control the movement in the y axes (lines and sun).
    public bool frame = true;	//control the frame refresh.
    public float speed = 0.3f;	// control the speed.

    // Use this for initialization
    void Start ()
    {
		//interactive backgrounds
		renderer.material.mainTexture = Resources.Load("bg" + PlayerPrefs.GetInt("ENV")) as Texture;
		// moveY is seeded from the scene position, so strips placed at different heights keep
		// their offset while scrolling.
		moveY = transform.position.y;	
		
    }
	
	// Update is called once per frame
	void Update ()
	{
		//call move function.
		lineMove();
	}
	// this function to update the lines' positions.
	public virtual void lineMove ()
	{
		if (frame)
		{	
			// Cleared and set again within the same call, so it never skips a frame as written.
			frame = false;
			//move the y position of this object with "speed" amount.
            moveY -= speed;
			//update the y position.
            transform.position = new Vector3(transform.position.x, moveY, transform.position.z);
			// if the object has reached the end of the screen move it to the other end.
			if (transform.position.y >= -42)
			{
					//do nothing.
			}
			else
			{
					//move to the other end.
					moveY = 42;
				
			}
			frame = true;
		}
	}
}
