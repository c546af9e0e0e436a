/*
 * Plays a lone splash script by game time, checking that it fades the GUI out and back in and asks
 * for the menu just at 4 seconds.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void SplashFadesInAndOutThenLoadsTheMenu()
	{
		Engine.Clear();
		new GameObject("splash").AddComponent<sSplash>();
		float start = Time.time;
		// Steps whole frames until the game time since the start passes the given number of
		// seconds.
		System.Action<float> playTo = seconds => { while (Time.time - start <= seconds) Engine.Step(); };
		playTo(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("ENV"));
		Assert.Equal(1, GUI.color.a);
		playTo(2);
		Assert.True(GUI.color.a < 0.01f);
		playTo(3.5f);
		Assert.Equal(1, GUI.color.a);
		// This stops one frame short of 4 seconds, so the following Step is the frame that
		// requests the menu.
		playTo(4 - Time.deltaTime);
		Assert.Null(Application.levelRequested);
		Engine.Step();
		Assert.Equal("scMainMenu", Application.levelRequested);
	}
}
