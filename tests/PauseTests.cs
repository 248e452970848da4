using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PauseTests
	{
		// A new run with slot1 in use.
		static Runner Slot1(string prefs)
		{
			Runner r = Runner.Start(prefs);
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			return r;
		}

		static void Pause(Runner r)
		{
			r.Run("key Escape");
			r.Run("frames 1");
			Assert.Equal(0f, Time.timeScale);
			Assert.NotNull(GameObject.Find("PauseMenu"));
		}

		// Escape, then Quit in the pause menu: MainMenu is loaded; PlayerPrefs are read back from the file for the caller.
		static void PauseAndQuit(Runner r, string prefs)
		{
			Pause(r);
			r.Run("tap 512 510");
			r.Run("frames 120");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
			Engine.PlayerPrefsPath = prefs;
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}

		[Fact]
		public void EscapePausesBackResumesQuitSavesAndLeaves()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Slot1(prefs);
			Saver.instance.SetLevel(0);
			Head.instance.newGame = true;
			r.LoadLevel("Level1");
			r.Run("frames 30");
			Head.instance.redScore = 7;

			Pause(r);
			r.Run("tap 512 590");
			r.Run("frames 1");
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(GameObject.Find("PauseMenu"));

			PauseAndQuit(r, prefs);
			Assert.Equal(7, PlayerPrefs.GetInt("slot1_Red"));
		}

		[Fact]
		public void TheHelpPopupShowsOnAFreshSlotUntilDontShowAgainIsClosed()
		{
			Runner r = Slot1(TestSetup.NewPrefs());
			r.LoadLevel("Level1");
			r.Run("frames 30");
			Assert.NotNull(GameObject.Find("HelpPopup"));
			Vector3 start = Character.instance.transform.position;
			r.Run("press 900 600");
			r.Run("frames 30");
			r.Run("release");
			Assert.Equal(start, Character.instance.transform.position);

			r.Run("tap 316 228");
			r.Run("tap 652 228");
			Assert.Null(GameObject.Find("HelpPopup"));
			Assert.Equal("False", PlayerPrefs.GetString("slot1_HelpPopup"));
			r.LoadLevel("Level1");
			r.Run("frames 30");
			Assert.Null(GameObject.Find("HelpPopup"));
		}

		[Fact]
		public void EscapeThenQuitInTheBossLevelSavesAndLeaves()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Slot1(prefs);
			Saver.instance.SetHelpPopup(false);
			r.LoadLevel("Boss");
			r.Run("frames 30");
			Head.instance.blueScore = 5;

			PauseAndQuit(r, prefs);
			Assert.Equal(5, PlayerPrefs.GetInt("slot1_Blue"));
		}
	}
}
