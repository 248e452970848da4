/*
 * Draws an editable text box at rect on every GUI pass, prefilled on enable from the stored player
 * name when one exists.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TextField : MonoBehaviour 
{
	public Rect rect = new Rect(10f, 10f, 200f, 200f);
	public GUISkin popupSkin;
	public string textValue = "EMPTY";
	public int maxLength = 25;
	
	private void OnEnable()
    {
		// Null or empty names are skipped so the current text stays.
		if (GetNameFromGC.instace != null && GetNameFromGC.instace.playerName != null && GetNameFromGC.instace.playerName != string.Empty)
		{
			textValue = GetNameFromGC.instace.playerName;
		}
}
	
	private void OnGUI() 
	{        
		GUI.skin = popupSkin;
		textValue = GUI.TextField(rect, textValue, maxLength);
	}
}
