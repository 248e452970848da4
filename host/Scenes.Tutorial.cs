using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 5: the tutorial (completed-level index 0): the text panel in front of the camera, its button panels,
		// the species it spawns and the two species roots (depth layers 1 and 3) with their Activators.
		static partial void BuildTutorial()
		{
			GameObject cam = CameraRig(Obj("TutorialLevel"));
			LevelInformation info = cam.GetComponent<LevelInformation>();
			info.tutorial = true;
			info.tutorialDesiredLevel = 1;
			OneActivator depth = Add<OneActivator>(cam);
			GUIScript gui = Add<GUIScript>(cam);

			depth.layers = new GameObject[3];
			for (int i = 0; i < 3; i++)
				depth.layers[i] = Obj("Layer" + (i + 1), null, new Vector3(0, 0, 10 * i));

			GameObject tutorial = Obj("Tutorial", null, new Vector3(0, 3, -5));
			TutorialNew t = Add<TutorialNew>(tutorial);
			Add<AudioSource>(tutorial).clip = Clip();
			Add<TutorialParent>(tutorial).TutorialGameObject = tutorial.transform;
			t.background = Mesh(Obj("TextBackground", tutorial));
			GameObject text = Obj("TutorialText", tutorial, new Vector3(0, 0, -0.1f));
			t.textMesh = Add<TextMesh>(text);
			Mesh(text);

			GameObject hud = Obj("HUD");
			AddPauseButton(gui, hud);
			t.askControl = Add<TutorialFade>(Obj("AskControl", hud)).gameObject;
			t.knowButton = TutorialButton<KnowButton>("KnowButton", t.askControl, 292);
			t.dontKnowButton = TutorialButton<DontKnowButton>("DontKnowButton", t.askControl, 532);
			t.accept = Add<TutorialFade>(Obj("Accept", hud)).gameObject;
			t.acceptButton = TutorialButton<AcceptButton>("AcceptButton", t.accept, 412);
			t.controlChoose = Add<TutorialFade>(Obj("ControlChoose", hud)).gameObject;
			t.fingerButton = TutorialButton<FingerButton>("FingerButton", t.controlChoose, 292);
			t.gyroscopicButton = TutorialButton<GyroscopicButton>("GyroscopicButton", t.controlChoose, 532);
			t.leave = Add<TutorialFade>(Obj("Leave", hud)).gameObject;
			t.leaveButton = TutorialButton<QuitButton>("LeaveButton", t.leave, 412);

			t.speciesRootLvl1 = SpeciesRoot("SpeciesRootLvl1", depth.layers[0]);
			t.speciesRootLvl3 = SpeciesRoot("SpeciesRootLvl3", depth.layers[2]);
			t.sp0Prefab = TutorialSpecies("Species0", "Untagged", 0, 0, 0);
			t.spRedPrefab = TutorialSpecies("RedSpecies", "Red", 1, 0, 0);
			t.spGreenPrefab = TutorialSpecies("GreenSpecies", "Green", 0, 1, 0);
			t.spBluePrefab = TutorialSpecies("BlueSpecies", "Blue", 0, 0, 1);
			t.IKnowFX = Obj("IKnowFX");
			Mesh(t.IKnowFX);
			Prefab(t.IKnowFX);
		}

		// A button of a tutorial panel, 176 x 64 px, in the lower part of the screen.
		static HUDObject TutorialButton<T>(string name, GameObject panel, float x) where T : HUDObject
		{
			return Button<T>(name, panel, x, 48, 176, 64).GetComponent<T>();
		}

		// A species root in a depth layer; its Activator switches it on while the camera sees the activator.
		static Transform SpeciesRoot(string name, GameObject layer)
		{
			GameObject root = Obj(name, layer);
			GameObject activator = Obj("Activator", root);
			Mesh(activator);
			Add<Activator>(activator);
			return root.transform;
		}

		static GameObject TutorialSpecies(string name, string tag, int red, int green, int blue)
		{
			GameObject go = Obj(name);
			go.tag = tag;
			Mesh(go);
			SphereCollider trigger = Add<SphereCollider>(go);
			trigger.isTrigger = true;
			trigger.radius = 1;
			SpecieSmall specie = Add<SpecieSmall>(go);
			specie.redS = red;
			specie.greenS = green;
			specie.blueS = blue;
			return Prefab(go);
		}
	}
}
