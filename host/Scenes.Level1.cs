using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Handles for the parts added to the level later: LevelCamera (main camera: LevelInformation, OneActivator,
		// GUIScript LevelGUI) behind LevelRig (CamHandler, the tap plane), LevelLayers (depth layers at z 0, 10, 20),
		// LevelCounter (ShowCountOnPause, a GUITexture with texts).
		public static GameObject LevelRig, LevelCamera, LevelCounter;
		public static GameObject[] LevelLayers;
		public static GUIScript LevelGUI;

		static partial void AddLevelHazards(GameObject levelRoot);
		static partial void AddPauseMenu(GameObject levelRoot, GUIScript gui);

		// Scene 6: a normal level, completed-level index 1; species in three depth layers.
		static partial void BuildLevel1()
		{
			GameObject root = Obj("Level");
			LevelCamera = CameraRig(root);
			LevelRig = LevelCamera.transform.parent.gameObject;
			OneActivator activator = Add<OneActivator>(LevelCamera);
			LevelGUI = Add<GUIScript>(LevelCamera);
			Mesh(Obj("greenEatFX", LevelRig)).enabled = false;

			BGadjust bg = Add<BGadjust>(LevelRig);
			bg.background = Obj("Background", LevelRig, new Vector3(0, 0, 60));
			Mesh(bg.background);
			bg.outColor = bg.outFXColor = new Color(0.1f, 0.2f, 0.4f, 1);
			bg.inColor = bg.inFXColor = new Color(0.3f, 0, 0.2f, 1);
			bg.bgFX1 = BgFX("BgFX1", root, 40);
			bg.bgFX2 = BgFX("BgFX2", root, 45);

			LevelLayers = new GameObject[3];
			for (int i = 0; i < 3; i++)
				LevelLayers[i] = Obj("Layer" + (i + 1), root, new Vector3(0, 0, 10 * i));
			activator.layers = LevelLayers;

			GameObject reds = Group("RedGroup", LevelLayers[0], new Vector3(0, 8, 0));
			for (int i = 0; i < 5; i++)
				Species("Red" + i, reds, new Vector3(-8 + 4 * i, 0, 0), "Red", 4, 0, 0, i == 4 ? 2 : 0);

			GameObject greens = Group("GreenGroup", LevelLayers[0], new Vector3(-12, -6, 0));
			Specie big = Species("BigGreen", greens, Vector3.zero, "Green", 0, 6, 0, 0);
			Add<BigElementEatenLast>(big.gameObject).elements = new GameObject[] {
				Species("Green0", greens, new Vector3(-4, 0, 0), "Green", 0, 2, 0, 0).gameObject,
				Species("Green1", greens, new Vector3(4, 0, 0), "Green", 0, 2, 0, 1).gameObject
			};

			GameObject blues = Obj("BlueGroup", LevelLayers[0], new Vector3(12, -6, 0));
			GameObject activator2 = Obj("Activator", Obj("Holder", blues));
			Mesh(activator2);
			Add<Activator2>(activator2);
			Specie blue0 = Species("Blue0", blues, new Vector3(-4, 0, 0), "Blue", 0, 0, 3, 0);
			Species("Blue1", blues, Vector3.zero, "Blue", 0, 0, 3, 0).eatFirst = new Specie[] { blue0 };
			Species("Blue2", blues, new Vector3(4, 0, 0), "Blue", 0, 0, 4, 0).minLevel = 1;

			GameObject jelly = Group("Jellyfish", LevelLayers[0], new Vector3(0, -14, 0));
			jelly.tag = "Blue";
			PLCelementKeeper keeper = Add<PLCelementKeeper>(jelly);
			keeper.specificSpecie = SpecificSpecie.Jellyfish;
			keeper.elements = new GameObject[] {
				Species("JellyPart0", jelly, new Vector3(-2, 0, 0), null, 0, 0, 2, 0).gameObject,
				Species("JellyPart1", jelly, new Vector3(2, 0, 0), null, 0, 0, 2, 0).gameObject
			};
			PlayerLikeCreature creature = Add<PlayerLikeCreature>(Obj("Creature", jelly));
			creature.chain = Add<Chain>(Obj("CreatureTail", jelly));
			creature.chain.parent = creature.transform;
			creature.chain.chainElements = new ChainElement[] { Add<ChainElement>(Obj("Part", jelly)), Add<ChainElement>(Obj("Part", jelly)) };

			Add<SpawnRemains>(Obj("Remains", Group("RemainsGroup", LevelLayers[0], new Vector3(-14, 8, 0)))).power = 0.1f;
			SpawnManager spawn = Add<SpawnManager>(Obj("SpawnManager", root));
			spawn.redPrefab = Prefab(Species("SmallRed", null, Vector3.zero, null, 1, 0, 0, 0, true).gameObject);
			spawn.greenPrefab = Prefab(Species("SmallGreen", null, Vector3.zero, null, 0, 1, 0, 0, true).gameObject);
			spawn.bluePrefab = Prefab(Species("SmallBlue", null, Vector3.zero, null, 0, 0, 1, 0, true).gameObject);

			Species("DeepRed", Group("DeepGroup", LevelLayers[1], new Vector3(6, 6, 0)), Vector3.zero, "Red", 3, 0, 0, 0).minLevel = 1;
			GameObject deepest = Group("DeepestGroup", LevelLayers[2], new Vector3(-6, -6, 0));
			Species("DeepestGreen", deepest, Vector3.zero, "Green", 0, 3, 0, 0);
			Species("DeepestBlue", deepest, new Vector3(4, 0, 0), "Blue", 0, 0, 3, 0);

			BuildLevelHUD(root);
			AddLevelHazards(root);
			AddPauseMenu(root, LevelGUI);
		}

		// Layer 1 (the pause button), notifications, the debug texts, the species counter, the zero-species menu.
		static void BuildLevelHUD(GameObject root)
		{
			GameObject hud = Obj("HUD", root);
			AddPauseButton(LevelGUI, hud);

			GameObject note = Obj("Notification", hud);
			Notification notification = Add<Notification>(note);
			notification.bigBackground = Button<GUITexture>("BigBackground", note, 212, 334, 600, 100);
			notification.bigText = Text("BigText", note, 0.5f, 0.55f);
			notification.bigRest = Text("BigRest", note, 0.5f, 0.48f);
			notification.smallBackground = Button<GUITexture>("SmallBackground", note, 312, 600, 400, 60);
			notification.smallText = Text("SmallText", note, 0.5f, 0.82f);

			GUIDebug debug = Add<GUIDebug>(Obj("GUIDebug", hud));
			debug.redPoints = Text("RedPoints", debug.gameObject, 0.02f, 0.98f);
			debug.greenPoints = Text("GreenPoints", debug.gameObject, 0.02f, 0.95f);
			debug.bluePoints = Text("BluePoints", debug.gameObject, 0.02f, 0.92f);
			debug.subLevel = Text("SubLevelText", debug.gameObject, 0.02f, 0.89f);
			debug.gen = Text("GenText", debug.gameObject, 0.02f, 0.86f);
			debug.boldSegments = Text("BoldText", debug.gameObject, 0.02f, 0.83f);

			Add<LevelSpecieCounter>(root).level = 1;
			LevelCounter = Button<ShowCountOnPause>("SpecieCounter", hud, 312, 10, 400, 48).gameObject;
			ShowCountOnPause count = LevelCounter.GetComponent<ShowCountOnPause>();
			count.Red = Text("RedCount", LevelCounter, 0.35f, 0.04f);
			count.Green = Text("GreenCount", LevelCounter, 0.5f, 0.04f);
			count.Blue = Text("BlueCount", LevelCounter, 0.65f, 0.04f);

			GameObject zero = Obj("ZeroSpeciesMenu", hud);
			Add<ZeroSpeciesMenuInstance>(zero);
			Button<GUITexture>("ZeroSpeciesBG", zero, 262, 234, 500, 300);
			Text("ZeroSpeciesText", zero, 0.5f, 0.6f).text = "0";
			LevelGUI.ZeroSpecieMenu = zero;
			LevelGUI.WhenZeroSpeciesMenu = new HUDObject[] { Button<QuitButton>("ZeroSpeciesQuitButton", zero, 448, 280, 128, 64).GetComponent<QuitButton>() };
		}

		// GUIScript.Layer1: the level's pause button.
		static void AddPauseButton(GUIScript gui, GameObject hud)
		{
			gui.Layer1 = new HUDObject[] { Button<PauseButton>("PauseButton", hud, 940, 684, 64, 64).GetComponent<PauseButton>() };
		}

		static GameObject BgFX(string name, GameObject root, float offset)
		{
			GameObject fx = Obj(name, root, new Vector3(0, 0, offset));
			Mesh(fx);
			BgFXzPos pos = Add<BgFXzPos>(fx);
			pos.parent = LevelRig;
			pos.offset = -offset;
			return fx;
		}

		// A group that its Activator switches on while the camera sees it.
		static GameObject Group(string name, GameObject layer, Vector3 pos)
		{
			GameObject group = Obj(name, layer, pos);
			GameObject activator = Obj("Activator", group);
			Mesh(activator);
			Add<Activator>(activator);
			return group;
		}

		static Specie Species(string name, GameObject parent, Vector3 pos, string tag, int red, int green, int blue, int white, bool small = false)
		{
			GameObject go = Obj(name, parent, pos);
			if (tag != null)
				go.tag = tag;
			Mesh(go);
			Add<SphereCollider>(go).isTrigger = true;
			Specie specie = small ? Add<SpecieSmall>(go) : Add<Specie>(go);
			specie.redS = red;
			specie.greenS = green;
			specie.blueS = blue;
			specie.whiteS = white;
			return specie;
		}

		static GUIText Text(string name, GameObject parent, float x, float y)
		{
			GameObject go = Obj(name, parent);
			go.transform.position = new Vector3(x, y, 0);
			return Add<GUIText>(go);
		}
	}
}
