// The scenes the game's scripts expect, built as the objects a Unity scene would hold, with blank art.
using UnityEngine;

public static class Scenes
{
	// 0 "mainMenu", 1..80 "Level1".."Level80", 81 "timeTrack".
	public static void Register()
	{
		// levelCount reads the host's scene list, so Register does nothing once any scene exists
		// and a second call appends no copies. Scenes are numbered in the order added, so mainMenu
		// is index 0, Level n is index n and timeTrack is 81.
		if (Application.levelCount > 0) return;
		Host.AddScene("mainMenu", MainMenu);
		for (int i = 1; i <= 80; i++)
		{
			// The copy is needed because the lambda captures a variable, and the loop's i is one
			// variable shared by every pass. Without the copy, every Level scene would be built
			// with i's final value, 81.
			int level = i;
			Host.AddScene("Level" + level, () => Level(level));
		}
		Host.AddScene("timeTrack", TimeTrack);
	}

	static GameObject Obj(string name, string tag, float x, float y, float z, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.tag = tag;
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	/// <summary>
	/// Gives the object a collider box of the given size. With trigger true it becomes a zone that
	/// reports entry, as the finish line and pick-ups need. The same object is returned so that a
	/// component can be added in the same expression.
	/// </summary>
	static GameObject Box(GameObject o, float width, float height, float depth, bool trigger)
	{
		Collider c = o.AddComponent<Collider>();
		c.size = new Vector3(width, height, depth);
		c.isTrigger = trigger;
		return o;
	}

	/// <summary>
	/// The art is blank, so the name is all that tells textures apart. The GUI records images by
	/// that name, and a click on a button without text is matched against it.
	/// </summary>
	static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D(128, 64);
		t.name = name;
		return t;
	}

	static Texture2D[] Texs(params string[] names) { return System.Array.ConvertAll(names, Tex); }

	static GUIStyle[] Styles(params string[] names) { return System.Array.ConvertAll(names, n => new GUIStyle(n)); }

	static Font[] Fonts(string size, int count)
	{
		Font[] fonts = new Font[count];
		for (int i = 0; i < count; i++) fonts[i] = new Font(size + i);
		return fonts;
	}

	static void MainMenu()
	{
		GameObject cam = Obj("Main Camera", "MainCamera", 0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioSource>();
		PowerUpDemo123Fixed menu = cam.AddComponent<PowerUpDemo123Fixed>();
		ExtraFunctions extra = cam.AddComponent<ExtraFunctions>();
		new GameObject("IABAndroidEventListener").AddComponent<IABAndroidEventListener>();

		// The nine shop balls are spaced one unit apart, from x -4 for ball 0 to x 4 for ball 8.
		// Each has a Model child and a Glow.
		menu.ballAll = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			GameObject ball = Obj("ShopBall" + i, "Untagged", -4 + i, -1, 0);
			GameObject model = Obj("Model", "Untagged", -4 + i, -1, 0, ball);
			// Balls 0 to 4 hang the glow under the model, and balls 5 to 8 hang it directly under
			// the ball; every glow starts switched off.
			Obj("Glow", "Untagged", -4 + i, -1, 0, i < 5 ? model : ball).active = false;
			// Only the first five balls get ActivateObjects, which switches all their descendants,
			// model and glow alike, together.
			if (i < 5) ball.AddComponent<ActivateObjects>();
			model.active = ball.active = false;
			menu.ballAll[i] = ball;
		}
		menu.ballBG = Obj("ballBG", "Untagged", 0, 0, 2);
		menu.ballBG.active = false;
		menu.title = new GUIStyle("title");
		menu.title.normal.background = Tex("title");
		menu.facebook = Tex("facebook");
		menu.twitter = Tex("twitter");
		menu.OF = Tex("OpenFeint");
		menu.stars = Texs("star0", "star1", "star2");
		menu.tvBg = Tex("tvBg");
		menu.TV = new GUIStyle("TV");
		menu.noNet = Tex("noNet");
		menu.stand = Tex("stand");
		menu.volt = Tex("volt");
		// Fonts are named by size and index, so the menu gets small0 to small4 and so on; the
		// in-game HUD below gets four of each size.
		menu.fontSmall = Fonts("small", 5);
		menu.fontMed = Fonts("med", 5);
		menu.fontLarge = Fonts("large", 5);
		menu.btnSkin = new GUISkin();
		menu.btnSkin.customStyles = Styles("custom", "social");
		menu.chapters = Styles("Chapter 1", "Chapter 2", "Chapter 3", "Chapter 4");
		menu.chapterLocked = Texs("chapter3Locked", "chapter4Locked");
		menu.chapterUnlocked = Texs("chapter3Open", "chapter4Open");
		menu.infoStyle = new GUIStyle("info");
		menu.helpStyle = new GUIStyle("help");
		menu.levelOpen = new GUIStyle("levelOpen");
		menu.levelLocked = new GUIStyle("levelLocked");
		menu.levelComplete = new GUIStyle("levelComplete");

		extra.fontSmall = new Font("small");
		extra.fontMed = new Font("med");
		extra.fontLarge = new Font("large");
		extra.fontSmall1 = new Font("small1");
		extra.fontMed1 = new Font("med1");
		extra.fontLarge1 = new Font("large1");
		extra.prodList = Styles("volts", "volts", "No Ads", "LevelBooster", "", "Fusion", "Cooper", "Storm", "Robot",
			"Generator", "Tesla", "Prototype", "Lightning", "Quit", "Level");
		extra.priceArray = new int[] { 500, 500, 1000, 1500, 2500, 3000, 4000, 4500, 5000, 4000 };
	}

