using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 4: loads the level that LevelToLoadContainer names.
		static partial void BuildLoader()
		{
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 0, -10));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<LevelInformation>(cam);
			Add<LevelLoader>(cam);
		}
	}
}
