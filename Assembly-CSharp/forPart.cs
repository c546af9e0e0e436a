using UnityEngine;

/// <summary>
/// Removes its own object unless theme 1 is selected, so the object exists only in that theme.
/// </summary>
public class forPart : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
		// An unset "ENV" reads as 0, which also removes the object.
		if ( PlayerPrefs.GetInt("ENV") != 1 )
			Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