	/// <summary>
	/// A 1x1x1 trigger at height 0.5 carrying a Bonus with the given score and energy. x defaults
	/// to 0, the ground's centre line.
	/// </summary>
	static Bonus Pickup(string name, string tag, float z, int score, int energy, float x = 0)
	{
		Bonus b = Box(Obj(name, tag, x, 0.5f, z), 1, 1, 1, true).AddComponent<Bonus>();
		b.score = score;
		b.energy = energy;
		return b;
	}

	// The track grows with the level number: late levels run out of energy.
	static void Level(int level)
	{
		// Track length in units: level 1 gives 76 and level 80 gives 550.
		float length = 70 + 6 * level;
		// The ground is centred at half the length and is 40 longer, so it reaches 20 past each
		// end. For level 1 that is centre 38 and depth 116, running from z -20 to 96. Its top is
		// at y 0, where the player's box, centred at 0.5, rests.
		Box(Obj("Ground", "shadow", 0, -0.5f, length / 2), 6, 1, length + 40, false);

		GameObject player = Box(Obj("Player", "Player", 0, 0.5f, 0), 1, 1, 1, false);
		player.AddComponent<Rigidbody>();
		player.AddComponent<AudioSource>();
		Control1 control = player.AddComponent<Control1>();
		control.balls = new GameObject[9];
		control.effects = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			control.balls[i] = Obj("Ball" + i, "Untagged", 0, 0.5f, 0, player);
			control.effects[i] = Obj("BallEffect" + i, "Untagged", 0, 0.5f, 0, player);
		}
		control.poof = Obj("poof", "Untagged", 0, 0, 0);
		control.poof.AddComponent<AudioSource>();
		control.poof.active = false;
		control.blurr = Obj("blurr", "Untagged", 0, 0.5f, 0, player);
		control.JBEfx = Obj("JumpBoostEFX", "Untagged", 0, 0, 0);
		control.JBEfx.active = false;
		player.AddComponent<Shadow>();

		GameObject cam = Obj("Main Camera", "MainCamera", 0, 3.5f, -6, player);
		cam.AddComponent<Camera>();
		CameraFollow follow = cam.AddComponent<CameraFollow>();
		follow.distance = 6;
		follow.height = 3;
		cam.AddComponent<CameraEffect>();

