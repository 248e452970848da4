using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 0: the logos, the language chooser and the objects kept for the whole run.
		static partial void BuildPreloader()
		{
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 0, -10));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<LevelInformation>(cam);

			BuildGame();

			GameObject intro = Obj("Intro");
			PreLoaderCs preloader = Add<PreLoaderCs>(intro);
			preloader.mtgLogo = Mesh(Obj("mtgLogo", intro));
			preloader.pgLogo = Mesh(Obj("pgLogo", intro));
			preloader.darekLogo = Mesh(Obj("darekLogo", intro));
			preloader.bigFishLogo = Mesh(Obj("bigFishLogo", intro));
			preloader.presents = Mesh(Obj("presents", intro));
			preloader.gLogo = Mesh(Obj("gLogo", intro));
			preloader.white = Mesh(Obj("white", intro));

			GameObject lang = Obj("LangChooser");
			Add<CheckIfLangIsSet>(lang);
			Button<EnLangButton>("EnLangButton", lang, 0, 0, 128, 64);
			Button<PlLangButton>("PlLangButton", lang, 0, 0, 128, 64);
			preloader.langGameObject = lang;
		}

		// The object kept across loads: saving, platform, level to load, achievements, sound, fade and the character.
		static void BuildGame()
		{
			GameObject game = Obj("Game");
			Add<Saver>(game);
			Add<PlatformChooser>(game);
			Add<LevelToLoadContainer>(game);
			Add<GetNameFromGC>(game);
			AchivmentForGC achievements = Add<AchivmentForGC>(game);
			achievements.achivmentList = new Achivment[23];
			for (int i = 0; i < 23; i++) {
				achievements.achivmentList[i] = new Achivment();
				achievements.achivmentList[i].ID = "ts" + (i + 1);
				achievements.achivmentList[i].description = "Achievement " + (i + 1);
				achievements.achivmentList[i].ico = Tex();
			}

			Add<AudioSource>(Obj("GUIAudioSource", game)).clip = Clip();

			GameObject music = Obj("Music", game);
			MADmusicPlayer player = Add<MADmusicPlayer>(music);
			player.audioSourceA = Obj("MusicA", music);
			player.audioSourceB = Obj("MusicB", music);
			Add<AudioSource>(player.audioSourceA);
			Add<AudioSource>(player.audioSourceB);
			player.tracks = new AudioClip[] { Clip(), Clip(), Clip(), Clip() };

			GameObject fade = Obj("WhiteFade", game);
			MADwhiteFade whiteFade = Add<MADwhiteFade>(fade);
			whiteFade.fadeRenderer = Mesh(Obj("fade", fade, new Vector3(0, 0, 1)));
			whiteFade.inColor = new Color(1, 1, 1, 1);
			whiteFade.outColor = new Color(1, 1, 1, 0);

			BuildCharacter(game);
		}
	}
}
