using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	// The texture name is "bg" plus the saved ENV integer, which defaults to 0 when unset, giving
	// "bg0".
	renderer.material.mainTexture = Resources.Load("bg" + PlayerPrefs.GetInt("ENV")) as Texture;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
