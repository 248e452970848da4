using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MainMenuTests
	{
		static Color Tint(string hexagon)
		{
			return GameObject.Find(hexagon).renderer.material.GetColor("_TintColor");
		}

		[Fact]
		public void AfterTheTutorialLevel1IsOpenAndPlaysAndTheBossIsLocked()
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetName("Ann", "slot1");
			LevelCompleteSaver levels = new LevelCompleteSaver();
			levels.LevelComplete(0);
			Saver.instance.SetLevels(levels.ToString());
			r.LoadLevel("MainMenu");
			r.Run("frames 30");
			ColorPickerForGlow colors = Object.FindObjectOfType(typeof(ColorPickerForGlow)) as ColorPickerForGlow;
			Assert.Equal(colors.passedLevelColor, Tint("Tutorial"));
			Assert.Equal(colors.normalLevelColor, Tint("Level1"));
			Assert.Equal(colors.unavailableLevelColor, Tint("Boss"));
			Assert.Contains("text=\"Welcome in The Sparkle Void Ann.\"", r.Run("dump NameText"));

			HexagonButton level1 = GameObject.Find("Level1").GetComponent<HexagonButton>();
			HexagonButton boss = GameObject.Find("Boss").GetComponent<HexagonButton>();
			r.Run("tap 685 384");
			r.Run("frames 30");
			Assert.False(boss.IsSelected);
			Assert.Contains("Level is locked", r.Run("dump HintText"));
			Assert.Equal("MainMenu", Application.loadedLevelName);

			// the tutorial hexagon, left while it fades out, fades out fully: its glow goes off
			GameObject tutorialGlow = GameObject.Find("Tutorial").GetComponent<HexagonButton>().glow;
			r.Run("tap 339 384");
			r.Run("tap 512 384");
			r.Run("tap 512 384");
			Assert.True(level1.IsSelected);
			Assert.Contains("text=\"LEVEL 1\"", r.Run("dump LevelName"));
			r.Run("frames 200");
			Assert.False(tutorialGlow.active);
			r.Run("tap 512 384");
			for (int i = 0; i < 200 && Application.loadedLevelName != "Level1"; i++)
				r.Run("frames 1");
			Assert.Contains("Loaded level 4 LOADER", r.Log);
			Assert.Equal("Level1", Application.loadedLevelName);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}
	}
}
