using System.Globalization;
using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class BossTests
	{
		static void TapAt(Runner r, string name)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
			r.Run(string.Format(CultureInfo.InvariantCulture, "tap {0} {1}", p.x, p.y));
		}

		// A tap on the part's layer-9 collider from the surface (an eye just as its lid opens), then frames until it is eaten.
		static void DiveTo(Runner r, string name)
		{
			for (int i = 0; i < 300 && (Character.instance.getGoDeep > 0 || Character.instance.getGoShallow > 0); i++)
				r.Run("frames 1");
			for (int k = 0; k < 2 && name.StartsWith("Eye"); k++)
				for (int i = 0; i < 300 && Boss.instance.eyeBelly1.enabled == (k == 1); i++)
					r.Run("frames 1");
			TapAt(r, name);
			for (int i = 0; i < 150 && GameObject.Find(name); i++)
				r.Run("frames 1");
			Assert.Null(GameObject.Find(name));
		}

		// Holding Movement on the part until it is eaten.
		static void SwimTo(Runner r, string name)
		{
			for (int i = 0; i < 300 && GameObject.Find(name); i++) {
				Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
				r.Run(string.Format(CultureInfo.InvariantCulture, "press {0} {1}", p.x, p.y));
			}
			r.Run("release");
			Assert.Null(GameObject.Find(name));
		}

		[Fact]
		public void EatingEveryBrainDefeatsTheBoss()
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetHelpPopup(false);
			LevelCompleteSaver levels = new LevelCompleteSaver();
			levels.LevelComplete(0);
			levels.LevelComplete(1);
			Saver.instance.SetLevels(levels.ToString());
			r.LoadLevel("MainMenu");
			r.Run("frames 30");
			r.Run("tap 685 384");
			r.Run("tap 685 384");
			for (int i = 0; i < 200 && Application.loadedLevelName != "Boss"; i++)
				r.Run("frames 1");
			Assert.Equal("Boss", Application.loadedLevelName);
			r.Run("frames 30");

			DiveTo(r, "EyeElement1");
			DiveTo(r, "EyeElement2");
			for (int i = 0; i < 200 && Character.instance.transform.position.y < 14; i++)
				r.Run("press 512 700");
			r.Run("release");
			r.Run("frames 2");
			DiveTo(r, "Brain1");
			Assert.Null(Character.instance.cylinder);
			SwimTo(r, "Brain2");
			SwimTo(r, "Brain3");
			r.Run("frames 200");

			Assert.True(AchivmentForGC.instance.achivmentList[16].localyAchive);
			Assert.True(Boss.instance == null);
			Assert.NotNull(GameObject.Find("ZeroSpeciesMenu"));
			Assert.True(GUIScript.instance.isPaused);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}
	}
}
