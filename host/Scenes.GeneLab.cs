using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 3: the slot's colour totals, gene percentages, skills and stage; back to the main menu.
		static partial void BuildGeneLab()
		{
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 0, -20));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<LevelInformation>(cam);
			GUIScriptGene gui = Add<GUIScriptGene>(cam);
			gui.character = Character.instance;
			gui.Layer1 = new HUDObject[] { Button<BackToMM>("BackToMM", null, 20, 684, 64, 64).GetComponent<BackToMM>() };

			GameObject hudGo = Obj("GeneHUD", null, new Vector3(6, 8, 0));
			GeneHUD hud = Add<GeneHUD>(hudGo);
			hud.redScore = GeneLine(hudGo, "RedScore", 0);
			hud.greenScore = GeneLine(hudGo, "GreenScore", 1);
			hud.blueScore = GeneLine(hudGo, "BlueScore", 2);
			hud.speed = GeneLine(hudGo, "Speed", 3);
			hud.acceleration = GeneLine(hudGo, "Acceleration", 4);
			hud.deftness = GeneLine(hudGo, "Deftness", 5);
			hud.eatingSpeed = GeneLine(hudGo, "EatingSpeed", 6);
			hud.skillR = GeneLine(hudGo, "SkillR", 7);
			hud.skillG = GeneLine(hudGo, "SkillG", 8);
			hud.skillB = GeneLine(hudGo, "SkillB", 9);
			hud.stage = GeneLine(hudGo, "Stage", 10);
		}

		static TextMesh GeneLine(GameObject parent, string name, int row)
		{
			GameObject go = Obj(name, parent, new Vector3(0, -1.5f * row, 0));
			Mesh(go);
			return Add<TextMesh>(go);
		}
	}
}