		LevelBooster2 booster = player.AddComponent<LevelBooster2>();
		booster.script = control;
		booster.cameraEfect = Obj("warpEffect", "Untagged", 0, 3.5f, -5, cam);

		Obj("umbra", "umbra", 0, 0.05f, 0).AddComponent<Renderer>();
		// The finish trigger is as wide as the ground and sits at z equal to the length, so the
		// distance to run grows with the level.
		Box(Obj("FinishLine", "finish", 0, 0.5f, length), 6, 2, 1, true).AddComponent<Finish>();
		Obj("teleportStart", "teleportStart", 0, 0.5f, 5).AddComponent<ParticleSystem>();
		Obj("teleportFinish", "teleportFinish", 0, 0.5f, length - 5).AddComponent<ParticleSystem>();
		// Two rings are each tagged with their own name: levelBooster at z 5 and levelBoosterF at
		// length minus 5 (71 on level 1). Each gets a Ring child at the same z.
		foreach (string tag in new string[] { "levelBooster", "levelBoosterF" })
		{
			GameObject ring = Obj(tag, tag, 0, 0, tag == "levelBooster" ? 5 : length - 5);
			ring.AddComponent<Animation>();
			Obj("Ring", "Untagged", 0, 0, ring.transform.position.z, ring);
		}

		// The pick-ups sit at fixed z from 8 to 34, and the Transistor at 60. All are short of the
		// shortest track (76), so every level has the same set near its start.
		Pickup("Electron", "bonus", 8, 100, 1);
		Pickup("Proton", "bonus", 10, 200, 1);
		Pickup("Neutron", "bonus", 12, 300, 1);
		Pickup("boost", "bonus", 16, 100, 0);
		Pickup("JumpBoost", "bonus", 22, 100, 1);
		Pickup("JumpCrack", "bonus", 28, 0, 0);
		Pickup("JumpTrigger", "jump", 34, 100, 0).speed = 1;
		Box(Obj("Transistor", "hit", 0, 0.5f, 60), 1, 1, 1, true);
		rotateCircularScript spinner = new GameObject("Spinner").AddComponent<rotateCircularScript>();
		// This lookup has to come after the pick-ups are made. It collects the six tagged bonus,
		// Electron through JumpCrack, and leaves out the jump trigger and the Transistor.
		spinner.rotObj = GameObject.FindGameObjectsWithTag("bonus");

		for (int i = 0; i < 2; i++)
			Obj("Music" + i, "music", 0, 0, 0).AddComponent<AudioSource>();
		GameObject gui = new GameObject("GUI");
		gui.AddComponent<AudioSource>();
		InGameGUI1 hud = gui.AddComponent<InGameGUI1>();
		hud.cDTex = Texs("3", "2", "1", "GO");
		hud.distanceBar = Tex("distanceBar");
		hud.frame = Tex("frame");
		hud.hud = new GUIStyle("hud");
		hud.stars = Styles("star0", "star1", "star2");
		hud.facebook = new GUIStyle("facebook");
		hud.twitter = new GUIStyle("twitter");
		hud.offers = new string[] { "TRY A STRONGER BALL", "GET A LEVEL BOOSTER", "EARN VOLTS IN THE STORE",
			"WATCH A VIDEO FOR VOLTS", "TRY AN EASIER DIFFICULTY" };
		hud.mobclixED = new GameObject[] { Obj("MobclixFullScreen", "Untagged", 0, 0, 0), Obj("MobclixBanner", "Untagged", 0, 0, 0) };
		foreach (GameObject ad in hud.mobclixED) ad.active = false;
		hud.fontSmall = Fonts("small", 4);
		hud.fontMed = Fonts("med", 4);
		hud.fontLarge = Fonts("large", 4);
	}

	static void TimeTrack()
	{
		Obj("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera>();
		new GameObject("TimeTrack").AddComponent<TimeTrack>();
	}
}
