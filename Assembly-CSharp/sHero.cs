using UnityEngine;

/// <summary>
/// Triggers game over when the hero's collider enters this obstacle's trigger.
/// </summary>
public class sHero : MonoBehaviour
{
    public Transform Cube;
    // Use this for initialization
    void Start () {
		//load the texture
  		renderer.material.mainTexture = Resources.Load("h" + PlayerPrefs.GetInt("ENV")) as Texture;
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	//when the object collide with other objects this function is called.
	public virtual void OnTriggerEnter(Collider col)
	{
		sLevel m = GameObject.Find("cMainCamera").gameObject.GetComponent(typeof(sLevel)) as sLevel;
		// Only the object named "pHero" ends the game; any other collider is ignored.
		if (col.gameObject.name == "pHero")
		{
			//game finished
			m.isFinished = true;
			//pause
			m.pause = true;
		}
	}
}
