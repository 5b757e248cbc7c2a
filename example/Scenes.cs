// The host's scenes, one method each, named as GameNavigationController.GameState: each builds its
// objects and sets every public field of every component, as a Unity scene would. Missing art is a
// blank placeholder; fields that no step links to get new child objects named after the field.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	static readonly Vector3 One = new Vector3(1f, 1f, 1f);

	/// <summary>A fresh start: the managers, as a first scene would build them, then the main menu.</summary>
	public static void Boot()
	{
		Engine.Reset();
		Engine.RegisterScene("MainMenu", MainMenu);
		Engine.RegisterScene("SelectionScene", SelectionScene);
		Engine.RegisterScene("PlayScreen", PlayScreen);
		Engine.RegisterScene("FinalPanel", FinalPanel);
		Engine.RegisterScene("RateUs", RateUs);
		Engine.RegisterScene("PrivacyPolicy", PrivacyPolicy);
		Engine.Build(Managers);
		Application.LoadLevel("MainMenu");
		Engine.Step();
	}

	static void Managers()
	{
		GameObject manager = Obj("GameManager", null);
		manager.tag = "GameManager";
		manager.AddComponent<GameManager>().player = new Player();
		SoundManager sound = Obj("SoundManager", null).AddComponent<SoundManager>();
		sound.inGameLoopAudioSource = Obj("InGameLoop", sound.gameObject).AddComponent<AudioSource>();
		sound.isMultipleSounds = true;
		Fill(sound);
		GameObject camera = Obj("MainCamera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().orthographicSize = Screen.height / 2f;
		UnityEngine.Object.DontDestroyOnLoad(camera);
	}

	static void MainMenu()
	{
		MainMenuPanel menu = Obj("MainMenu", null).AddComponent<MainMenuPanel>();
		menu.playButton = Box(menu.gameObject, "PlayButton", 0f, -200f).GetComponent<BoxCollider>();
		Tween<TweenScale>(menu.playButton.gameObject, One, new Vector3(1.1f, 1.1f, 1f), true);
		Tween<TweenScale>(menu.playButton.gameObject, new Vector3(), One);
		Fill(menu);
	}

	static void SelectionScene()
	{
		Obj("SelectionScene", null).AddComponent<SelectionPanel>();
	}

	static void PrivacyPolicy()
	{
		Obj("PrivacyPolicy", null).AddComponent<PrivacyPolicyPanel>();
	}

	static void RateUs()
	{
		RateScript rate = Obj("RateUs", null).AddComponent<RateScript>();
		rate.starsRoot = Obj("Stars", rate.gameObject);
		for (int i = 1; i <= 5; i++) Obj(i.ToString(), rate.starsRoot, i * 60f - 180f, 0f).AddComponent<UITexture>();
		Fill(rate);
	}

	static void FinalPanel()
	{
		FinalPanel panel = Obj("FinalPanel", null).AddComponent<FinalPanel>();
		panel.offButton = new[] { Obj("ShareOff", panel.gameObject) };
		panel.onButton = new[] { Obj("ShareOn", panel.gameObject, 0f, 0f, false) };
		Fill(panel);
	}

	/// <summary>The treatment screen, laid out as ../shared/DESIGN.md "The treatment screen" says.</summary>
	static void PlayScreen()
	{
		GameObject root = Obj("PlayScreen", null);
		PlayScreenPanel panel = root.AddComponent<PlayScreenPanel>();
		UIProgressBar bar = panel.progressBar = Obj("ProgressBar", root, 0f, 290f).AddComponent<UIProgressBar>();
		panel.skeleton = new[] { new Sprite { name = "skeleton0" }, new Sprite { name = "skeleton3" } };
		panel.nurse = Tween<TweenPosition>(Obj("Nurse", root, 380f, 0f), new Vector3(600f, 0f, 0f), new Vector3(380f, 0f, 0f), true);

		GameObject patient = Obj("Patient", root);
		Target(patient, "ForeheadRedness", 0f, 240f);
		Target(patient, "EyeRedness1", -80f, 180f);
		Target(patient, "EyeRedness2", 80f, 180f);
		Target(patient, "Nosei", 0f, 120f);
		Target(patient, "NoseBalm", -80f, 120f);
		Target(patient, "FaceWater", 80f, 120f);
		Target(patient, "OpenMouth", 0f, 60f);
		Target(patient, "SyrupInMouth", -80f, 60f);
		Target(patient, "OnHeart", 0f, -20f);
		Target(patient, "Bruise1", -160f, -80f);
		Target(patient, "Bruise2", 160f, -80f);
		Target(patient, "Bruise3", 0f, -100f);
		for (int i = 1; i <= 5; i++) Target(patient, "Pimple" + i, i * 80f - 240f, -160f);
		Target(patient, "boneFiller", -240f, 0f).GetComponent<UITexture>().alpha = 0f;
		panel.faceSweating = new[] { Faded(patient, "FaceSweating1", -60f, 100f), Faded(patient, "FaceSweating2", 60f, 100f) };

		GameObject[] container = new GameObject[9];
		TweenPosition[] slide = new TweenPosition[9];
		for (int i = 1; i <= 8; i++)
		{
			container[i] = Obj("Container" + i, root, 0f, 0f, i == 1);
			slide[i] = Tween<TweenPosition>(container[i], new Vector3(), new Vector3(-630f, 0f, 0f));
		}

		Thermometer thermometer = Tool<Thermometer>(container[1], "Thermometer", -300f);
		Stethoscope stethoscope = Tool<Stethoscope>(container[1], "Stethoscope", -150f, true);
		thermometer.stethoScopeOnTray = stethoscope.GetComponent<BoxCollider>();
		thermometer.stethoScopeOnTrayScaling = stethoscope.GetComponent<TweenScale>();
		thermometer.stethoscopeGesture = stethoscope.gesture = Hidden("StethoscopeGesture", container[1]);
		stethoscope.container1 = slide[1];
		stethoscope.container2 = container[2];
		stethoscope.thermometerPos = thermometer.gameObject;
		stethoscope.stethoscopePos = stethoscope.gameObject;
		stethoscope.monitor = Obj("Monitor", container[1], 300f, 100f).AddComponent<UITexture>();
		Tween<TweenPosition>(stethoscope.monitor.gameObject, new Vector3(300f, 100f, 0f), new Vector3(600f, 100f, 0f));
		stethoscope.heartOnScreen = Obj("Heart", container[1], 300f, 100f, false);
		Obj("HeartBeat", stethoscope.heartOnScreen).AddComponent<UI2DSpriteAnimation>();
		stethoscope.progressBar = bar;
		Fill(thermometer, container[1]);
		Fill(stethoscope, container[1]);

		EyeDroper eyeDroper = Tool<EyeDroper>(container[2], "EyeDroper", -100f, true);
		Tween<TweenRotation>(eyeDroper.gameObject, new Vector3(), new Vector3(0f, 0f, 30f));
		Tween<TweenRotation>(eyeDroper.gameObject, new Vector3(), new Vector3(0f, 0f, -30f));
		eyeDroper.gesture = Hidden("EyeDropGesture", container[2]);
		eyeDroper.container2 = slide[2];
		eyeDroper.container3 = container[3];
		eyeDroper.container7 = container[7];
		eyeDroper.banadagePos = Obj("Bandages", container[2], -290f, -260f);
		TraySlides(eyeDroper.banadagePos);
		eyeDroper.eyeDroperPos = eyeDroper.gameObject;
		eyeDroper.nurse2 = Tween<TweenPosition>(Obj("Nurse2", container[2], 380f, 0f, false), new Vector3(600f, 0f, 0f), new Vector3(380f, 0f, 0f), true);
		eyeDroper.progressBar = bar;
		Fill(eyeDroper, container[2]);
		Bandage[] bandages = new Bandage[3];
		for (int i = 0; i < 3; i++) bandages[i] = Tool<Bandage>(eyeDroper.banadagePos, "Bandage" + (i + 1), i * 60f - 60f, false, 0f);
		bandages[2].gameObject.SetActive(false);
		foreach (Bandage bandage in bandages)
		{
			bandage.bowl = bandages[0].bowl;
			bandage.bowlFront = bandages[0].bowlFront;
			bandage.gesture = bandages[0].gesture;
			bandage.bandageScaling = bandage.GetComponent<TweenScale>();
			bandage.bandage3 = bandages[2].gameObject;
			bandage.eyeDropGesture = eyeDroper.gesture;
			bandage.eyeDropOnTray = eyeDroper.GetComponent<BoxCollider>();
			bandage.eyeDropOnTrayScaling = eyeDroper.GetComponent<TweenScale>();
			bandage.progressBar = bar;
			Fill(bandage, container[2]);
		}

		IcePack icePack = Tool<IcePack>(container[3], "IcePack", -300f);
		TissuePaper tissue = Tool<TissuePaper>(container[3], "TissuePaper", -150f, true);
		icePack.arrowPos = Tween<TweenPosition>(Obj("Arrow", container[3], 300f, 0f), new Vector3(300f, 156f, 0f), new Vector3(300f, 0f, 0f));
		icePack.arrowPos.onFinished = icePack.OnArrowFinished;
		icePack.tissueGesture = tissue.gesture = Hidden("TissueGesture", container[3]);
		icePack.tissueCol = tissue.GetComponent<BoxCollider>();
		tissue.tissueLastPos = tissue.transform.position;
		tissue.container3 = slide[3];
		tissue.container4 = container[4];
		tissue.icePackPos = icePack.gameObject;
		tissue.tissuePos = tissue.gameObject;
		tissue.progressBar = bar;
		Fill(icePack, container[3]);
		Fill(tissue, container[3]);

		panel.redButton = Box(container[4], "RedButton", 300f, -260f);
		panel.container4 = slide[4];
		panel.container5 = container[5];

		TissueSecond tissueSecond = Tool<TissueSecond>(container[5], "TissueSecond", -300f);
		tissueSecond.faceWater = panel.faceSweating;
		tissueSecond.tissueLastPos = tissueSecond.transform.position;
		tissueSecond.container5 = slide[5];
		tissueSecond.container6 = container[6];
		tissueSecond.progressBar = bar;
		Fill(tissueSecond, container[5]);

		NoseBalmDrop balm = Tool<NoseBalmDrop>(container[6], "NoseBalmDrop", -300f);
		Syrup syrup = Tool<Syrup>(container[6], "Syrup", -150f, true);
		Tween<TweenRotation>(syrup.gameObject, new Vector3(), new Vector3(0f, 0f, 45f));
		balm.balmOnNose = new[] { Faded(patient, "BalmOnNose1", -20f, 120f), Faded(patient, "BalmOnNose2", 20f, 120f) };
		balm.syrup = syrup.GetComponent<BoxCollider>();
		balm.noseBalmScaling = balm.GetComponent<TweenScale>();
		balm.syrupScaling = syrup.syrupScaling = syrup.GetComponent<TweenScale>();
		balm.syrupGesture = syrup.gesture = Hidden("SyrupGesture", container[6]);
		balm.progressBar = bar;
		syrup.syrup = Obj("SyrupOnSpoon", container[6], -150f, -220f);
		Tween<TweenScale>(syrup.syrup, One, new Vector3());
		Tween<TweenPosition>(syrup.syrup, new Vector3(-150f, -220f, 0f), new Vector3(-80f, 60f, 0f));
		syrup.noseBalmPos = balm.gameObject;
		syrup.syrupPos = syrup.gameObject;
		Fill(balm, container[6]);
		Fill(syrup, container[6]);

		UIEventTrigger paper = Tool<UIEventTrigger>(container[7], "PaperContainer", -300f);
		PimplePoper poper = Box(paper.gameObject, "PimplePoper", 0f, 0f).AddComponent<PimplePoper>();
		paper.onPress = poper.OnPimplePoperPressed;
		GameObject xrayPanel = Obj("XrayPanel", container[7], 0f, 0f, false);
		Target(xrayPanel, "Xray", 240f, 0f);
		XrayPos xray = Tool<XrayPos>(xrayPanel, "XrayMachine", 240f, false, -200f);
		UIEventTrigger scanner = xray.gameObject.AddComponent<UIEventTrigger>();
		scanner.onPress = xray.OnScannerPressed;
		scanner.onRelease = xray.OnScannerReleased;
		poper.paperContainer = paper.gameObject;
		poper.xRayContainer = xrayPanel;
		poper.poperLastPos = paper.transform.position;
		poper.progressBar = bar;
		xray.xrayPanel = xrayPanel;
		xray.container7 = slide[7];
		xray.container8 = container[8];
		xray.xrayMachine = xray.gameObject;
		Fill(poper, container[7]);
		xray.xrayZoomPanel = Hidden("XrayZoomPanel", root);
		Fill(xray, container[7]);
		UIViewport viewport = Obj("XrayCamera", root).AddComponent<UIViewport>();
		viewport.sourceCamera = Camera.main;
		viewport.topLeft = Obj("TopLeft", xray.gameObject, -40f, 40f).transform;
		viewport.bottomRight = Obj("BottomRight", xray.gameObject, 40f, -40f).transform;

		BoneFillerTube tube = Tool<BoneFillerTube>(container[8], "BoneFillerTube", -300f);
		BoneFillerDrop drop = Tool<BoneFillerDrop>(container[8], "BoneFillerDrop", -150f);
		drop.gameObject.SetActive(false);
		tube.boneFillerTube = tube.GetComponent<TweenScale>();
		tube.tube = tube.gameObject;
		tube.container8 = container[8];
		tube.drop = drop.gameObject;
		tube.dropGesture = drop.gesture = Hidden("DropGesture", container[8]);
		drop.tissueLastPos = drop.transform.position;
		drop.tube = tube.GetComponent<UITexture>();
		drop.tubeDrop = drop.GetComponent<UITexture>();
		drop.boneFillerTube = drop.GetComponent<TweenScale>();
		drop.container8 = slide[8];
		drop.progressBar = bar;
		Fill(tube, container[8]);
		Fill(drop, container[8]);
		Fill(panel);
	}

	static GameObject Obj(string name, GameObject parent, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		go.SetActive(active);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent, 0f, 0f, false);
		go.AddComponent<UITexture>();
		return go;
	}

	static UITexture Faded(GameObject parent, string name, float x, float y)
	{
		UITexture texture = Obj(name, parent, x, y).AddComponent<UITexture>();
		texture.alpha = 0f;
		return texture;
	}

	static GameObject Box(GameObject parent, string name, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y);
		go.AddComponent<UITexture>();
		go.AddComponent<BoxCollider>().size = new Vector3(40f, 40f, 1f);
		return go;
	}

	/// <summary>A place on the patient that a tool is dragged onto, tagged with its name less the number.</summary>
	static GameObject Target(GameObject parent, string name, float x, float y)
	{
		GameObject go = Box(parent, name, x, y);
		go.tag = name.TrimEnd('1', '2', '3', '4', '5');
		return go;
	}

	/// <summary>A tool on the tray: collider off and no pulse while locked; [0] moves it, [1] slides it off the tray.</summary>
	static T Tool<T>(GameObject parent, string name, float x, bool locked = false, float y = -260f) where T : Component
	{
		GameObject go = Box(parent, name, x, y);
		go.GetComponent<BoxCollider>().enabled = !locked;
		go.AddComponent<UIDragObject>();
		go.AddComponent<ToolController>();
		Tween<TweenScale>(go, One, new Vector3(1.1f, 1.1f, 1f), !locked);
		TraySlides(go);
		return go.AddComponent<T>();
	}

	static void TraySlides(GameObject go)
	{
		Vector3 place = go.transform.localPosition;
		Tween<TweenPosition>(go, place, place);
		Tween<TweenPosition>(go, place, place + new Vector3(0f, -300f, 0f));
	}

	static T Tween<T>(GameObject go, Vector3 from, Vector3 to, bool playing = false) where T : UITweener
	{
		T tween = go.AddComponent<T>();
		tween.from = from;
		tween.to = to;
		tween.enabled = playing;
		return tween;
	}

	/// <summary>Sets each public field left empty: an asset, or a new child object named after the field.</summary>
	static void Fill(MonoBehaviour script, GameObject parent = null)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
			if (field.GetValue(script) == null) field.SetValue(script, Make(field.FieldType, field.Name, parent ?? script.gameObject));
	}

	static object Make(Type type, string name, GameObject parent)
	{
		if (type.IsArray)
		{
			Array items = Array.CreateInstance(type.GetElementType(), 4);
			for (int i = 0; i < items.Length; i++) items.SetValue(Make(type.GetElementType(), name + i, parent), i);
			return items;
		}
		if (type == typeof(GameObject)) return Hidden(name, parent);
		if (!typeof(Component).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		Component component = Obj(name, parent).AddComponent(type);
		if (component is UITweener tween) tween.enabled = false;
		return component;
	}
}
