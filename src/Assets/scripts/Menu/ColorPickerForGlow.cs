/*
 * Holds the textures and colors that hexagon level buttons read from their parent to tint and
 * texture themselves as tutorial, open, locked or passed levels.
 */
using UnityEngine;

public class ColorPickerForGlow : MonoBehaviour {

	public Texture normalLevelTexture;
	public Texture unavilableLevelTexture;
	public Texture passsedLevelTexture;
	public Color glowColor = Color.white;
	public Color fontColor = new Color(255f/255f, 255f/255f, 175f/255f, 0);
	public Color tutorialColor = Color.blue;
	public Color normalLevelColor = Color.green;
	public Color unavailableLevelColor = Color.red;
	public Color passedLevelColor = Color.gray;

}
