using UnityEngine;

namespace Host
{
	public static partial class Scenes
	{
		// Scene 1: three save slots (hexagons), the name popup, delete confirmation, help, book and the options.
		static partial void BuildSlotsMenu()
		{
			GameObject cam = Obj("Main Camera", null, new Vector3(0, 0, -20));
			cam.tag = "MainCamera";
			Add<Camera>(cam);
			Add<LevelInformation>(cam).slotMenu = true;
			GUIScriptSlots gui = Add<GUIScriptSlots>(cam);
			gui.character = Object.FindObjectOfType(typeof(Character)) as Character;
			// CalibrateButton calls GUIScript.instance.FixAccelAxis(); a disabled GUIScript is that instance here.
			Add<GUIScript>(cam).enabled = false;

			GameObject nameTextGo = Obj("NameTextSlotMenu", null, new Vector3(0.5f, 0.85f, 0));
			Add<GUIText>(nameTextGo);
			NameTextSlotMenu nameText = Add<NameTextSlotMenu>(nameTextGo);
			nameText.shadowRenderer = Mesh(Obj("Shadow", nameTextGo));

			GameObject popup = Obj("PopUpName");
			gui.popupName = popup;
			gui.pupn = Add<PopUpNameCommponent>(popup);
			Button<GUITexture>("PopUpNameBG", popup, 312, 284, 400, 200);
			TextField field = Add<TextField>(Obj("TextField", popup));
			field.rect = new Rect(0, 0, 300, 40);
			field.textValue = "";
			ScreenDependentRect fieldRect = Add<ScreenDependentRect>(field.gameObject);
			fieldRect.texture = field;
			fieldRect._textureAligment = TextureAligment.middleCenter;
			SaveButton save = SlotsUi<SaveButton>("SaveButton", popup, 362, 300, 128, 48);
			save.textField = field;
			gui.popUpName = new HUDObject[] { save, SlotsUi<CancelButton>("CancelButton", popup, 534, 300, 128, 48) };

			GameObject slots = Obj("Slots");
			Texture empty = Tex(), used = Tex();
			for (int i = 0; i < 3; i++) {
				GameObject hex = Obj("Slot" + (i + 1), slots, new Vector3(-7 + 7 * i, 3, 0));
				SlotHexButton slot = Add<SlotHexButton>(hex);
				slot.slotName = "slot" + (i + 1);
				slot.namePopup = popup;
				slot.nameText = nameText;
				slot.emptyTextue = empty;
				slot.nonEmptyTexture = used;
				slot.click = Clip();
				Mesh(hex);
				Box(hex, new Vector3(4, 4, 1), 8);
				slot.glow = Obj("Glow", hex);
				Mesh(slot.glow);
				GameObject play = Obj("PLAY", hex, new Vector3(0, -1.2f, -0.6f));
				Add<TextMesh>(play).text = "PLAY";
				Box(play, new Vector3(2, 0.8f, 0.2f), 8);
				Add<SlotHexButton_child>(play);
			}

			GameObject confirm = Obj("DeleteConfirm");
			gui.deleteConfirmObject = confirm;
			Button<GUITexture>("DeleteConfirmBG", confirm, 312, 284, 400, 200);
			DeletConfirmedButton confirmed = SlotsUi<DeletConfirmedButton>("DeletConfirmedButton", confirm, 362, 300, 128, 48);
			confirmed.deleteConfirmPopup = confirm;
			CloseGameObjectButton keep = SlotsUi<CloseGameObjectButton>("DeleteCancelButton", confirm, 534, 300, 128, 48);
			keep.gObject = confirm;
			gui.deletConfirm = new HUDObject[] { confirmed, keep };

			GameObject help = Obj("Help");
			gui.helpObject = help;
			Button<GUITexture>("HelpBG", help, 112, 84, 800, 600);
			GUITexture image = Button<GUITexture>("HelpImage", help, 262, 234, 500, 380);
			TabButton[] tabs = new TabButton[3];
			for (int i = 0; i < 3; i++) {
				tabs[i] = SlotsUi<TabButton>("TabButton" + (i + 1), help, 262 + 170 * i, 624, 160, 48);
				tabs[i].texture = image;
				tabs[i].image = new Texture2D(500, 380);
			}
			for (int i = 0; i < 3; i++) {
				tabs[i].tb1 = tabs[(i + 1) % 3];
				tabs[i].tb2 = tabs[(i + 2) % 3];
			}
			tabs[0].state = true;
			ChangeTabImageControll control = Add<ChangeTabImageControll>(help);
			control.tabButton = tabs[0];
			control.acc = new Texture2D(500, 380);
			control.finger = new Texture2D(500, 380);
			CloseGameObjectButton closeHelp = SlotsUi<CloseGameObjectButton>("CloseHelpButton", help, 848, 620, 48, 48);
			closeHelp.gObject = help;
			GameObject popupInfo = Obj("HelpPopupInfo", help);
			Add<HelpPopupInfoCheck>(popupInfo);
			CheckBoxButton dontShow = SlotsUi<CheckBoxButton>("DontShowAgain", popupInfo, 262, 170, 48, 48);
			CloseAndSaveHeloPopup closeSave = SlotsUi<CloseAndSaveHeloPopup>("CloseAndSaveHelp", popupInfo, 602, 170, 160, 48);
			closeSave.gObject = help;
			closeSave.checkBoxToSave = dontShow;
			gui.helpElements = new HUDObject[] { tabs[0], tabs[1], tabs[2], closeHelp, dontShow, closeSave };
			help.SetActiveRecursively(false);

			GameObject book = Obj("Book");
			Button<GUITexture>("BookPage", book, 112, 84, 800, 600);
			CloseGameObjectButton closeBook = SlotsUi<CloseGameObjectButton>("CloseBookButton", book, 848, 620, 48, 48);
			closeBook.gObject = book;
			book.SetActiveRecursively(false);

			GameObject options = Obj("Options");
			DeleteSlot delete = SlotsUi<DeleteSlot>("DeleteSlot", options, 20, 20, 64, 64);
			delete.deletePopup = confirm;
			Add<MADhackTruchOff>(delete.gameObject);
			HelpButton helpButton = SlotsUi<HelpButton>("HelpButton", options, 100, 20, 64, 64);
			helpButton.helpGui = help;
			BookButton bookButton = SlotsUi<BookButton>("BookButton", options, 180, 20, 64, 64);
			bookButton.BookGui = book;
			SlotMenuLangButton lang = SlotsUi<SlotMenuLangButton>("SlotMenuLangButton", options, 260, 20, 64, 64);
			AccelerometerButton accel = SlotsUi<AccelerometerButton>("AccelerometerButton", options, 600, 20, 64, 64);
			accel.cb = SlotsUi<CalibrateButton>("CalibrateButton", options, 680, 20, 64, 64);
			ActiveGameObjectButton volume = VolumeSlider(options, "Sound", MusicType.Music, 760, out gui.volumeSliderOb, out gui.volumeSlider);
			ActiveGameObjectButton fx = VolumeSlider(options, "FX", MusicType.FX, 840, out gui.fxSliderOb, out gui.fxSlider);
			AdjustVolume music = Add<AdjustVolume>(gui.volumeSliderOb);
			music.musicType = MusicType.Music;
			music.executeInUpdate = true;
			music.player = Object.FindObjectOfType(typeof(MADmusicPlayer)) as MADmusicPlayer;
			AppQuit quit = SlotsUi<AppQuit>("AppQuit", options, 940, 20, 64, 64);
			gui.otherGUIElements = new HUDObject[] { closeBook, delete, helpButton, bookButton, lang, accel, accel.cb, volume, fx, quit };
		}

