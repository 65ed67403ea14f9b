// The host's part: builds the scenes Menu and InGame out of the game's scripts and wires their fields,
// as the engine's scene files would. Textures and sounds are blank placeholders with distinct names.
using UnityEngine;

public static class Scenes {
	/// <summary>Clears the scene and builds the named one; false when this project has no such scene.</summary>
	public static bool Load (string name) {
		if (name != "Menu" && name != "InGame")
			return false;
		Host.Clear();
		if (name == "Menu")
			Menu();
		else
			InGame();
		return true;
	}

	static GameObject Make (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null) {
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		o.transform.parent = parent ? parent.transform : null;
		return o;
	}

	static Texture2D Art (string name) { return new Texture2D { name = name }; }

	/// <summary>A GUITexture at (x, y) in screen fractions, w by h design pixels, with its own placeholder texture.</summary>
	static GUITexture Gui (string name, float x, float y, float w = 0, float h = 0, GameObject parent = null) {
		GUITexture gui = Make(name, x, y, 0, parent).AddComponent<GUITexture>();
		gui.texture = Art(name + "Texture");
		gui.pixelInset = new Rect(0, 0, w, h);
		return gui;
	}

	static AudioSource Sound (GameObject on, string clip) {
		AudioSource source = on.AddComponent<AudioSource>();
		source.clip = new AudioClip { name = clip };
		return source;
	}

	/// <summary>Buttons that tween in start where the de-tween leaves them, off screen.</summary>
	static void Menu () {
		Make("Main Camera", 0, 1, -10).tag = "MainCamera";
		Make("AdController").AddComponent<AdController>();
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.bg = Gui("Background", 0, 0);
		menu.panelGui = Gui("Panel", 0, 0);
		menu.titleGui = Gui("Title", 0.29f, 0.6f);
		menu.titleGui.color.a = 0;
		menu.titleGui.transform.localScale = new Vector3(-0.5f, -0.2f, 1);
		menu.tapToPlayGui = Gui("TapToPlay", -1.8f, 0.2f);
		menu.tapToPlayGui.gameObject.AddComponent<TweenScaler>();
		menu.playGui = Gui("Play", 1.41f, 0.05f);
		menu.homeGui = Gui("Home", 1.79f, 0.05f);
		menu.soundGui = Gui("Sound", -1.1f, 0.05f);
		menu.nextGui = Gui("Next", 1.88f, 0.45f);
		menu.preGui = Gui("Previous", -1.08f, 0.45f);
		menu.playbGui = menu.playGui.texture;
		menu.watchGui = Art("WatchVideoTexture");
		menu.lockGui = Art("LockTexture");
		menu.lockDetail = Make("LockDetail", 0.3f, 0.25f).AddComponent<GUIText>();
		float[] parked = { 0, 1.41f, 1.63f, 1.23f, 1.41f, 1.63f, 2.23f, 2.41f, 2.63f, 3.23f };
		menu.trucks = new GUITexture[10];
		for (int i = 1; i < 10; i++)
			menu.trucks[i] = Gui("Truck" + i, parked[i], i == 1 ? 0.34f : 0.44f);
	}

	static void InGame () {
		GameObject page = Make("PausePage");
		PausePage pause = page.AddComponent<PausePage>();
		Make("GameManager").AddComponent<GameManager>().pausePage = page;
		pause.pauseBox = Gui("PauseBox", 0.27f, 0.26f, 0, 0, page);
		pause.pauseTitle = Gui("PauseTitle", 0.425f, 0.65f, 0, 0, page);
		pause.homeGui = Gui("Home", 0.3f, 0.3f, 0, 0, page);
		pause.retryGui = Gui("Retry", 0.5f, 0.3f, 0, 0, page);
		pause.closeGui = Gui("Close", 0.7f, 0.66f, 0, 0, page);
		pause.adjustGraphic = Gui("AdjustGraphic", 0.355f, 0.45f, 0, 0, page);
		pause.adjustGraphicT = pause.adjustGraphic.texture;
		pause.resetGraphic = Art("ResetGraphicTexture");
		pause.messageText = Make("Message", 0.5f, 0.58f, 0, page).AddComponent<GUIText>();

		GameObject truck = Make("Truck");
		CarMain car = truck.AddComponent<CarMain>();
		GameObject camera = Make("Main Camera", 0, 5, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<TransporterCam>().targetObj = truck;
		foreach (string pedal in new[] { "Drive", "Reverse" }) {
			ButtonMe button = Gui(pedal, pedal == "Drive" ? 0.05f : 0.2f, 0.05f, 150, 150).gameObject.AddComponent<ButtonMe>();
			button.isRandD = pedal.Substring(0, 1);
			button.CarM = car;
			button.accelClip = Sound(button.gameObject, pedal + "Accel");
			button.breakClip = Sound(button.gameObject, pedal + "Brake");
		}
		Make("Wheel").AddComponent<steeringWheel>().texture = Art("WheelTexture");

		GameObject transport = Make("Transport");
		TransportHandler handler = transport.AddComponent<TransportHandler>();
		handler.TypeV = "mini";
		handler.Items = new GameObject[27];
		for (int i = 0; i < 27; i++) {
			handler.Items[i] = Make("Item" + i, 0, 0, 0, transport);
			handler.Items[i].SetActive(false);
		}

		// The AI car looks along +z; Ray2 turns 30 degrees left, Ray3 30 right. The boxes wait aside.
		GameObject ai = Make("AICar", 0, 0, 50);
		JAIController driver = ai.AddComponent<JAIController>();
		driver.m_Car = ai.AddComponent<CarControl>();
		driver.rayObj = Make("Ray1", 0, 0, 51, ai);
		driver.rayObj2 = Make("Ray2", -1.5f, 0, 51, ai);
		driver.rayObj2.transform.eulerAngles = new Vector3(0, -30, 0);
		driver.rayObj3 = Make("Ray3", 1.5f, 0, 51, ai);
		driver.rayObj3.transform.eulerAngles = new Vector3(0, 30, 0);
		foreach (string box in new[] { "IfTurnRight", "Obstacle" })
			Make(box, box == "Obstacle" ? 40 : -40, 0, 0).AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
	}
}
