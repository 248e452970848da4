/*
 * Checkbox language switch: checked means Polish and unchecked means English. The choice is stored
 * in prefs as 1 or -1 and in Saver, then the dictionary is reloaded.
 */
using UnityEngine;

public class SlotMenuLangButton : CheckBoxButton {

	private string lang;

	public override void onClick ()
	{
		base.onClick ();
	
		if(state){
			lang = "PL";
			PlayerPrefs.SetInt("Lang", 1);
		}else{
			lang = "EN";
			PlayerPrefs.SetInt("Lang", -1);
		}
		Saver.SetLang(lang);

		Dict.RefreshDict();
	}
}
