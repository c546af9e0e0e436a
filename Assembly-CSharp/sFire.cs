using UnityEngine;

/// <summary>
/// Pins the fire sprite under the hero each frame, one unit below it on y.
/// </summary>
public class sFire : MonoBehaviour
{
    // Use this for initialization
    void Start () {
  		// load the fire texture
  		renderer.material.mainTexture = Resources.Load("f" + PlayerPrefs.GetInt("ENV")) as Texture;
    }
	
	// Update is called once per frame
	void Update () {
   		//update the x position (fire).
		float movex = GameObject.Find("pHero").transform.position.x;
		// x and y are written in two steps; only the final position after both writes matters
		// within the frame.
		transform.position = new Vector3(movex, transform.position.y, transform.position.z);
		//update the y position (fire).
		float movey = GameObject.Find("pHero").transform.position.y - 1.0f;
		transform.position = new Vector3( transform.position.x, movey, transform.position.z);
	}
}
