using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 2: the level select (tutorial, a normal level, the boss), the gene lab, back to the slots, help.
		static partial void BuildMainMenu()
		{
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 0, -20));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			LevelInformation info = Add<LevelInformation>(cam);
			info.mainMenu = true;
			info.levelsDeep = 1;
			GUIScript gui = Add<GUIScript>(cam);

			GameObject help = Obj("Help");
			Button<GUITexture>("HelpBG", help, 112, 84, 800, 600);
			CloseGameObjectButton close = Button<CloseGameObjectButton>("CloseHelpButton", help, 848, 620, 48, 48).GetComponent<CloseGameObjectButton>();
			close.gObject = help;
			gui.helpObject = help;
			gui.helpElements = new HUDObject[] { close };

			GameObject buttons = Obj("Buttons");
			HelpButton helpButton = Button<HelpButton>("HelpButton", buttons, 20, 20, 64, 64).GetComponent<HelpButton>();
			helpButton.helpGui = help;
			gui.Layer1 = new HUDObject[] {
				Button<GeneLabButton>("GeneLabButton", buttons, 940, 20, 64, 64).GetComponent<GeneLabButton>(),
				Button<BackToSlot>("BackToSlot", buttons, 20, 684, 64, 64).GetComponent<BackToSlot>(),
				helpButton
			};

			GameObject plane = Obj("Menu Plane", null, new Vector3(0, 0, 6));
			Mesh(plane);
			Add<MenuPlane>(plane);
			GameObject miniHexes = Obj("MiniHexes");
			GameObject menuAnim = Obj("menuAnim", miniHexes, new Vector3(0, 0, 5));
			for (int i = 0; i < 3; i++)
				Mesh(Obj("miniHex" + i, menuAnim, new Vector3(-9 + 9 * i, -6, 0)));
			Prefab(miniHexes);
			MenuInstantiate instantiate = Add<MenuInstantiate>(Obj("MenuInstantiate"));
			instantiate.iphone = instantiate.retina = instantiate.ipad = miniHexes;

			GameObject menu = Obj("Hexagons");
			ColorPickerForGlow picker = Add<ColorPickerForGlow>(menu);
			picker.normalLevelTexture = Tex();
			picker.unavilableLevelTexture = Tex();
			picker.passsedLevelTexture = Tex();
			MenuSoundPlayer sound = Add<MenuSoundPlayer>(menu);
			Add<AudioSource>(menu);
			Add<AudioSource>(menu);
			sound.availableLevel = Clip();
			sound.unavailableLevel = Clip();
			sound.fadeOutSound = Clip();
			GameObject title = Obj("LevelName", menu, new Vector3(0, 5, 3));
			TextMesh line1 = Add<TextMesh>(title);
			MeshRenderer font = Mesh(title);
			GameObject play = Obj("Play", menu, new Vector3(0, -5, 2.5f));
			Add<TextMesh>(play).text = "PLAY";
			Box(play, new Vector3(6, 2, 1), 10);

			// level index in Head.completedLevel: Tutorial 0, Level1 1 (needs the tutorial), Boss 2 (needs Level1)
			string[] levels = { "Tutorial", "Level1", "Boss" };
			HexagonButton[] hexes = new HexagonButton[3];
			for (int i = 0; i < 3; i++) {
				GameObject go = Obj(levels[i], menu, new Vector3(-6 + 6 * i, 0, 3));
				Mesh(go);
				Box(go, new Vector3(4, 4, 1), 8);
				HexagonButton hex = hexes[i] = Add<HexagonButton>(go);
				hex.level = levels[i];
				hex.isTutorial = i == 0;
				hex.previousLevel = i - 1;
				hex.thisLevel = i;
				hex.glow = Obj("Glow", go, new Vector3(0, 0, 0.2f));
				hex.renderers = new MeshRenderer[] { Mesh(hex.glow) };
				hex.fontsRenderers = new MeshRenderer[] { font };
				hex.line1 = line1;
				hex.biggerHex = Obj("BiggerHex", go, new Vector3(0, 0, -0.5f)).transform;
				Mesh(hex.biggerHex.gameObject);
				hex.shadowRenderer = Mesh(Obj("Shadow", go, new Vector3(0.3f, -0.3f, 0.5f)));
				hex.buttonTexture = new Texture2D(64, 64);
			}
			for (int i = 0; i < 3; i++)
				hexes[i].otherButtons = new HexagonButton[] { hexes[(i + 1) % 3], hexes[(i + 2) % 3] };
			Add<LevelSelector>(menu).hexButtons = hexes;

			// taps beside the hexagons land here (GUIScript looks for a HexagonButton two parents up)
			Box(Obj("Backdrop", Obj("Holder", Obj("Background")), new Vector3(0, 0, 8)), new Vector3(200, 200, 1), 8);

			GameObject hint = Obj("HintText", null, new Vector3(0.5f, 0.15f, 0));
			Add<GUIText>(hint);
			Add<HintTextSlotMenu>(hint);
			GameObject name = Obj("NameText", null, new Vector3(0.5f, 0.9f, 0));
			Add<GUIText>(name);
			NameTextSlotMenu nameText = Add<NameTextSlotMenu>(name);
			nameText.isMainMenu = true;
			nameText.onAwake = true;
			nameText.shadowRenderer = Mesh(Obj("Shadow", name));
		}
	}
}