		static T SlotsUi<T>(string name, GameObject parent, float x, float y, float w, float h) where T : Component
		{
			return Button<T>(name, parent, x, y, w, h).GetComponent<T>();
		}

		// A button opening a slider window: the track (VolumeAdjusterSlider) with its thumb and a ScrollWindow it scrolls.
		static ActiveGameObjectButton VolumeSlider(GameObject options, string kind, MusicType type, float x, out GameObject window, out HUDObject[] layer)
		{
			ActiveGameObjectButton open = SlotsUi<ActiveGameObjectButton>(kind + "Button", options, x, 20, 64, 64);
			window = Obj(kind + "Slider");
			open.gameObjectToActivate = window;
			VolumeAdjusterSlider slider = SlotsUi<VolumeAdjusterSlider>(kind + "VolumeScrollBar", window, x + 12, 100, 40, 300);
			slider.musicType = type;
			slider.scrollBarThumb = Button<GUITexture>(kind + "VolumeThumb", window, x + 12, 100, 40, 40);
			GameObject scroll = Obj(kind + "VolumeWindow", window);
			slider.scrollWindow = Add<ScrollWindow>(scroll);
			Button<GUITexture>(kind + "VolumeLevel", scroll, x - 40, 100, 40, 40);
			layer = new HUDObject[] { open, slider };
			return open;
		}
	}
}
