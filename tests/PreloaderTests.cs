using Host;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PreloaderTests
	{
		[Fact]
		public void FirstStartInPolishThenLogosThenSlotsMenu()
		{
			string prefs = TestSetup.NewPrefs();
			Runner r = Runner.Start(prefs);
			r.Run("frames 3");
			PreLoaderCs intro = Object.FindObjectOfType(typeof(PreLoaderCs)) as PreLoaderCs;
			Renderer[] logos = { intro.mtgLogo, intro.darekLogo, intro.bigFishLogo, intro.pgLogo, intro.presents, intro.gLogo, intro.white };
			r.Run("frames 100");
			Assert.Equal(0f, intro.mtgLogo.material.color.a);
			r.Run("touch 0 640 416");
			r.Run("untouch 0");
			Assert.Equal("PL", Saver.GetLang());
			Assert.Equal("Nowy poziom!", Dict.GetFromDictionary("Level"));
			Assert.Equal("", r.Run("dump LangButton"));

			float[] top = new float[logos.Length], last = new float[logos.Length];
			for (int f = 0; f < 6000 && Application.loadedLevelName == "PRELOADER"; f++) {
				r.Run("frames 1");
				for (int i = 0; i < logos.Length && logos[i]; i++) {
					last[i] = i < 3 ? logos[i].material.color.a : logos[i].material.GetColor("_TintColor").a;
					top[i] = System.Math.Max(top[i], last[i]);
				}
			}
			for (int i = 0; i < logos.Length; i++)
				Assert.True(top[i] >= 1f && (i > 4 || last[i] < 1f), "logo " + i);
			for (int f = 0; f < 100 && Application.loadedLevelName != "SlotsMenu"; f++)
				r.Run("frames 1");
			Assert.Contains("Loaded level 4 LOADER", r.Log);
			Assert.Contains("Loaded level 1 SlotsMenu", r.Log);
			Assert.True(Saver.instance && Head.instance);
			Assert.DoesNotContain(r.Log, line => line.Contains("Exception"));

			r.Run("quit");
			r = Runner.Start(prefs);
			r.Run("frames 3");
			Assert.Equal("PL", Saver.GetLang());
			Assert.Equal("", r.Run("dump LangButton"));
		}
	}
}
