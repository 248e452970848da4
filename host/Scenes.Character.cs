using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The creature: a root with Character, and "Character Tail" (Chain) holding the head element and the last element.
		static void BuildCharacter(GameObject game)
		{
			GameObject root = Obj("Character", game);
			Character character = Add<Character>(root);
			GameObject tail = Obj("Character Tail", game);
			Chain chain = Add<Chain>(tail);
			chain.parent = root.transform;
			character.chain = chain;

			GameObject first = Obj("Tail 0", tail);
			Head head = Add<Head>(first);
			Add<Rigidbody>(first);
			Add<SphereCollider>(first).isTrigger = true;
			Add<AudioSource>(first).clip = Clip();
			ChainElement last = TailElement("Tail 1", tail);
			chain.chainElements = new ChainElement[] { Add<ChainElement>(first), last };
			head.headAnimation = HeadShape(first);
			Mesh(Obj("color", first));
			head.physicsObject = character;
			head.parentChain = chain;
			head.adjuster = tail.GetComponent<TailAdjuster>();
			head.tailTrail = last.GetComponent<TrailRenderer>();
			head.completedLevel = new LevelCompleteSaver();
			head.dmgSFX = Obj("dmgSFX", first);
			Add<AudioSource>(head.dmgSFX).clip = Clip();
			head.flowFX = Add<ParticleEmitter>(Obj("flowFX", first));
			// a tap on the head (layer 11, touches nothing)
			SphereCollider tap = Add<SphereCollider>(Obj("headTap", first));
			tap.radius = 1.5f;
			tap.isTrigger = true;
			tap.gameObject.layer = 11;
			for (int i = 0; i < 32; i++)
				Physics.IgnoreLayerCollision(11, i);

			head.tailPrefab = TailElement("Tail", null);
			Prefab(head.tailPrefab.gameObject);
			GameObject chainFX = FX("chainFX");
			Add<MyAlpha1>(chainFX);
			head.chainFX = Prefab(chainFX);
			head.chainFX2 = Prefab(FX("chainFX2"));
			head.dmgFX = Prefab(FX("dmgFX"));

			GameObject[][] wings = new GameObject[9][];
			for (int k = 0; k < 9; k++) {
				wings[k] = new GameObject[3];
				for (int i = 0; i < 3; i++) {
					wings[k][i] = FX("wings" + k + "_" + i);
					Add<WingsAdjuster>(wings[k][i]);
					Prefab(wings[k][i]);
				}
			}
			head.headWingsR = wings[0]; head.headWingsG = wings[1]; head.headWingsB = wings[2];
			head.middleWingsR = wings[3]; head.middleWingsG = wings[4]; head.middleWingsB = wings[5];
			head.tailWingsR = wings[6]; head.tailWingsG = wings[7]; head.tailWingsB = wings[8];

			GameObject[][] stages = new GameObject[9][];
			for (int k = 0; k < 9; k++) {
				stages[k] = new GameObject[4];
				for (int i = 0; i < 4; i++) {
					GameObject go = Obj("stage" + k + "_" + i);
					if (k < 3)
						HeadShape(go);
					else
						Add<SkinnedMeshRenderer>(Obj("rep", go)).material = new Material(Shader.Find("Diffuse"));
					stages[k][i] = Prefab(go);
				}
			}
			head.levelHeadR = stages[0]; head.levelHeadG = stages[1]; head.levelHeadB = stages[2];
			head.levelSegmentR = stages[3]; head.levelSegmentG = stages[4]; head.levelSegmentB = stages[5];
			head.levelBoldSegmentR = stages[6]; head.levelBoldSegmentG = stages[7]; head.levelBoldSegmentB = stages[8];

			character.transitionIN = Obj("transitionIN", root);
			Add<AudioSource>(character.transitionIN).clip = Clip();
			character.zoomFX = Prefab(FX("zoomFX"));
			character.flashFX = Prefab(FX("flashFX"));
			character.colorTex = Tex();
			character.sparkleTex = Tex();

			GameObject cursor = FX("cursor");
			Add<GfxCursor>(cursor);
			Engine.RegisterResource("Prefabs/cursor", Prefab(cursor));
			Engine.RegisterResource("Prefabs/blinker", Prefab(FX("blinker")));
		}

		// "headLR": the head's animated mesh and its green-eat trigger (off until the ability runs).
		static GameObject HeadShape(GameObject go)
		{
			GameObject headLR = go.GetComponent<Head>() ? Obj("headLR", go) : go;
			Add<Animation>(headLR);
			Mesh(headLR);
			SphereCollider green = Add<SphereCollider>(headLR);
			green.isTrigger = true;
			green.enabled = false;
			Add<GreenSpecielAbility>(headLR);
			return headLR;
		}

		// A tail element as the last one: trail, "segment" with its "rep" mesh, and "color".
		static ChainElement TailElement(string name, GameObject parent)
		{
			GameObject go = Obj(name, parent);
			ChainElement element = Add<ChainElement>(go);
			Add<TrailRenderer>(go).material = new Material(Shader.Find("Diffuse"));
			Add<SkinnedMeshRenderer>(Obj("rep", Obj("segment", go))).material = new Material(Shader.Find("Diffuse"));
			Mesh(Obj("color", go));
			return element;
		}

		// A prefab's object showing one placeholder mesh.
		static GameObject FX(string name)
		{
			GameObject go = Obj(name);
			Mesh(go);
			return go;
		}
	}
}
