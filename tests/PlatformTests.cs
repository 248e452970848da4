using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PlatformTests
	{
		static GameObject Get(string name)
		{
			return Engine.SceneObjects().Find(g => g && g.name == name);
		}

		[Theory]
		[InlineData(Platform.Editor, QualityLevel.Fantastic, true)]
		[InlineData(Platform.IPhone, QualityLevel.Fastest, false)]
		public void PlatformSwitchesComponentsObjectsQualityAndFog(Platform platform, QualityLevel quality, bool rich)
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.Run("frames 2");
			Platform optimized = (Platform)(-1);
			PlatformDependent.onOptimize += p => optimized = p;
			PlatformChooser.instance.platform = platform;
			r.LoadLevel("Level1");
			RenderSettings.fog = !rich;
			r.Run("frames 1");

			Assert.Equal(platform, optimized);
			Assert.Equal(quality, QualitySettings.currentLevel);
			Assert.Equal(rich, RenderSettings.fog);
			GameObject fx = Get("BgFX1");
			Assert.Equal(rich, fx.GetComponent<AnimateUV>().enabled);
			Assert.Equal(rich, fx.renderer.enabled);
			Assert.Equal(rich, Get("BgFX2").active);

			// the iPhone layout: a smaller counter, the pause menu moved, no quit button
			Assert.Equal(rich ? 400 : 480, Get("SpecieCounter").guiTexture.pixelInset.width);
			Assert.Equal(rich ? 0 : 78, Get("RedCount").guiText.pixelOffset.x);
			r.Run("key Escape");
			r.Run("frames 1");
			Assert.Equal(rich ? 412 : 100, Get("BackButton").guiTexture.pixelInset.x);
			Assert.Equal(rich ? 512 : 173, Get("GamePausedText").guiText.pixelOffset.x);
			Assert.Equal(rich, Get("AppQuit").active);
			Assert.Equal("Paused", Get("GamePausedText").guiText.text);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));
		}

		[Theory]
		[InlineData(TextureAligment.upperLeft, "", 5, 725, 100, 50)]
		[InlineData(TextureAligment.upperRight, "", 929, 725, 100, 50)]
		[InlineData(TextureAligment.upperCenter, "", 467, 725, 100, 50)]
		[InlineData(TextureAligment.middleLeft, "", 5, 366, 100, 50)]
		[InlineData(TextureAligment.middleRight, "", 929, 366, 100, 50)]
		[InlineData(TextureAligment.middleCenter, "", 467, 366, 100, 50)]
		[InlineData(TextureAligment.lowerLeft, "", 5, 7, 100, 50)]
		[InlineData(TextureAligment.lowerRight, "", 929, 7, 100, 50)]
		[InlineData(TextureAligment.lowerCenter, "", 467, 7, 100, 50)]
		[InlineData(TextureAligment.middleCenter, "helpBG", 465.8, 366.52, 102.4, 48.96)]
		[InlineData(TextureAligment.upperRight, "helpButton", 929, 691.2, 100, 50)]
		[InlineData(TextureAligment.upperRight, "itunes", 30, 40, 100, 50)]
		public void ScreenDependentTexturePlacesByAlignment(TextureAligment alignment, string flag, double x, double y, double w, double h)
		{
			Runner runner = Runner.Start(TestSetup.NewPrefs());
			GameObject go = new GameObject("Placed");
			go.AddComponent<GUITexture>().pixelInset = new Rect(30, 40, 100, 50);
			ScreenDependentTexture layout = go.AddComponent<ScreenDependentTexture>();
			layout._textureAligment = alignment;
			layout.pixelOffset = new Vector2(5, 7);
			layout.isHelpBG = flag == "helpBG";
			layout.isHelpButton = flag == "helpButton";
			layout.isItunesButton = flag == "itunes";
			if (layout.isHelpBG)
				layout.textureSizeMultiplier = new Vector2(1, 0.85f);
			runner.Run("frames 1");

			Rect r = go.guiTexture.pixelInset;
			Assert.Equal(x, r.x, 2);
			Assert.Equal(y, r.y, 2);
			Assert.Equal(w, r.width, 2);
			Assert.Equal(h, r.height, 2);
		}

		[Fact]
		public void NotificationsShowInTurnFadingInHoldingAndOut()
		{
			Runner r = Runner.Start(TestSetup.NewPrefs());
			r.LoadLevel("Level1");
			Notification n = Notification.instance;
			n.NewNotification("too early", 1f);
			r.Run("frames 12");
			Assert.Equal("", n.smallText.text);
			n.NewNotification("first", 1f);
			n.NewNotification("second", "more", 1f);

			// fades in by 0.02 a frame up to 0.5
			r.Run("frames 10");
			Assert.Equal("first", n.smallText.text);
			Assert.True(n.smallText.enabled && !n.bigText.enabled);
			Assert.Equal(0.2f, n.smallBackground.color.a, 2);
			r.Run("frames 30");
			Assert.Equal(0.5f, n.smallBackground.color.a, 2);
			Assert.Equal(1f, n.smallText.material.color.a, 2);
			// holds 1 s, fades out 0.5 s, then the next one
			r.Run("frames 30");
			Assert.Equal(0.5f, n.smallBackground.color.a, 2);
			r.Run("frames 20");
			Assert.True(n.smallBackground.color.a < 0.5f);
			Assert.Equal("first", n.smallText.text);
			r.Run("frames 20");
			Assert.Equal("second", n.bigText.text);
			Assert.Equal("more", n.bigRest.text);
			Assert.True(n.bigText.enabled && !n.smallText.enabled);
			r.Run("frames 110");
			Assert.Equal(0f, n.bigBackground.color.a);
		}
	}
}
