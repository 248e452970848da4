using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SaverTests
	{
		[Fact]
		public void SlotReadsBackAfterReloadAndDeleteClearsIt()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Runner.Start(prefs);
			r.Run("frames 2");
			Saver s = Saver.instance;
			s.SetSlotName("slot1");
			s.SetName("Ala", "slot1");
			s.SetLevel(3);
			s.SetRed(5);
			s.SetGlobalBlue(7);
			s.SetGene("rrg");
			s.SetVolume(0.25f);
			s.Save();
			Engine.PlayerPrefsPath = prefs;
			Assert.Equal("Ala", s.GetName("slot1"));
			Assert.Equal(3, s.GetLevel());
			Assert.Equal(5, s.GetRed());
			Assert.Equal(7, s.GetGlobalBlue());
			Assert.Equal("rrg", s.GetGene());
			Assert.Equal(0.25f, s.GetVolume());

			// a scene that holds another Saver keeps the first one and its chosen slot
			r.LoadLevel("PRELOADER");
			r.Run("frames 2");
			Assert.Same(s, Saver.instance);
			Assert.Single(Object.FindObjectsOfType(typeof(Saver)));
			s.DeleteSlot();
			Assert.Equal("", s.GetName("slot1"));
			Assert.Equal(-1, s.GetLevel());
			Assert.Equal(0, s.GetRed());
			Assert.Equal("", s.GetGene());
		}

		[Fact]
		public void LevelsAndAchievementsReadBackWhatTheyWrote()
		{
			LevelCompleteSaver levels = new LevelCompleteSaver();
			levels.LevelComplete(2);
			LevelCompleteSaver back = new LevelCompleteSaver(levels.ToString());
			Assert.True(back.IsLevelCompleted(2));
			Assert.False(back.IsLevelCompleted(1));

			string prefs = TestSetup.NewPrefs();
			Runner.Start(prefs).Run("frames 2");
			Saver.instance.SetSlotName("slot2");
			AchivmentForGC.instance.reportLocalAchive(5, "ts6");
			Saver.instance.SetAchivments();
			Saver.instance.Save();
			AchivmentForGC.instance.achivmentList[5].localyAchive = false;
			Engine.PlayerPrefsPath = prefs;
			Saver.instance.GetAchivments();
			Assert.True(AchivmentForGC.instance.achivmentList[5].localyAchive);
			Assert.False(AchivmentForGC.instance.achivmentList[5].sendToGC);
			Assert.False(AchivmentForGC.instance.achivmentList[6].localyAchive);
		}
	}
}
