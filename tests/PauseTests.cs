using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PauseTests
	{
		[Fact]
		public void EscapePausesBackResumesQuitSavesAndLeaves()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Runner.Start(prefs);
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetLevel(0);
			Head.instance.newGame = true;
			r.LoadLevel("Level1");
			r.Run("frames 30");
			Head.instance.redScore = 7;

			r.Run("key Escape");
			r.Run("frames 1");
			Assert.Equal(0f, Time.timeScale);
			Assert.NotNull(GameObject.Find("PauseMenu"));

			r.Run("tap 512 590");
			r.Run("frames 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(GameObject.Find("PauseMenu"));

			r.Run("key Escape");
			r.Run("frames 1");
			r.Run("tap 512 510");
			r.Run("frames 120");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
			Engine.PlayerPrefsPath = prefs;
			Assert.Equal(7, PlayerPrefs.GetInt("slot1_Red"));
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}
	}
}
