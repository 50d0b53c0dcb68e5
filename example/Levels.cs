// The levels, built in code in place of Unity's scenes: objects named and wired as the scripts look
// them up. A public field left empty is filled, as in Unity's inspector, with the object of the field's
// name (its own children first) or that object's component of the field's type.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	public static void Build(int level)
	{
		switch (level)
		{
			case 0: Title(); break;
			case 1: Object("Loading", null, typeof(UILabel), typeof(loading)).GetComponent<UILabel>().text = "Loading..."; break;
			case 2: Menu(); break;
			case 3: Inventory(); break;
			default: Race(level == 5); break;
		}
		foreach (Component c in Engine.objects.SelectMany(o => o.components).ToList())
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.GetValue(c) != null || !(f.FieldType == typeof(GameObject) || f.FieldType.IsSubclassOf(typeof(Component)))) continue;
				GameObject o = Named(c.transform, f.Name) ?? Engine.objects.FirstOrDefault(x => x.name == f.Name);
				if (o != null) f.SetValue(c, f.FieldType == typeof(GameObject) ? o : o.components.FirstOrDefault(f.FieldType.IsInstanceOfType));
			}
	}

	static GameObject Named(Transform t, string name) =>
		t.children.Select(c => c.gameObject.name == name ? c.gameObject : Named(c, name)).FirstOrDefault(o => o != null);

	static GameObject Object(string name, GameObject parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component => Object(name, parent, typeof(T)).GetComponent<T>();

	static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel label = Add<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	static UIButton Button(string name, GameObject parent, params Action[] onClick)
	{
		UIButton button = Add<UIButton>(name, parent);
		button.onClick.AddRange(onClick);
		button.pressed = new Color(1, 0.6f, 0.2f, 1);
		return button;
	}

	static void Hide(params GameObject[] objects)
	{
		foreach (GameObject o in objects) o.SetActive(false);
	}

	static void Camera()
	{
		GameObject c = Object("Main Camera", null, typeof(Camera));
		c.tag = "MainCamera";
		c.transform.position = new Vector3(0, 0, -10);
		c.GetComponent<Camera>().orthographicSize = 240;
	}

	static GoogleMobileAdsScript Ads() => Add<GoogleMobileAdsScript>("GoogleAds");

	// The three car models, inactive; the shown one turns in the showroom.
	static GameObject[] Cars(GameObject parent, bool showroom) => Enumerable.Range(0, 3).Select(i =>
	{
		GameObject car = Object("Car" + i, parent, typeof(CARPROPERTIES));
		CARPROPERTIES p = car.GetComponent<CARPROPERTIES>();
		p.price = i == 2 ? 500 : 0;
		p.Speed = 160 + 40 * i;
		p.Acc = 30 + 20 * i;
		p.Suspension = 50 + 50 * i;
		if (showroom) car.AddComponent<CarRotate>();
		foreach (string part in new[] { "Car_Body", "Jant", "Disk" })
		{
			Material m = new Material { color = new Color(1, 1, 1, 1) };
			m.SetColor("_ReflectColor", new Color(0.5f, 0.5f, 0.5f, 1));
			Add<Renderer>(part, car).sharedMaterial = m;
		}
		car.SetActive(false);
		return car;
	}).ToArray();

	static void Title()
	{
		Camera();
		GameObject s = Object("ScriptObj", null, typeof(MainMenuStart), typeof(MyBackButtonController), typeof(MyI18N), typeof(MyGooglePlayManager));
		Add<UIPlaySound>("StartMusic");
		Label("PressToStart", null, "Touch to start").gameObject.AddComponent<MainPressClickTab>();
		UIButton googlePlay = Button("GooglePlayButton", null, () => s.GetComponent<MyGooglePlayManager>().Authenticate());
		googlePlay.gameObject.AddComponent<Collider>().size = new Vector3(200, 80, 1);
		googlePlay.transform.position = new Vector3(280, -180, 0);
		GameObject quit = Object("QuitMenu", null);
		MyBackButtonController back = s.GetComponent<MyBackButtonController>();
		Button("Yes", quit, back.Yes);
		Button("No", quit, back.No);
		Ads();
		Hide(googlePlay.gameObject, quit);
	}

	static void Menu()
	{
		GameObject s = Object("ScriptObj", null, typeof(GameMenu), typeof(GetMyCarStyle), typeof(MyBackButtonController), typeof(MyI18N), typeof(MyGooglePlayManager), typeof(OpenIABTest));
		GameMenu m = s.GetComponent<GameMenu>();
		MyGooglePlayManager googlePlay = s.GetComponent<MyGooglePlayManager>();
		OpenIABTest shop = s.GetComponent<OpenIABTest>();
		Ads();
		Add<AudioSource>("MenuMusic");
		Label("BestTime");
		Label("CurrentGold");
		Label("BestDriftLabel");
		Add<UISprite>("MusicIcon");
		Button("SoundButton", null, m.ToggleMenuSound);
		Button("TrackButton", null, m.TrackSelectMenu, () => m.ChangeColoredButton());
		Button("CarButton", null, m.CarSelectMenu, () => m.ChangeColoredButton());
		Button("GarageButton", null, m.CarGarageMenu, () => m.ChangeColoredButton());
		Button("OptionButton", null, m.OptionMenu, () => m.ChangeColoredButton());
		Button("ShopButton", null, m.ShopMenu);
		Object("BgImage", null);

		GameObject tracks = Object("TrackMenu", null, typeof(TrackList));
		TrackList list = tracks.GetComponent<TrackList>();
		list.Track = new[] { Object("Track1Panel", tracks), Object("ArenaPanel", tracks) };
		Button("NextTrack", tracks, list.NextTrack);
		Button("LastTrack", tracks, list.LastTrack);
		Button("Leaderboard", tracks, googlePlay.ShowTrack1HighScore);
		UIButtonMessage start = Add<UIButtonMessage>("StartTrack1", list.Track[0]);
		start.target = s;
		start.functionName = "StartGame";
		start = Add<UIButtonMessage>("StartArena", list.Track[1]);
		start.target = s;
		start.functionName = "StartGameArena";

		GameObject showroom = Object("CarSelect", null);
		m.CarList = Cars(showroom, true);
		GameObject select = Object("CarSelectMenuGUI", null);
		Label("PriceLabel", select);
		foreach (string slider in new[] { "SpeedSlider", "AccSlider", "SuspenSlider" }) Add<UISlider>(slider, select);
		Label("CarSelectCurrentGold", select);
		Button("SelectCarButton", select, m.SelectedCarOk);
		Button("BuyCarButton", select, m.BuyCar);
		GameObject notEnoughGold = Label("MessageCarSelect", select, "Not enough gold").gameObject;
		Button("CarLeft", select, m.SelectedCarLeft);
		Button("CarRight", select, m.SelectedCarRight);

		GameObject garage = Object("GarageMenuGUI", null);
		foreach (string part in new[] { "BodyButton", "JantButton", "DiskButton" }) Button(part, garage, m.ColorChangeObject);
		GameObject palette = Object("MyColorPalet", garage);
		foreach (var (name, color) in new[] { ("Red", new Color(1, 0, 0, 1)), ("Blue", new Color(0, 0, 1, 1)) })
		{
			UIButton c = Button(name, palette);
			c.hover = color;
			c.pressed = new Color(color.r / 2, color.g / 2, color.b / 2, 1);
			c.onClick.Add(() => m.ColorPalet(c));
		}
		Label("MyColorPaletInfoText", palette);
		Button("ModifyOk", palette, m.ModifyOkey);
		Button("ModifyCancel", palette, m.ModifyCancel);

		GameObject options = Object("OptionMenuGUI", null);
		Button("LanguageButton", options, s.GetComponent<MyI18N>().ChangeLanguage);
		Button("RateButton", options, googlePlay.RateIt);

		GameObject shopMenu = Object("ShopMenuGUI", null);
		Button("Buy20Gold", shopMenu, shop.Buy20Gold);
		Button("Buy70Gold", shopMenu, shop.Buy70Gold);
		Button("RemoveAds", shopMenu, shop.RemoveAds);
		Button("RestoreButton", shopMenu, shop.RestoreMyAllItems);
		GameObject message = Object("MessageMenu", shopMenu);
		Label("MessageText", message);
		Button("CloseButton", message, () => m.CloseParent(message));
		Hide(showroom, select, notEnoughGold, garage, options, shopMenu, message);
	}

	// The NGUI inventory example: equipment and storage slots over a character and a database.
	static void Inventory()
	{
		Camera();
		GameObject prefabs = Object("Prefabs", null);
		InvDatabase database = Add<InvDatabase>("Database");
		foreach (var (name, slot) in new[] { ("Sword", InvBaseItem.Slot.Weapon), ("Axe", InvBaseItem.Slot.Weapon), ("Armor", InvBaseItem.Slot.Body) })
			database.items.Add(new InvBaseItem { id = database.items.Count + 1, name = name, slot = slot, minItemLevel = 1, maxItemLevel = 5, attachment = Object(name + "Model", prefabs) });
		Hide(prefabs);

		GameObject character = Object("Character", null, typeof(InvEquipment), typeof(EquipItems));
		character.GetComponent<EquipItems>().itemIDs = new[] { 1, 3 };
		InvEquipment equipment = character.GetComponent<InvEquipment>();
		Add<EquipRandomItem>("EquipRandom").equipment = equipment;
		UIItemStorage storage = Add<UIItemStorage>("Storage");
		foreach (InvBaseItem.Slot slot in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Body })
		{
			InvAttachmentPoint point = Add<InvAttachmentPoint>(slot + "Point", character);
			point.slot = slot;
			point.transform.localPosition = new Vector3((int)slot, 1, 0);
			UIEquipmentSlot shown = Label(slot + "Slot").gameObject.AddComponent<UIEquipmentSlot>();
			shown.equipment = equipment;
			shown.slot = slot;
			shown.label = shown.GetComponent<UILabel>();
			UIStorageSlot stored = Label("StorageSlot" + ((int)slot - 1)).gameObject.AddComponent<UIStorageSlot>();
			stored.storage = storage;
			stored.slot = (int)slot - 1;
			stored.label = stored.GetComponent<UILabel>();
		}

		Object("topLeft", null).transform.position = new Vector3(-200, 120, 0);
		Object("bottomRight", null).transform.position = new Vector3(200, -120, 0);
		Object("ViewCamera", null, typeof(Camera), typeof(UIViewport)).GetComponent<UIViewport>().fullSize = 240;
	}

	// Level 4, the race, and level 5, the arena.
	static void Race(bool arena)
	{
		Camera();
		MyGooglePlayManager googlePlay = Add<MyGooglePlayManager>("ScriptObj");
		GoogleMobileAdsScript ads = Ads();
		GameObject car = Object("Car", null, typeof(Rigidbody), typeof(Collider), typeof(ErrorPoint), typeof(DriftPoint), typeof(SparkController),
			typeof(ReturnPosition), typeof(MyCarList), typeof(GetMyCarStyle), typeof(CarNosTime));
		car.transform.position = new Vector3(0, 0.5f, 0);
		car.GetComponent<MyCarList>().List = Cars(car, false);
		if (!arena)
		{
			car.AddComponent<LapController>();
			foreach (int i in new[] { 1, 2, 3 })
			{
				GameObject checkpoint = Object(i.ToString(), null, typeof(Collider));
				checkpoint.tag = "CheckPoint";
				checkpoint.transform.position = new Vector3(i == 2 ? 100 : 0, 0, i * 100);
			}
			Label("Lap", null, "LAP : 1 / 3");
			Object("WrongWay", null);
		}
		Object("Cone", null, typeof(Collider), typeof(Rigidbody), typeof(ReturnPosition)).transform.position = new Vector3(5, 0, 20);
		Object("driftpoint", null, typeof(Collider));
		Object("xbariyer", null, typeof(Collider));
		Add<UISprite>("NosFull");

		Timer timer = Add<Timer>("Timer");
		timer.TimeReverse = arena;
		UILabel time = Label("TimeText", timer.gameObject, "Time: 0:00");
		Label("StartTimeText", timer.gameObject);
		FinishMenu finish = Add<FinishMenu>("FinishMenu");
		finish.Arena = arena;
		finish.UseTimeText = time;
		finish.MyScoreScript = googlePlay;
		finish.MyGoogleAds = ads;
		foreach (string label in new[] { "TimeText", "DriftPointText", "DriftGoldText", "BestTimeText" }) Label(label, finish.gameObject);
		Button("Retry", finish.gameObject, finish.Retry);
		Button("MainMenu", finish.gameObject, finish.MainMenu);
		if (arena) Hide(finish.gameObject);

		KM speed = Label("Speed").gameObject.AddComponent<KM>();
		speed.LB = speed.GetComponent<UILabel>();
		speed.G = speed.gameObject.AddComponent<UISprite>();
		foreach (string name in new[] { "PerfectPoint", "DriftScore" })
		{
			DriftPointText drift = Label(name).gameObject.AddComponent<DriftPointText>();
			drift.DriftText = drift.GetComponent<UILabel>();
			drift.TextAnime = drift.gameObject.AddComponent<TweenScale>();
			drift.TextPos = drift.gameObject.AddComponent<TweenPosition>();
			drift.TextAnime.enabled = drift.TextPos.enabled = false;
			drift.TextAnime.onFinished.Add(drift.ReverseText);
			drift.TextPos.to = new Vector3(0, 50, 0);
			drift.transform.localScale = Vector3.zero;
			drift.myTimer = timer;
			if (arena && name == "DriftScore") drift.DriftPointShowArena = Label("PT");
		}

		OptionMenu option = Add<OptionMenu>("OptionMenu");
		GameObject menu = option.gameObject;
		Button("PauseButton", menu, option.Paused);
		GameObject pause = Object("PauseMenu", menu);
		Button("Resume", pause, option.Resume);
		Button("Quit", pause, option.QuitMenu);
		Button("Controls", pause, option.ShowControllerMenu);
		GameObject controls = Object("InputController", menu);
		Add<UISlider>("SensevitySlider", controls).onChange.Add(option.SetInputSensevity);
		Button("Defaults", controls, option.LoadingDefaultParameters);
		Button("Arrow", controls, option.InputArrowActive, option.ChangeColoredButton);
		Button("Acc", controls, option.InputAcceleratorActive, option.ChangeColoredButton);
		Button("Back", controls, option.ReturnPauseMenu);
		foreach (string name in new[] { "Throtle", "PowerMeter", "Accelerator" }) Object(name, menu);
		Hide(pause, controls);

		Label("SoundInfo", null, "Turn the sound on").gameObject.AddComponent<SoundInfo>();
		Add<TakeScreenShot>("ScreenShot");
		Add<MyReplay>("Replay").replayObj = car.transform;
		Add<MyAddMessageButton>("ResetCar").funcname = "Return";
		Label("ResetLabel", null, "Reset").gameObject.AddComponent<trposchange>().transform.position = new Vector3(100, 200, 0);
	}
}
