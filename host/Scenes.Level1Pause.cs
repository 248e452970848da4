using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// The pause menu (GUIScript.Layer2), the help object and the help popup with their close buttons.
		static partial void AddPauseMenu(GameObject levelRoot, GUIScript gui)
		{
			GameObject menu = Obj("PauseMenu", levelRoot);
			gui.PauseMenu = menu;
			Button<GUITexture>("PauseBG", menu, 262, 114, 500, 540);
			BackButton back = Button<BackButton>("BackButton", menu, 412, 560, 200, 60).GetComponent<BackButton>();
			back.pauseButton = gui.Layer1[0] as PauseButton;
			AccelerometerButton accel = Button<AccelerometerButton>("AccelerometerButton", menu, 412, 320, 200, 60).GetComponent<AccelerometerButton>();
			accel.inPauseMenu = true;
			accel.cb = Button<CalibrateButton>("CalibrateButton", menu, 632, 320, 100, 60).GetComponent<CalibrateButton>();
			accel.cb.inPauseMenu = true;
			gui.Layer2 = new HUDObject[] {
				back,
				Button<QuitButton>("QuitButton", menu, 412, 480, 200, 60).GetComponent<QuitButton>(),
				Button<ResetButton>("ResetButton", menu, 412, 400, 200, 60).GetComponent<ResetButton>(),
				accel, accel.cb,
				Button<AppQuit>("AppQuit", menu, 412, 240, 200, 60).GetComponent<AppQuit>(),
				PauseSlider(menu, "Sound", MusicType.Music, 300),
				PauseSlider(menu, "FX", MusicType.FX, 684)
			};
			AdjustVolume music = Add<AdjustVolume>(menu);
			music.musicType = MusicType.Music;
			music.executeInUpdate = true;
			music.player = Object.FindObjectOfType(typeof(MADmusicPlayer)) as MADmusicPlayer;

			GameObject help = Obj("Help", levelRoot);
			gui.helpObject = help;
			Button<GUITexture>("HelpBG", help, 112, 84, 800, 600);
			CloseGameObjectButton close = Button<CloseGameObjectButton>("CloseHelpButton", help, 848, 620, 48, 48).GetComponent<CloseGameObjectButton>();
			close.gObject = help;
			gui.helpElements = new HUDObject[] { close };

			GameObject popup = Obj("HelpPopup", levelRoot);
			gui.helpPopup = popup;
			Button<GUITexture>("HelpPopupBG", popup, 262, 184, 500, 400);
			CheckBoxButton dontShow = Button<CheckBoxButton>("DontShowAgain", popup, 292, 204, 48, 48).GetComponent<CheckBoxButton>();
			CloseAndSaveHeloPopup closeSave = Button<CloseAndSaveHeloPopup>("CloseAndSaveHelp", popup, 572, 204, 160, 48).GetComponent<CloseAndSaveHeloPopup>();
			closeSave.gObject = popup;
			closeSave.checkBoxToSave = dontShow;
			gui.helpPopUpEl = new HUDObject[] { dontShow, closeSave };
			Add<HelpPopupInfoCheck>(popup);
		}

		// A volume slider: the track with its thumb and a ScrollWindow that it scrolls.
		static VolumeAdjusterSlider PauseSlider(GameObject menu, string kind, MusicType type, float x)
		{
			VolumeAdjusterSlider slider = Button<VolumeAdjusterSlider>(kind + "VolumeScrollBar", menu, x, 200, 40, 300).GetComponent<VolumeAdjusterSlider>();
			slider.musicType = type;
			slider.scrollBarThumb = Button<GUITexture>(kind + "VolumeThumb", slider.gameObject, x, 200, 40, 40);
			GameObject window = Obj(kind + "VolumeWindow", slider.gameObject);
			slider.scrollWindow = Add<ScrollWindow>(window);
			Button<GUITexture>(kind + "VolumeLevel", window, x + 50, 200, 40, 40);
			return slider;
		}
	}
}
