using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class GeneLabTests
	{
		static Runner Slot(string prefs, int level, string genes)
		{
			Runner r = Runner.Start(prefs);
			r.Run("frames 2");
			Saver.instance.SetSlotName("slot1");
			Saver.instance.SetName("Ann", "slot1");
			if (level != -1)
				Saver.instance.SetLevel(level);
			Saver.instance.SetGene(genes);
			return r;
		}

		[Fact]
		public void TheGeneLabShowsTheSlotsGenesAndReturnsToTheMainMenu()
		{
			Runner r = Slot(TestSetup.NewPrefs(), 10, "rrrgb");
			Saver.instance.SetRed(5);
			Saver.instance.SetGlobalRed(7);
			r.LoadLevel("MainMenu");
			r.Run("frames 10");
			r.Run("tap 970 50");
			for (int i = 0; i < 200 && Application.loadedLevelName != "GeneLab"; i++)
				r.Run("frames 1");
			r.Run("frames 2");
			string shown = r.Run("dump");
			foreach (string text in new[] { "= 12", "Speed = 17%", "Acceleration = 5%", "Deftness = 2%", "Eating Speed = 2%", "Red Skill = 0%", "Stage: 1" })
				Assert.Contains("text=\"" + text + "\"", shown);

			r.Run("button SwimDown");
			r.Run("frames 60");
			Assert.Equal(10f, Character.instance.transform.position.z);
			r.Run("tap 50 710");
			for (int i = 0; i < 200 && Application.loadedLevelName != "MainMenu"; i++)
				r.Run("frames 1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}

		[Theory]
		[InlineData(70, 64, "Speed = 100%", "Acceleration = 100%", "Red Skill = 100%", "Stage: 4")]
		[InlineData(30, 8, "Speed = 50%", "Acceleration = 13%", "Red Skill = 20%", "Stage: 2")]
		[InlineData(-1, 0, "Speed = 0%", "Acceleration = 0%", "Red Skill = 0%", "Stage: 0")]
		public void PercentagesAreClamped(int level, int redGenes, string speed, string acceleration, string skill, string stage)
		{
			Runner r = Slot(TestSetup.NewPrefs(), level, new string('r', redGenes));
			r.LoadLevel("GeneLab");
			r.Run("frames 2");
			string shown = r.Run("dump");
			foreach (string text in new[] { speed, acceleration, skill, stage, "Blue Skill = 0%" })
				Assert.Contains("text=\"" + text + "\"", shown);
		}

		[Fact]
		public void AnAchievementIsSavedWithTheSlotAndReadBackInANewRun()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Slot(prefs, -1, "");
			Saver.instance.SetRed(10);
			Head.instance.newGame = true;
			r.LoadLevel("GeneLab");
			r.Run("frames 5");
			Achivment score10 = AchivmentForGC.instance.achivmentList[1];
			Assert.True(score10.localyAchive);
			Assert.False(score10.sendToGC);
			r.Run("quit");

			r = Runner.Start(prefs);
			r.Run("frames 2");
			Assert.False(AchivmentForGC.instance.achivmentList[1].localyAchive);
			Saver.instance.SetSlotName("slot1");
			r.LoadLevel("MainMenu");
			Assert.True(AchivmentForGC.instance.achivmentList[1].localyAchive);
			Assert.False(AchivmentForGC.instance.achivmentList[1].sendToGC);
			Assert.False(AchivmentForGC.instance.achivmentList[2].localyAchive);
		}
	}
}
