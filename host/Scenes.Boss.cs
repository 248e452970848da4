using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 7: the boss level. The character swims on the near side (z 0) of a cylinder (axis at z 20) that turns
		// with its x; the boss sits inside: two eyes behind eyelid bellies (z 10), a brain in the head belly (z 10)
		// before the blood belly on the axis, where the character falls once a brain is eaten, and two brains in it;
		// the pause button, pause menu and help popup of Level1.
		static partial void BuildBoss()
		{
			GameObject root = Obj("BossLevel");
			GameObject cam = CameraRig(root);
			Add<CameraShake>(cam);
			GUIScript gui = Add<GUIScript>(cam);

			BossLevels stages = Add<BossLevels>(root);
			stages.levelDistance = new float[] { 16, 24, 36 };
			stages.levelPoints = new int[] { 6, 12, 18 };

			GameObject cylinderGo = Obj("Cylinder", root, new Vector3(0, 0, 20));
			Cylinder cylinder = Add<Cylinder>(cylinderGo);
			GameObject blood = Obj("BloodBelly", cylinderGo, new Vector3(0, 20, 0));
			Belly(blood, 5, 6);
			cylinder.bloodBellyCenter = blood.transform;
			Element("Brain2", blood, new Vector3(0, 3.5f, 0), true, null);
			Element("Brain3", blood, new Vector3(0, -3.5f, 0), true, null);
			for (int i = 0; i < 6; i++) {
				float a = (i - 2.5f) * 0.5f;
				Element("Tentacle" + i, cylinderGo, new Vector3(20 * Mathf.Sin(a), 4 + 5 * i, -20 * Mathf.Cos(a)), false, null).redS = 2;
			}

			GameObject bossGo = Obj("Boss", cylinderGo);
			Boss boss = Add<Boss>(bossGo);
			Animation animation = Add<Animation>(bossGo);
			animation.AddClip(new AnimationClip { length = 2, wrapMode = WrapMode.Loop }, "idle");
			animation.AddClip(new AnimationClip { length = 1, wrapMode = WrapMode.Once }, "bend");
			animation.clip = new AnimationClip { name = "eye", length = 3, wrapMode = WrapMode.Loop };

			GameObject head = Obj("HeadBelly", bossGo, new Vector3(0, 20, -10));
			BigBelly headBelly = Belly(head, 3, 4);
			BigBellyAss[] opening = { Add<BigBellyAss>(Obj("HeadBellyAss", head, new Vector3(0, 0, -3.5f))) };
			Dive(Element("Brain1", head, Vector3.zero, true, null));

			Eye[] eyes = new Eye[2];
			for (int i = 0; i < 2; i++) {
				Vector3 at = new Vector3(8 * i - 4, 8, -10);
				BigBelly lid = Belly(Obj("EyeBelly" + (i + 1), bossGo, at), 2, 3);
				if (i == 0) boss.eyeBelly1 = lid; else boss.eyeBelly2 = lid;
				eyes[i] = Add<Eye>(Obj("Eye" + (i + 1), bossGo, at));
				Mesh(eyes[i].gameObject);
				eyes[i].headBigBelly = headBelly;
				eyes[i].headBigBellyAsses = opening;
				Dive(Element("EyeElement" + (i + 1), eyes[i].gameObject, Vector3.zero, false, eyes[i].gameObject)).redS = 3;
			}
			eyes[0].otherEye = eyes[1];
			eyes[1].otherEye = eyes[0];

			Add<BigFlash>(Obj("BigFlash", root)).guiTexture.pixelInset = new Rect(0, 0, 1024, 768);
			Add<BossDefeaterMenu>(root);
			GameObject zero = Obj("ZeroSpeciesMenu", root);
			Add<ZeroSpeciesMenuInstance>(zero);
			Button<GUITexture>("ZeroSpeciesBG", zero, 262, 234, 500, 300);
			gui.ZeroSpecieMenu = zero;
			gui.WhenZeroSpeciesMenu = new HUDObject[] { Button<QuitButton>("ZeroSpeciesQuitButton", zero, 448, 280, 128, 64).GetComponent<QuitButton>() };
			AddPauseButton(gui, Obj("HUD", root));
			AddPauseMenu(root, gui);
		}

		static BigBelly Belly(GameObject go, float small, float big)
		{
			Mesh(go);
			BigBelly belly = Add<BigBelly>(go);
			belly.bigBellyRadiusSmall = small;
			belly.bigBellyRadiusBig = big;
			belly.asses = new BigBellyAss[0];
			return belly;
		}

		// A boss part the character eats: a trigger sphere, a placeholder mesh, what goes with it.
		static BossElement Element(string name, GameObject parent, Vector3 pos, bool brain, GameObject toDestroy)
		{
			GameObject go = Obj(name, parent, pos);
			Mesh(go);
			Add<SphereCollider>(go).radius = 1.5f;
			go.collider.isTrigger = true;
			BossElement element = Add<BossElement>(go);
			element.brain = brain;
			element.toDestroy = toDestroy;
			return element;
		}

		// A layer-9 collider on a boss part: a tap on it dives to that depth.
		static BossElement Dive(BossElement part)
		{
			Box(Obj("Dive", part.gameObject), new Vector3(2, 2, 2), 9);
			return part;
		}
	}
}
