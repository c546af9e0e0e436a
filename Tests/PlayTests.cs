/*
 * Drives the Host's commands against the scenes that Host.Load builds, then checks positions,
 * textures, PlayerPrefs, GUI labels and opened URLs. Input, PlayerPrefs, Time and the Application
 * lists are static and outlive each test, so the constructor resets most of them and parallel runs
 * are turned off. Load steps one frame so that every script has had its Start before a test
 * asserts anything. Steer and Crash play the level for the tests that need a score or a game over.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each job played through the host's scenes with the input that its commands give
public class PlayTests
{
	public PlayTests()
	{
		// Releases a finger that an earlier test left down; this also steps one frame of whatever
		// scene that test left loaded.
		Host.Lift();
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("ENV", 1);
		Application.quitRequested = false;
	}

	/// <summary>
	/// Looked up again on each use, because every Load builds new objects; it is valid only while
	/// scLevel is loaded.
	/// </summary>
	static sLevel level { get { return GameObject.Find("cMainCamera").GetComponent(typeof(sLevel)) as sLevel; } }

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static string Art(string name)
	{
		Texture art = GameObject.Find(name).renderer.material.mainTexture;
		return art == null ? null : art.name;
	}

	/// <summary>
	/// The one frame runs Start on every new script and loads any level a script asks for in that
	/// frame.
	/// </summary>
	static void Load(string scene)
	{
		Host.Load(scene);
		Host.Frames(1);
	}

	//plays with the finger under the gap of the next pair to pass the hero
	static void Steer(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			// When no even line is in sight and still above y -2, gap stays 0 and the finger goes
			// to x 0.
			float gap = 0, nearest = float.MaxValue;
			for (int n = 0; n < 8; n += 2)
			{
				Vector3 tube = At("pLine" + n);
				// x < 20 skips the pairs still parked at ±40, and y > -2 skips the ones already
				// past the hero at y 0. The lowest remaining y is the next pair to pass.
				if (tube.x < 20 && tube.y > -2 && tube.y < nearest)
				{
					nearest = tube.y;
					// The even line of a pair sits 11 right of the gap's centre, so pLine2 at x 9
					// gives a gap of -2 and a touch at -1.8.
					gap = tube.x - 11;
				}
			}
			Host.Touch(0.9f * gap);
		}
	}

	//steers into the next pair, then lets the game-over panel slide in
	static void Crash()
	{
		// Holds the finger at x 7 until the level reports it is finished, or for 400 frames at
		// most.
		for (int i = 0; i < 400 && !level.isFinished; i++)
			Host.Touch(7);
		Host.Lift();
		// The 45 frames cover the 40 steps of 1 that Host.Piece gives each panel piece to slide
		// in.
		Host.Frames(45);
	}

	[Fact]
	public void MenuButtonsLoadTheirScenes()
	{
		PlayerPrefs.SetInt("ENV", 2);
		Load("scMainMenu");
		// ENV 2 is expected to pick the bg2 art for the menu background.
		Assert.Equal("bg2", Art("pBackground"));
		Host.Tap("AdmobBanner");
		Assert.Equal("scMainMenu", Host.scene);
		string[] buttons = { "pPlay", "scLevel", "pScores", "scScores", "pUnlock", "scUnlock" };
		// The array holds pairs of a button and the scene it should load, so i moves in steps of
		// 2. The menu is rebuilt each time because every tap leaves it.
		for (int i = 0; i < buttons.Length; i += 2)
		{
			Load("scMainMenu");
			Host.Tap(buttons[i]);
			Assert.Equal(buttons[i + 1], Host.scene);
		}
		Load("scMainMenu");
		Host.Tap("pExit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void PlayMovesEverythingAndOnlyLaterPassesScore()
	{
		Load("scLevel");
		// The level starts paused, and the first press both resumes it and moves everything by one
		// frame's step.
		Assert.True(level.pause);
		float strip = At("pBackground1").y, tube = At("pLine2").y;
		Host.Touch(4);
		Assert.False(level.pause);
		Assert.Equal(90, At("pBlackCover").z);
		Assert.Equal(90, At("pCutLine").z);
		Assert.Equal(90, At("pTab").z);
		// One touch at x 4 is expected to bring the hero to 4 / 1.9. It should move the background
		// by 0.3 and both lines of a pair by 0.5.
		Assert.Equal(4 / 1.9f, At("pHero").x);
		Assert.Equal(At("pHero").x, At("pFire").x);
		Assert.Equal(At("pHero").y - 1, At("pFire").y);
		Assert.Equal(strip - 0.3f, At("pBackground1").y, 3);
		Assert.Equal(tube - 0.5f, At("pLine2").y);
		Assert.Equal(tube - 0.5f, At("pLine3").y);
		//pairs 2 and 3 cross y 0 on their first pass
		Steer(40);
		Assert.Equal(0, level.points);
		for (int i = 0; i < 200 && level.points == 0; i++)
			Steer(1);
		// A pass is expected to count 2 points while the label shows 1, so the shown score is half
		// of points.
		Assert.Equal(2, level.points);
		Steer(1);
		Assert.Equal("1", GUI.labels[0]);
		// ZaPas is expected to carry the shown score in its x.
		Assert.Equal(1, At("ZaPas").x);
		int sounds = 0;
		// Only the even lines are counted, and the pass should have played exactly one impact.
		for (int n = 0; n < 8; n += 2)
			sounds += GameObject.Find("pLine" + n).audio.played.Count;
		Assert.Equal(1, sounds);
		Steer(20);
		// Host places the two strips 42 apart, at y 0 and 42, and pBackground1 is expected to stay
		// in that range as it moves.
		Assert.InRange(At("pBackground1").y, 0, 42);
		//a speed whose steps miss y 0 still scores each pair
		level.speed = 0.3f;
		for (int i = 0; i < 200 && level.points == 2; i++)
			Steer(1);
		Assert.Equal(4, level.points);
	}

	[Fact]
	public void RecycledPairsTakeTheDrawnGapOffset()
	{
		Load("scLevel");
		int recycled = 0;
		for (int i = 0; i < 300; i++)
		{
			// The offset is read before the step because a pair recycled during that step is
			// expected to use the value it held then.
			int offset = level.currentPosition;
			float x = At("pLine0").x;
			Steer(1);
			// A line's x changes only when its pair is recycled, so a changed x marks a recycle.
			if (At("pLine0").x != x)
			{
				recycled++;
				// With an offset of 3, pLine0 lands at 8 and pLine1 at -14. By Host's widths of
				// 18, that leaves the gap from -5 to -1, centred at -3.
				Assert.Equal(11 - offset, At("pLine0").x);
				Assert.Equal(-11 - offset, At("pLine1").x);
			}
		}
		Assert.True(recycled >= 2);
		Assert.True(level.counter > 20);
	}

	[Fact]
	public void LiftingPausesAndOnlyATouchNearTheHeroResumes()
	{
		Load("scLevel");
		Host.Touch(3);
		Host.Lift();
		float hero = At("pHero").x, tube = At("pLine0").y;
		Assert.True(level.pause);
		Assert.Equal(0, At("pBlackCover").z);
		// While paused, the cut line is expected at the hero's x on y 0.
		Assert.Equal(new Vector3(hero, 0, 60), At("pCutLine"));
		Assert.Equal(-1, At("pPause").z);
		// A touch 1.6 to the right of the hero must not resume, while one 1.4 to the left must.
		Host.Touch(hero + 1.6f);
		Host.Frames(3);
		Assert.True(level.pause);
		Assert.Equal(tube, At("pLine0").y);
		// Input.Press records a new press frame only when no finger is down, so without this lift
		// the next touch would not count as a new press.
		Host.Lift();
		Host.Touch(hero - 1.4f);
		Assert.False(level.pause);
		Assert.Equal(90, At("pBlackCover").z);
		Assert.Equal(90, At("pCutLine").z);
		Assert.Equal(90, At("pPause").z);
	}

	[Fact]
	public void CrashingEndsTheGameAndSavesTheScores()
	{
		Load("scLevel");
		// 4 points is a shown score of 2, which the asserts below expect.
		for (int i = 0; i < 400 && level.points < 4; i++)
			Steer(1);
		Crash();
		// Once the game is finished, a touch must not resume play.
		Host.Touch(0);
		Assert.True(level.isFinished);
		Assert.True(level.pause);
		Assert.Equal(new Vector3(2, 1, -3), At("ZaPas"));
		Assert.Equal(2, PlayerPrefs.GetInt("lastScore"));
		Assert.Equal(2, PlayerPrefs.GetInt("bestScore"));
		// PlayerPrefs start empty in each test, so a shown score of 2 is also a new best, and the
		// labels end with "new".
		Assert.Equal(new[] { "2", "2", "2", "new" }, GUI.labels);
	}

	[Fact]
	public void UnlocksAndTheBestScoreFollowTheShownScoreAtTheirEdges()
	{
		// These are shown scores, and each one should unlock the key H1 to H4 that follows it.
		int[] edges = { 20, 50, 100, 300 };
		for (int i = 0; i < edges.Length; i++)
		{
			// A best of 1000 is never beaten here, so bestScore must stay put and no "new" text
			// may appear.
			PlayerPrefs.SetInt("bestScore", 1000);
			Load("scLevel");
			// Setting isFinished directly skips playing to a game over.
			level.isFinished = true;
			// One point below twice the edge must not unlock the key, and twice the edge exactly
			// must.
			level.points = 2 * edges[i] - 1;
			Host.Frames(1);
			Assert.Equal(0, PlayerPrefs.GetInt("H" + (i + 1)));
			level.points = 2 * edges[i];
			Host.Frames(1);
			Assert.Equal(1, PlayerPrefs.GetInt("H" + (i + 1)));
			Assert.Equal(1000, PlayerPrefs.GetInt("bestScore"));
			Assert.Equal("", level.labelTextNew);
		}
	}

	[Fact]
	public void GameOverPanelSlidesInAndItsButtonsWork()
	{
		Load("scLevel");
		Crash();
		// After Crash, the panel pieces stand at their places and the slide sound has played once.
		Assert.Equal(new Vector3(-8, -2, -2), At("pRepeat"));
		Assert.Equal(new Vector3(0, 6, -1), At("pGameOverPanel"));
		Assert.Single(GameObject.Find("pRepeat").audio.played);
		//a step that passes its target stops there
		Load("scLevel");
		(GameObject.Find("pRepeat").GetComponent(typeof(sMover)) as sMover).speedy = 3;
		Crash();
		// Starting 40 below, at y -42, a step of 3 misses -2. Fourteen steps end at y 0, the first
		// position at or past the target, and the piece is expected to stay there.
		Assert.Equal(new Vector3(-8, 0, -2), At("pRepeat"));
		// Button pRepeatH(i) is expected to need key H(i-1). Tapping it sets ENV to i and restarts
		// the level.
		PlayerPrefs.SetInt("H2", 1);
		Host.Tap("pRepeatH3");
		Assert.False(level.isFinished);
		Assert.Equal(3, PlayerPrefs.GetInt("ENV"));
		Crash();
		Host.Tap("pRepeat");
		Assert.False(level.isFinished);
		// Repeat restarts and keeps the current theme.
		Assert.Equal(3, PlayerPrefs.GetInt("ENV"));
		Crash();
		Host.Tap("pRepeatH1");
		Assert.False(level.isFinished);
		Assert.Equal(1, PlayerPrefs.GetInt("ENV"));
		Crash();
		PlayerPrefs.SetInt("ENV", 4);
		Host.Tap("pBack");
		Assert.Equal("scMainMenu", Host.scene);
		// Going back to the menu is expected to reset the theme to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("ENV"));
	}

	[Fact]
	public void LockedLookButtonsDoNothing()
	{
		Load("scLevel");
		Crash();
		// Fresh PlayerPrefs hold no H keys, so buttons 2 to 5 are locked.
		for (int i = 2; i <= 5; i++)
			Host.Tap("pRepeatH" + i);
		Assert.True(level.isFinished);
		Assert.Equal(1, PlayerPrefs.GetInt("ENV"));
	}

	//the share button tapped twice after a game over with a shown score of 7
	static string SharedOnce(string button)
	{
		Load("scLevel");
		Crash();
		// 14 points is a shown score of 7, which the expected URLs carry as "(7)".
		level.points = 14;
		// openedURLs is never cleared between tests, so the count before the taps marks where this
		// test's URLs begin.
		int opened = Application.openedURLs.Count;
		Host.Tap(button);
		Host.Tap(button);
		Assert.Equal(opened + 1, Application.openedURLs.Count);
		return Application.openedURLs[opened];
	}

	[Fact]
	public void FacebookShareOpensTheFeedDialogOnce()
	{
		Assert.Equal("https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fgame.example%2Fpage"
			+ "&picture=http%3A%2F%2Fimages.example%2Fscore.png&name=New+Score+in+Wacky+Way!!&caption=Yes!+I+got+a+new+score+in+Wacky+Way"
			+ "&description=My+new+score+is+(7)%2C+can+you+beat+this+score%3F&redirect_uri=http%3A%2F%2Fgame.example%2Fshare.php",
			SharedOnce("pFBShare"));
	}

	[Fact]
	public void TwitterShareOpensTheTweetIntentOnce()
	{
		Assert.Equal("http://twitter.com/intent/tweet?text=Yes!+I+got+a+new+score+in+Wacky+Way.+My+new+score+is+(7)%2C+can+you+beat+this+score%3F"
			+ "&url=https%3A%2F%2Fgame.example%2Fpage&related=https%3A%2F%2Ftwitter.com%2Fexample_account&lang=en",
			SharedOnce("pTWShare"));
	}

	[Fact]
	public void ScoresScreenShowsTheSavedScores()
	{
		PlayerPrefs.SetInt("lastScore", 3);
		PlayerPrefs.SetInt("bestScore", 9);
		Load("scScores");
		Assert.Equal(new[] { "LAST SCORE: 3", "BEST SCORE: 9" }, GUI.labels);
		Host.Tap("pBack");
		Assert.Equal("scMainMenu", Host.scene);
	}

	[Fact]
	public void UnlockScreenShowsUnlockedLooks()
	{
		PlayerPrefs.SetInt("H1", 1);
		PlayerPrefs.SetInt("H3", 1);
		Load("scUnlock");
		Assert.Equal("h2", Art("pHero1"));
		Assert.Null(Art("pHero2"));
		Assert.Equal("h4", Art("pHero3"));
		Assert.Null(Art("pHero4"));
		Host.Tap("pBack");
		Assert.Equal("scMainMenu", Host.scene);
	}

	[Fact]
	public void EachScriptLoadsItsArtByTheme()
	{
		// The art names depend on matching files in the Resources folder next to the test binary.
		// Without them, Resources.Load gives null.
		PlayerPrefs.SetInt("ENV", 3);
		PlayerPrefs.SetInt("H1", 1);
		Load("scLevel");
		Assert.Equal("bg3", Art("pBackground1"));
		Assert.Equal("f3", Art("pFire"));
		Assert.Equal("h3", Art("pHero"));
		Assert.Equal("l3", Art("pLine0"));
		// Key H1 gives button 2 the h2 art, and the locked button 3 gets none.
		Assert.Equal("h2", Art("pRepeatH2"));
		Assert.Null(Art("pRepeatH3"));
		// With a theme other than 1, pPart is expected to be destroyed in the first frame, so Find
		// no longer sees it.
		Assert.Null(GameObject.Find("pPart"));
		PlayerPrefs.SetInt("ENV", 1);
		Load("scLevel");
		Assert.NotNull(GameObject.Find("pPart"));
	}

	[Fact]
	public void BannerGetsItsSettingsOnceAtSceneStart()
	{
		// The observer's settings are static, so they are cleared before the scene starts.
		AdBannerObserver.publisherId = null;
		Load("scMainMenu");
		AdmobBanner banner = GameObject.Find("AdmobBanner").GetComponent(typeof(AdmobBanner)) as AdmobBanner;
		// A change after the first frame must not reach the observer, since the settings are
		// expected to be handed over once, at Start.
		banner.publisherId = "changed";
		Host.Frames(1);
		Assert.Equal("YOUR_ADMOB_PUBLISHER_ID", AdBannerObserver.publisherId);
		Assert.Equal("test_device_code_here", AdBannerObserver.testDevice);
		Assert.Equal(60, AdBannerObserver.refreshRate);
	}
}
