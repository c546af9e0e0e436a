/*
 * Swaps the textures of hero objects whose saved flags equal 1 when the scene starts, then on each
 * left mouse release raycasts from the main camera and returns to the main menu scene if the
 * object hit is named pBack.
 */
using UnityEngine;

[System.Serializable]
public class sUnlock : MonoBehaviour
{
	void Start()
	{
		// Each flag Hn loads texture h(n+1) onto pHeron.
		if ( PlayerPrefs.GetInt("H1") == 1 )
			GameObject.Find("pHero1").renderer.material.mainTexture = Resources.Load("h2") as Texture;
		if ( PlayerPrefs.GetInt("H2") == 1 )
			GameObject.Find("pHero2").renderer.material.mainTexture = Resources.Load("h3") as Texture;
		if ( PlayerPrefs.GetInt("H3") == 1 )
			GameObject.Find("pHero3").renderer.material.mainTexture = Resources.Load("h4") as Texture;
		if ( PlayerPrefs.GetInt("H4") == 1 )
			GameObject.Find("pHero4").renderer.material.mainTexture = Resources.Load("h5") as Texture;
	}

	void Update()
	{	
   		if (Input.GetMouseButtonUp(0)) 
		{
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only colliders within 100 units are hit.
			if (Physics.Raycast(ray, out hit, 100)) 
			{
				if( hit.transform.name == "pBack" )
					Application.LoadLevel("scMainMenu");
			}
		}

	}
}
