using UnityEngine;
using System.Collections;

[System.Serializable]
public class sSplash : MonoBehaviour
{
	public Texture2D fadeOutTexture;	// the texture that will overlay the screen. This can be a black image or a loading graphic.
	public float fadeSpeed = 15f;			// the fading speed.
	public int drawDepth = -1000;			// the texture's order in the draw hierarchy: a negative value will draw it after everything else.
	public bool alphaWait = true;//wait for fade-in effect
	private float alpha = 1f;			// the texture's alpha value between 0 (transparent) and 1 (opaque).
	private int fadeDir = -1;			// the direction to fade: in = -1 or out = 1.

	IEnumerator Start() {
		// Set it to regular environment.
		PlayerPrefs.SetInt("ENV", 1);
		// Stays opaque until fadeIn clears alphaWait one second later, so the first second is
		// solid black.
		alpha = 1;//black screen
		StartCoroutine(fadeIn());
		yield return new WaitForSeconds (3);
		// Starts at three seconds; at fadeSpeed 15 the screen goes black again in about 1/15
		// second, well before the level loads at four seconds.
		fadeOut();
		yield return new WaitForSeconds (1);
		Application.LoadLevel("scMainMenu");
	}

	void Update () {}

	void OnGUI() {
		if(alphaWait==false)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;

		// Clamping keeps alpha in 0..1, so it stops at the ends instead of drifting further.
		alpha = Mathf.Clamp01(alpha);

		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
	}

	IEnumerator fadeIn() {
		yield return new WaitForSeconds (1);
		alphaWait = false;
		fadeDir = -1;
	}

	void fadeOut () {
		fadeDir = 1;
	}
}
