//example host: builds what each scene held in the engine and plays it from typed commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static string scene;
	static int urlsShown;

	static void Main()
	{
		Load("scSplash");
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(Do(line));
	}

	//one command a line: tap NAME, touch X, lift, wait S, show NAME
	public static string Do(string line)
	{
		string[] words = line.Trim().Split(' ');
		string arg = words.Length > 1 ? words[1] : "";
		string said = "";
		if (words[0] == "tap")
			said = Tap(arg);
		else if (words[0] == "touch")
			Touch(float.Parse(arg, CultureInfo.InvariantCulture));
		else if (words[0] == "lift")
			Lift();
		else if (words[0] == "wait")
			Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Time.deltaTime));
		else if (words[0] == "show")
			said = Show(arg);
		else
			said = "unknown command: " + line + "\n";
		said += "scene: " + scene + "\nlabels:";
		foreach (string label in GUI.labels)
			said += " \"" + label + "\"";
		for (; urlsShown < Application.openedURLs.Count; urlsShown++)
			said += "\nurl: " + Application.openedURLs[urlsShown];
		return said;
	}

	//a finger pressed on the object for one frame and lifted the next
	public static string Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
			return "no " + name + " in " + scene + "\n";
		Input.Press(Camera.main.WorldToScreenPoint(target.transform.position));
		Frames(1);
		Lift();
		return "";
	}

	//a finger held on the play field at world x
	public static void Touch(float x)
	{
		Input.Press(Camera.main.WorldToScreenPoint(new Vector3(x, -10, 0)));
		Frames(1);
	}

	public static void Lift()
	{
		Input.Lift();
		Frames(1);
	}

	public static string Show(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
			return "no " + name + " in " + scene + "\n";
		Vector3 at = target.transform.position;
		Texture art = target.renderer.material.mainTexture;
		return string.Format(CultureInfo.InvariantCulture, "{0} at ({1}, {2}, {3}) texture {4}\n",
			name, at.x, at.y, at.z, art == null ? "none" : art.name);
	}

	//the level that a script asked for is loaded at the end of the frame
	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Application.quitRequested; i++)
		{
			Engine.Step();
			if (Application.levelRequested != null)
				Load(Application.levelRequested);
		}
	}

	public static void Load(string name)
	{
		Engine.Clear();
		scene = name;
		if (name == "scSplash")
			MakeCamera("Main Camera").AddComponent<sSplash>();
		else if (name == "scMainMenu")
			MainMenu();
		else if (name == "scLevel")
			Level();
		else if (name == "scScores")
		{
			MakeCamera("Main Camera").AddComponent<sScore>();
			Make("pCenter", 0, 4, 0);
			Box(Make("pBack", 0, -8, 0), 8, 2);
		}
		else if (name == "scUnlock")
		{
			MakeCamera("Main Camera").AddComponent<sUnlock>();
			for (int i = 1; i <= 4; i++)
				Make("pHero" + i, 6 * i - 15, 4, 0);
			Box(Make("pBack", 0, -8, 0), 8, 2);
		}
	}

	static void MainMenu()
	{
		MakeCamera("Main Camera").AddComponent<sMainMenu>();
		Box(Make("pPlay", 0, 4, 0), 8, 2);
		Box(Make("pScores", 0, 0, 0), 8, 2);
		Box(Make("pUnlock", 0, -4, 0), 8, 2);
		Box(Make("pExit", 0, -8, 0), 8, 2);
		Make("pBackground", 0, 0, 10).AddComponent<NewBehaviourScript>();
		Make("AdmobBanner", 0, 18, 0).AddComponent<AdmobBanner>();
	}

	static void Level()
	{
		MakeCamera("cMainCamera").AddComponent<sLevel>();
		GameObject hero = Make("pHero", 0, 0, 0);
		Box(hero, 1, 1);
		hero.AddComponent<sHero>();
		Make("pFire", 0, -1, 0).AddComponent<sFire>();
		//the pairs pass out of sight first, then an 18 wide pair leaves a gap of 4 at -currentPosition
		for (int i = 0; i < 8; i++)
		{
			GameObject tube = Make("pLine" + i, i % 2 == 0 ? 40 : -40, 13 * (i / 2) - 20, 0);
			Box(tube, 18, 2).isTrigger = true;
			tube.AddComponent<sHero>();
			tube.AddComponent<sLine>().impact = new AudioClip { name = "impact" };
		}
		Make("pBackground1", 0, 0, 95).AddComponent<sBackground>();
		Make("pBackground2", 0, 42, 95).AddComponent<sBackground>();
		Make("ZaPas", 0, -50, -3);
		//the play field: a touch anywhere hits it
		Box(Make("pBlackCover", 0, 0, 0), 100, 100);
		Make("pCutLine", 0, 0, 60);
		Make("pPause", 0, 0, 90);
		Make("pTab", 0, 0, -1);
		Piece("pGameOverPanel", 0, 6, -1);
		Box(Piece("pRepeat", -8, -2, -2), 3, 3);
		Box(Piece("pBack", 8, -2, -2), 3, 3);
		for (int i = 1; i <= 5; i++)
			Box(Piece("pRepeatH" + i, 4 * i - 12, -7, -2), 3, 3);
		Box(Piece("pFBShare", -4, -12, -2), 3, 3);
		Box(Piece("pTWShare", 4, -12, -2), 3, 3);
		Make("pPart", 0, 0, 50).AddComponent<forPart>();
	}

	//a piece of the game-over panel: it slides up 40 in steps of 1 to where it stands
	static GameObject Piece(string name, float x, float y, float z)
	{
		sMover mover = Make(name, x, y - 40, z).AddComponent<sMover>();
		mover.speedy = 1;
		mover.movexr = x;
		mover.moveyr = y;
		mover.movezr = z;
		mover.isSounded = true;
		mover.impact = new AudioClip { name = "slide" };
		return mover.gameObject;
	}

	static GameObject MakeCamera(string name)
	{
		GameObject camera = Make(name, 0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 20;
		return camera;
	}

	static GameObject Make(string name, float x, float y, float z)
	{
		GameObject obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static BoxCollider Box(GameObject obj, float width, float height)
	{
		BoxCollider box = obj.AddComponent<BoxCollider>();
		box.size = new Vector3(width, height, 1);
		return box;
	}
}
