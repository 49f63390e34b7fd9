/*
 * The scenes and vehicle prefabs, built as the plainest objects that the game's scripts look up by
 * name or are given in public fields, placed on a 1280 x 720 screen; 3D objects stand in front of
 * a camera at the origin that looks along +z.
 */
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A second call to Register returns at once, so the scene list and its indices stay as the
	/// first call made them.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		if (registered) return;
		registered = true;
		// waypoints lands the vehicle, newsmoothfollow and JControlledCar then see the landing in turn.
		Engine.executionOrder[typeof(waypoints)] = -1;
		Engine.executionOrder[typeof(JControlledCar)] = 1;
		// Registration order gives the indices: Menu 0, Truckselection 1, LEVELSELECTION 2,
		// Loading 3, Store 4, settings 5, LEVEL1 to LEVEL10 6 to 15, levelcomplete 16, levelfail
		// 17, gamewin 18.
		Engine.AddScene("Menu", () => { });
		Engine.AddScene("Truckselection", Truck);
		Engine.AddScene("LEVELSELECTION", Levels);
		Engine.AddScene("Loading", Load);
		Engine.AddScene("Store", Shop);
		Engine.AddScene("settings", Setting);
		// All ten levels share one builder.
		for (int i = 1; i <= 10; i++) Engine.AddScene("LEVEL" + i, Level);
		Engine.AddScene("levelcomplete", Complete);
		Engine.AddScene("levelfail", () => Go("levelfail").AddComponent<setupscript>());
		Engine.AddScene("gamewin", () => { });
		// Fifteen prefabs, flight11 to flight53, each built on its first load.
		for (int t = 1; t <= 5; t++)
			for (int v = 1; v <= 3; v++)
			{
				// Declared inside the loop body, so each lambda captures its own name rather than
				// one shared variable.
				string name = "flight" + t + v;
				Engine.AddPrefab(name, () => Vehicle(name));
			}
	}

	static GameObject Go(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		// The position is local to the parent when one is given; otherwise it is the world
		// position.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Gui(string name, float x, float y, GameObject parent = null, float w = 0, float h = 0)
	{
		GameObject go = Go(name, x, y, 0, parent);
		// The inset has zero size unless w and h are given.
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, w, h);
		return go;
	}

	static GameObject Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		Collider c = go.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		// In Engine.Contacts, a trigger box reports OnTriggerEnter and OnTriggerExit instead of
		// OnCollisionEnter.
		c.isTrigger = trigger;
		return go;
	}

	static GameObject Cam(string name = "Main Camera")
	{
		GameObject go = Go(name);
		go.AddComponent<Camera>();
		return go;
	}

	static Texture2D Tex(string name)
	{
		Texture2D t = new Texture2D();
		t.name = name;
		return t;
	}

	// The five flight types side by side at z = 20; the three variants of a type share one spot.
	static void Truck()
	{
		GameObject cam = Cam();
		cam.AddComponent<selectedBikeData>();
		SelectCar s = cam.AddComponent<SelectCar>();
		Gui("BG", 0, 0);
		Gui("store", .8f, .85f);
		Gui("flightname", .02f, .9f);
		Gui("flightdetails", .02f, .6f);
		Go("flight1btns");
		Go("flight2btns");
		for (int t = 1; t <= 5; t++)
		{
			// t = 1 gives -12 and t = 5 gives 12, six units apart.
			float x = t * 6 - 18;
			// Each variant "flightTV" is a 4 x 3 x 4 box at the origin of its holder "flightT.V",
			// and the holder stands at (x, 0, 20).
			for (int v = 1; v <= 3; v++) Box(Go("flight" + t + v, 0, 0, 0, Go("flight" + t + "." + v, x, 0, 20)), 4, 3, 4);
			// Lock icons are made for types 2 to 5 only; for t = 2, x = -6 gives (-6 / 20.53 + 1)
			// / 2 - 1 / 30 ≈ 0.32.
			if (t > 1) Gui("lock" + t, (x / 20.53f + 1) / 2 - 1 / 30f, .6f);
		}
		Gui("complete2", .05f, .19f);
		Gui("complete3", .55f, .19f);
		Gui("complete6", .05f, .27f);
		Gui("complete9", .55f, .27f);
		Gui("f11", .4f, .05f);
		Gui("f12", .47f, .05f);
		Gui("f13", .54f, .05f);
		// Unlike the other elements here, previous and next get a 96 x 96 inset, and SelectCar
		// hit-tests them.
		s.previous = Gui("previous", .02f, .05f, null, 96, 96).guiTexture;
		s.next = Gui("next", .905f, .05f, null, 96, 96).guiTexture;
	}

	static void Levels()
	{
		Cam().AddComponent<Levelselection>();
		// Five levels to a row: x = i % 5 * 6 - 12 runs from -12 to 12, with y = 4 for levels 1 to
		// 5 and -4 for levels 6 to 10; Level7 (i = 6) sits at (-6, -4, 20). Look reads its texture
		// from the Renderer.
		for (int i = 0; i < 10; i++) Box(Go("Level" + (i + 1), i % 5 * 6 - 12, i < 5 ? 4 : -4, 20), 4, 4, 1).AddComponent<Renderer>();
		Gui("fbshare", .85f, .85f, null, 128, 64);
	}

	static void Load()
	{
		GameObject go = Go("Loading");
		go.AddComponent<Loading>();
		go.AddComponent<xmlloading>().wheelTexture = Tex("wheel");
		Go("loadText").AddComponent<GUIText>();
		Gui("wheel", 0, 0);
	}

	static void Shop()
	{
		Store s = Cam("Store").AddComponent<Store>();
		// The size is read when the scene is built: 1280 x 720 after Reset, unless SetScreen
		// changed it.
		s.store_bg = Gui("store_bg", 0, 0, null, Screen.width, Screen.height);
		s.buybtns_store = Go("buybtns_store");
		// Buy buttons at x = 8i - 16, so -8, 0 and 8, local to buybtns_store, which stands at the
		// origin.
		for (int i = 1; i <= 3; i++) Box(Go("BuyBtn" + i, i * 8 - 16, 0, 20, s.buybtns_store), 6, 3, 1);
		s.back_store = Go("back_store");
		Box(Go("BackBtn", -14, 8, 20, s.back_store), 4, 2, 1);
	}

	static void Setting()
	{
		GameObject go = Cam("settings");
		go.AddComponent<settings>();
		settingsnew s = go.AddComponent<settingsnew>();
		s.setting_bg = Go("setting_bg");
		s.homen_setting = Go("homen_setting");
		Box(Go("HomeBtn_Setting", -14, 8, 20, s.homen_setting), 4, 2, 1);
		s.sound_setting = Go("sound_setting");
		Gui("settingsBG", 0, 0);
		Gui("settingsTitle", .33f, .68f);
		Gui("stuntmania", .35f, .45f);
		Gui("production", .7f, .55f);
		Gui("timuzlogo", .6f, .35f);
		Gui("web", .35f, .36f);
		Gui("copyright", .35f, .3f);
		Gui("FB", .15f, .63f);
		Gui("G+", .21f, .55f);
		Gui("twitter", .27f, .47f);
		Gui("reset", .28f, .13f);
		Gui("mute", .4f, .13f).AddComponent<mute>();
		Gui("home", .52f, .13f);
		Gui("Selnedex", .64f, .13f);
	}

	static void Complete()
	{
		Go("levelcomplete").AddComponent<Levelcomplete>();
		Gui("BG", 0, 0);
		Gui("innerbox", .01f, .079f);
		Gui("leveltext", .06f, .8f);
		Gui("score", .32f, .51f);
		Gui("totalscore", .52f, .51f);
		Gui("scorebox", .32f, .43f);
		Gui("totalscorebox", .52f, .43f);
		// Below the screen: only the star earned slides up.
		for (int i = 1; i <= 3; i++) Gui(i + "star", .2f, -.2f);
		Gui("NoAddsBtn", .05f, .15f);
		Gui("home", .55f, .15f);
		Gui("retry", .67f, .15f);
		Gui("nextlevel", .79f, .15f);
	}

	// The vehicle (its front is -z) flies from Playerpos down to w4 at the origin; the parking spot
	// is ahead of it at (0, 0, -30), between the zones.
	static void Level()
	{
		Cam().AddComponent<newsmoothfollow>();
		Gui("tap", 0, 0);
		Gui("pause", .92f, .86f);
		GameObject p = Gui("pausescreen", .1f, .4f);
		p.AddComponent<pausescreen>();
		Gui("retry", 0, 0, p);
		Gui("mute", 0, 0, p).AddComponent<mute>();
		Gui("home", 0, 0, p);
		Gui("close", 0, 0, p);
		Gui("helpPop", .2f, .6f);
		Gui("driver", 0, 0);
		Go("Spotlight");
		Go("BackFire");
		// The destination box is far from the parking spot, at (-40, 0, -80).
		Box(Go("Destination8", -40, 0, -80), 4, 4, 4);
		Go("Playerpos", 0, 20, 40);
		// The waypoints step down from Playerpos: w1 (0, 15, 30), w2 (0, 10, 20), w3 (0, 5, 10),
		// w4 (0, 0, 0).
		for (int i = 1; i <= 4; i++) Go("w" + i, 0, 20 - 5 * i, 40 - 10 * i);
		multitouch m = Go("controls").AddComponent<multitouch>();
		// The pedals are children of controls, so they are hidden and shown together with it.
		m.accelerator = Gui("accelerator", .88f, .05f, m.gameObject, 128, 128).guiTexture;
		m.brake = Gui("brake", .76f, .05f, m.gameObject, 128, 128).guiTexture;
		Go("steeringwheel").AddComponent<steerworking>().wheelTexture = Tex("steeringwheel");
		changetexture c = Gui("gearset", .6f, .1f).AddComponent<changetexture>();
		// The gearset field points at the object's own GUITexture.
		c.gearset = c.guiTexture;
		c.gear = Go("gear", .6f, .1f);
		// The trigger zones are 2 deep, so front spans z -33.5 to -31.5 and back spans -28.5 to
		// -26.5, on either side of the spot at -30.
		Box(Go("front", 0, 0, -32.5f), 3, 3, 2, true).AddComponent<frontcheck>();
		Box(Go("back", 0, 0, -27.5f), 3, 3, 2, true).AddComponent<backcheck>();
		// A solid box beside the spot, spanning x 6 to 10.
		Box(Go("obstacle", 8, 0, -30), 4, 3, 4);
	}

	static GameObject Vehicle(string name)
	{
		GameObject v = Go(name);
		v.AddComponent<Rigidbody>();
		// The vehicle's own 2 x 1.5 x 4 box sits on the root with the Rigidbody.
		Box(v, 2, 1.5f, 4);
		// Four empty waypoint slots.
		v.AddComponent<waypoints>().waypoints1 = new Transform[4];
		JControlledCar car = v.AddComponent<JControlledCar>();
		car.wheels = new WheelData[4];
		for (int i = 0; i < 4; i++)
			car.wheels[i] = new WheelData { col = Go("wheel" + i, i % 2 * 2 - 1, -.5f, i < 2 ? -1.5f : 1.5f, v).AddComponent<WheelCollider>(), front = i < 2 };
		GameObject t = Go("truck", 0, 0, 0, v);
		Go("body", 0, 0, 0, t);
		Go("wings", 0, 0, 0, t);
		// The tail sits behind the body, toward +z.
		Go("tail", 0, 0, 2, t);
		Go("Driverposition", 0, 1, -1, v);
		return v;
	}
}
