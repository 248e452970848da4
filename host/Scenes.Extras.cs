using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The scripts no scene file places, added to the scene just built where their job is: the platform switch,
		// screen layout, messages and effects.
		static partial void AddExtras(string sceneName)
		{
			switch (sceneName) {
			case "PRELOADER":
				Add<Logger>(GameObject.Find("Game"));
				GameObject cursor = Resources.Load("Prefabs/cursor", typeof(GameObject)) as GameObject;
				if (cursor)
					Add<GfxCursorRot>(cursor).Speed = 2;
				break;
			case "SlotsMenu":
				ExtraLayout("DeleteSlot", TextureAligment.lowerLeft, 20, 20);
				ExtraLayout("AppQuit", TextureAligment.lowerRight, -20, 20);
				Add<OffIfIPhone>(ExtraNamed("AppQuit"));
				ScreenDependentTexture help = ExtraLayout("HelpBG", TextureAligment.middleCenter, 0, 0);
				help.isHelpBG = true;
				help.textureSizeMultiplier = new Vector2(1, 0.85f);
				foreach (GameObject go in Engine.SceneObjects())
					if (go.name == "PLAY")
						ExtraTranslate(go);
				break;
			case "MainMenu":
				ExtraLayout("HelpButton", TextureAligment.upperRight, -20, -20).isHelpButton = true;
				ExtraLayout("GeneLabButton", TextureAligment.lowerRight, -20, 20);
				ExtraLayout("BackToSlot", TextureAligment.upperLeft, 20, -20);
				GameObject play = ExtraNamed("Play");
				ExtraTranslate(play);
				GUITexture frame = Add<GUITexture>(Obj("PlayFrame"));
				frame.texture = Tex();
				frame.pixelInset = new Rect(0, 0, 200, 80);
				Add<ScreenDependentWorldPointToGUI>(frame.gameObject).positionToCast = play.transform;
				GUIText stats = ExtraLabel("MenuStats", null, "", 0, 0);
				Add<MenuStats>(stats.gameObject);
				ScreenDependentText statsPlace = Add<ScreenDependentText>(stats.gameObject);
				statsPlace._textureAligment = TextureAligment.lowerRight;
				statsPlace.pixelOffset = new Vector2(-200, 120);
				break;
			case "GeneLab":
				ExtraLayout("BackToMM", TextureAligment.upperLeft, 20, -20);
				GUIText title = ExtraLabel("GeneLabTitle", null, "GeneLab", 0, 0);
				Add<ScreenDependentWorldPointToGUIText>(title.gameObject).positionToCast = Obj("TitlePoint", ExtraNamed("GeneHUD"), new Vector3(0, 2, 0)).transform;
				break;
			case "Level1":
				ExtrasLevel1();
				break;
			case "Tutorial":
			case "Boss":
				if (Camera.main)
					ExtraPlatform(Camera.main.gameObject, null, null);
				break;
			}
		}

		static void ExtrasLevel1()
		{
			BGadjust bg = LevelRig.GetComponent<BGadjust>();
			Add<AnimateUV>(bg.bgFX1);
			ExtraPlatform(LevelCamera, bg.bgFX1, bg.bgFX2);
			ExtraLayout("PauseButton", TextureAligment.upperRight, -20, -20);
			ExtraLayout("SpecieCounter", TextureAligment.lowerCenter, 0, 10);
			ShowCountOnPause count = LevelCounter.GetComponent<ShowCountOnPause>();
			ChangeCounterMenuOnIPhone counter = Add<ChangeCounterMenuOnIPhone>(LevelCounter);
			counter.tex = Tex();
			counter.red = count.Red;
			counter.green = count.Green;
			counter.blue = count.Blue;

			GameObject hud = ExtraNamed("HUD"), menu = LevelGUI.PauseMenu;
			MovePauseMenuOnIPhone move = Add<MovePauseMenuOnIPhone>(hud);
			move.background = ExtraNamed("PauseBG").guiTexture;
			move.continueTexture = ExtraNamed("BackButton").guiTexture;
			move.quitTexture = ExtraNamed("QuitButton").guiTexture;
			move.gamePausedText = ExtraLabel("GamePausedText", menu, "Paused", 0, 620);
			Add<CenterOnXGuiText>(move.gamePausedText.gameObject);
			move.continueText = ExtraLabel("ContinueText", menu, "Resume", 0, 0);
			move.quitText = ExtraLabel("QuitText", menu, "Quit", 0, 0);
			Add<ScreenDependentText>(move.continueText.gameObject).pixelOffset = new Vector2(0, 206);
			Add<ScreenDependentText>(move.quitText.gameObject).pixelOffset = new Vector2(0, 126);
			move.continueText.GetComponent<ScreenDependentText>()._textureAligment = move.quitText.GetComponent<ScreenDependentText>()._textureAligment = TextureAligment.middleCenter;
			Add<OffIfIPhone>(ExtraNamed("AppQuit"));
			Add<PosTextInMiddle>(ExtraLabel("AllEatenText", LevelGUI.ZeroSpecieMenu, "AllEaten", 0, 0).gameObject);

			GameObject info = Obj("InfoBox", hud);
			GUITexture icon = Add<GUITexture>(info);
			icon.texture = Tex();
			icon.pixelInset = new Rect(10, 600, 64, 64);
			Add<GUIText>(info).pixelOffset = new Vector2(84, 640);
			Add<InfoBox>(info);
			Add<HUDObjectPositionLeft>(info);

			GUITexture hintBG = Add<GUITexture>(Obj("InGameHintBG", hud));
			hintBG.texture = Tex();
			hintBG.pixelInset = new Rect(0, 0, 800, 50);
			ScreenDependentTexture hintPlace = Add<ScreenDependentTexture>(hintBG.gameObject);
			hintPlace._textureAligment = TextureAligment.lowerCenter;
			hintPlace.pixelOffset = new Vector2(0, 64);
			GUIText hint = ExtraLabel("InGameHint", hud, "", 0, 0);
			Add<HintManager>(hint.gameObject).hints = new string[] { "Hint1", "Hint2", "Hint3", "Hint4", "Hint5", "Hint6" };
			Add<InGameHint>(hint.gameObject).inGameHintBG = hintBG;
			ScreenDependentText hintText = Add<ScreenDependentText>(hint.gameObject);
			hintText._textureAligment = TextureAligment.lowerCenter;
			hintText.pixelOffset = new Vector2(0, 89);

			SmokeFarter farter = Object.FindObjectOfType(typeof(SmokeFarter)) as SmokeFarter;
			if (farter) {
				Add<AudioSource>(farter.smokeCloudPrefab).clip = Clip();
				Add<MyPitch>(farter.smokeCloudPrefab);
			}
			SpawnManager spawn = Object.FindObjectOfType(typeof(SpawnManager)) as SpawnManager;
			foreach (GameObject prefab in new GameObject[] { spawn.redPrefab, spawn.greenPrefab, spawn.bluePrefab })
				Add<RecyclerForNewElements>(prefab);
		}

		// Fog and quality per platform on the camera; weaker devices turn off the moving background FX.
		static void ExtraPlatform(GameObject cam, GameObject fx, GameObject fxObject)
		{
			Add<CameraRenderingSettings>(cam);
			PlatformDependent platform = Add<PlatformDependent>(Obj("PlatformDependent"));
			platform.iphone = ExtraHolder(QualityLevel.Fastest, false, false, fx, fxObject);
			platform.iphone4gen = ExtraHolder(QualityLevel.Simple, true, false, fx, fxObject);
			platform.ipad1 = ExtraHolder(QualityLevel.Simple, true, false, fx, fxObject);
			platform.ipad2 = ExtraHolder(QualityLevel.Good, true, true, fx, fxObject);
			platform.android = ExtraHolder(QualityLevel.Fast, false, false, fx, fxObject);
			platform.editor = ExtraHolder(QualityLevel.Fantastic, true, true, fx, fxObject);
		}

		static ObjectHolder ExtraHolder(QualityLevel quality, bool fog, bool on, GameObject fx, GameObject fxObject)
		{
			ObjectHolder holder = new ObjectHolder();
			holder.quality = quality;
			holder.enableFog = fog;
			holder.componentsInGameObject = new ComponentSwitch[0];
			holder.gameObjects = new GameObjectSwitch[0];
			if (fx) {
				ComponentSwitch components = new ComponentSwitch();
				components.parentGameObject = fx;
				components.components = new ComponentsInParent[] { new ComponentsInParent(), new ComponentsInParent() };
				components.components[0].componentName = "AnimateUV";
				components.components[1].componentName = "MeshRenderer";
				components.components[0].active = components.components[1].active = on;
				holder.componentsInGameObject = new ComponentSwitch[] { components };
				GameObjectSwitch objects = new GameObjectSwitch();
				objects.gameObject = fxObject;
				objects.active = on;
				holder.gameObjects = new GameObjectSwitch[] { objects };
			}
			return holder;
		}

		// An object of the scene by name, also an inactive one.
		static GameObject ExtraNamed(string name)
		{
			return Engine.SceneObjects().Find(go => go && go.name == name);
		}

		static ScreenDependentTexture ExtraLayout(string name, TextureAligment alignment, float x, float y)
		{
			ScreenDependentTexture layout = Add<ScreenDependentTexture>(ExtraNamed(name));
			layout._textureAligment = alignment;
			layout.pixelOffset = new Vector2(x, y);
			return layout;
		}

		// A GUIText placed by its pixel offset, its text a Dict key that GUITextGetFromDict translates.
		static GUIText ExtraLabel(string name, GameObject parent, string key, float x, float y)
		{
			GameObject go = Obj(name, parent);
			go.transform.position = Vector3.zero;
			GUIText text = Add<GUIText>(go);
			text.text = key;
			text.pixelOffset = new Vector2(x, y);
			if (key != "")
				Add<GUITextGetFromDict>(go);
			return text;
		}

		static void ExtraTranslate(GameObject go)
		{
			go.GetComponent<TextMesh>().text = "Play";
			Add<TranslateMeshText>(go);
		}
	}
}
