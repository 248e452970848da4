using UnityEngine;

namespace Host
{
	// The scenes of the build, made in code as the editor's scene files would hold them.
	public static partial class Scenes
	{
		public static void RegisterAll()
		{
			Engine.RegisterScene("PRELOADER", () => { BuildPreloader(); AddExtras("PRELOADER"); });
			Engine.RegisterScene("SlotsMenu", () => { BuildSlotsMenu(); AddExtras("SlotsMenu"); });
			Engine.RegisterScene("MainMenu", () => { BuildMainMenu(); AddExtras("MainMenu"); });
			Engine.RegisterScene("GeneLab", () => { BuildGeneLab(); AddExtras("GeneLab"); });
			Engine.RegisterScene("LOADER", () => { BuildLoader(); AddExtras("LOADER"); });
			Engine.RegisterScene("Tutorial", () => { BuildTutorial(); AddExtras("Tutorial"); });
			Engine.RegisterScene("Level1", () => { BuildLevel1(); AddExtras("Level1"); });
			Engine.RegisterScene("Boss", () => { BuildBoss(); AddExtras("Boss"); });
		}

		static partial void BuildPreloader();
		static partial void BuildSlotsMenu();
		static partial void BuildMainMenu();
		static partial void BuildGeneLab();
		static partial void BuildLoader();
		static partial void BuildTutorial();
		static partial void BuildLevel1();
		static partial void BuildBoss();
		static partial void AddExtras(string sceneName);

		// A new object; under a parent its position is local to it.
		public static GameObject Obj(string name, GameObject parent = null, Vector3 pos = default(Vector3))
		{
			GameObject go = new GameObject(name);
			if (parent != null) {
				go.transform.parent = parent.transform;
				go.transform.localPosition = pos;
			} else
				go.transform.position = pos;
			return go;
		}

		// A level's camera rig under root: "CameraRig" with CamHandler, its main camera 15 behind it (Camera,
		// LevelInformation with levelsDeep 3) and a layer-8 tap plane on it at the character's depth. Returns the camera.
		public static GameObject CameraRig(GameObject root)
		{
			GameObject rig = Obj("CameraRig", root);
			Add<CamHandler>(rig);
			GameObject cam = Obj("Main Camera", rig, new Vector3(0, 0, -15));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<LevelInformation>(cam).levelsDeep = 3;
			Box(Obj("TapPlane", rig), new Vector3(1000, 1000, 0.1f), 8);
			return cam;
		}

		public static T Add<T>(GameObject go) where T : Component
		{
			return go.AddComponent<T>();
		}

		// A GUITexture at a screen pixel rect (from the bottom left) with script T on it.
		public static GUITexture Button<T>(string name, GameObject parent, float x, float y, float w, float h) where T : Component
		{
			GameObject go = Obj(name, parent);
			go.transform.position = Vector3.zero;
			GUITexture gt = Add<GUITexture>(go);
			gt.texture = Tex();
			gt.pixelInset = new Rect(x, y, w, h);
			if (go.GetComponent<T>() == null)
				Add<T>(go);
			return gt;
		}

		public static Texture Tex()
		{
			return new Texture();
		}

		public static AudioClip Clip()
		{
			return new AudioClip();
		}

		public static MeshRenderer Mesh(GameObject go)
		{
			MeshRenderer r = Add<MeshRenderer>(go);
			r.material = new Material(Shader.Find("Diffuse"));
			return r;
		}

		public static BoxCollider Box(GameObject go, Vector3 size, int layer)
		{
			BoxCollider b = Add<BoxCollider>(go);
			b.size = size;
			go.layer = layer;
			return b;
		}

		public static GameObject Prefab(GameObject go)
		{
			Engine.MarkPrefab(go);
			return go;
		}
	}
}
