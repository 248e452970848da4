using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SlotsTests
	{
		static Runner Slots(string prefs)
		{
			Runner r = Runner.Start(prefs);
			r.LoadLevel("SlotsMenu");
			r.Run("frames 5");
			return r;
		}

		static GameObject Get(string name)
		{
			return Engine.SceneObjects().Find(g => g.name == name);
		}

		static void FramesUntil(Runner r, string level)
		{
			for (int i = 0; i < 100 && Application.loadedLevelName != level; i++)
				r.Run("frames 5");
			Assert.Equal(level, Application.loadedLevelName);
		}

		static bool Used(string slot)
		{
			SlotHexButton hex = Get(slot).GetComponent<SlotHexButton>();
			return hex.renderer.material.mainTexture == hex.nonEmptyTexture;
		}

		[Fact]
		public void CreatePlayAndDeleteProfile()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Slots(prefs);
			r.Run("tap 52 52");
			Assert.False(Get("DeleteConfirm").active);
			r.Run("tap 279 484");
			Assert.True(Get("PopUpName").active);
			r.Run("type Alice");
			r.Run("tap 426 324");
			FramesUntil(r, "MainMenu");
			Assert.Equal("Alice", Saver.instance.GetName("slot1"));
			LevelCompleteSaver progress = new LevelCompleteSaver();
			progress.LevelComplete(0);
			Saver.instance.SetLevels(progress.ToString());
			r.Run("quit");

			r = Slots(prefs);
			Assert.True(Used("Slot1"));
			Assert.False(Used("Slot2"));
			r.Run("tap 279 484");
			Assert.Equal("Alice", Get("NameTextSlotMenu").guiText.text);
			Assert.True(Get("Slot1").transform.Find("PLAY").gameObject.active);
			r.Run("tap 272 446");
			FramesUntil(r, "MainMenu");
			Assert.Equal("Alice", Saver.instance.GetName());
			Assert.True(Head.instance.completedLevel.IsLevelCompleted(0));

			r.LoadLevel("SlotsMenu");
			r.Run("frames 5");
			r.Run("tap 279 484");
			r.Run("tap 52 52");
			Assert.True(Get("DeleteConfirm").active);
			r.Run("tap 426 324");
			Assert.False(Get("DeleteConfirm").active);
			Assert.Equal("", Saver.instance.GetName("slot1"));
			Assert.False(Used("Slot1"));
		}

		[Fact]
		public void SliderPositionToStoredVolumeAndBack()
		{
			Runner r = Slots(TestSetup.NewPrefs());
			r.Run("tap 792 52");
			Assert.True(Get("SoundSlider").active);
			r.Run("press 792 200");
			r.Run("move 792 350");
			r.Run("release");
			GUITexture thumb = Get("SoundVolumeThumb").guiTexture;
			Assert.Equal(330, thumb.pixelInset.y, 3);
			Assert.Equal(230f / 260f, Saver.instance.GetVolume(), 3);
			r.Run("frames 2");
			Assert.Equal(230f / 260f, MADmusicPlayer.Instance.maxVolume, 3);

			r.LoadLevel("SlotsMenu");
			r.Run("frames 2");
			r.Run("tap 792 52");
			thumb = Get("SoundVolumeThumb").guiTexture;
			Assert.Equal(330, thumb.pixelInset.y, 3);
		}

		[Fact]
		public void HelpPopupFlag()
		{
			Runner r = Slots(TestSetup.NewPrefs());
			r.Run("tap 132 52");
			Assert.True(Get("Help").active);
			Assert.True(Get("HelpPopupInfo").active);
			r.Run("tap 286 194");
			r.Run("tap 682 194");
			Assert.False(Get("Help").active);
			Assert.False(Saver.instance.GetHelpPopup());

			r.LoadLevel("SlotsMenu");
			r.Run("frames 2");
			r.Run("tap 132 52");
			r.Run("frames 1");
			Assert.True(Get("Help").active);
			Assert.False(Get("HelpPopupInfo").active);
		}
	}
}
