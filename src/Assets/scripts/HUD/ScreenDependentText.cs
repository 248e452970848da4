/*
 * Sets its GUIText's pixelOffset to a screen corner, edge midpoint or centre, plus a fixed pixel
 * offset. The anchor is computed in Awake and, when realtime is set, again on every FixedUpdate.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(GUIText))]
[System.Serializable]
public class ScreenDependentText : MonoBehaviour {
	
	private bool rectExecuted = false;
	
	public TextureAligment _textureAligment;
	public Vector2 pixelOffset;
	public bool realtime;
	private GUIText text;
	
	private Vector2 basicOffset;
	
	// Use this for initialization
	void Awake () {
			
		ExecuteRectMod();
	}
	
	void FixedUpdate()
	{
		if (realtime && rectExecuted)
		{
			ExecuteRectMod();
		}
	}
	void ExecuteRectMod()
	{
		rectExecuted = false;
		
		// Unlike the rect-based versions, no text size is subtracted and the anchor is the raw
		// screen point. For example, middleCenter on 800x600 gives (400, 300).
		Vector2 tmpOffset = Vector2.zero;
		
		switch (_textureAligment)
		{
		case TextureAligment.upperLeft:
			{
				tmpOffset.x = 0;
				tmpOffset.y = Screen.height;
				break;
			}
		case TextureAligment.upperRight:
			{
				tmpOffset.x = Screen.width;
				tmpOffset.y = Screen.height;
				break;
			}
		case TextureAligment.upperCenter:
			{
				tmpOffset.x = Screen.width*0.5f;
				tmpOffset.y = Screen.height;
				break;
			}
		case TextureAligment.middleLeft:
			{
				tmpOffset.x = 0;
				tmpOffset.y = Screen.height*0.5f;
				break;
			}
		case TextureAligment.middleRight:
			{
				tmpOffset.x = Screen.width;
				tmpOffset.y = Screen.height*0.5f;
				break;
			}
		case TextureAligment.middleCenter:
			{
				tmpOffset.x = Screen.width*0.5f;
				tmpOffset.y = Screen.height*0.5f;
				break;
			}
		case TextureAligment.lowerLeft:
			{
				tmpOffset.y = 0;
				tmpOffset.x = 0;
				break;
			}
		case TextureAligment.lowerRight:
			{
				tmpOffset.y = 0;
				tmpOffset.x = Screen.width;
				break;
			}
		case TextureAligment.lowerCenter:
			{
				tmpOffset.y = 0;
				tmpOffset.x = Screen.width*0.5f;
				break;
			}
		}
		
		// Adding a zero offset would change nothing, so this test only skips the additions.
		if (pixelOffset.x !=0 || pixelOffset.y != 0)
		{
			tmpOffset.x += pixelOffset.x;
			tmpOffset.y += pixelOffset.y;
		}
		
		// The whole pixelOffset is replaced, so any offset set in the editor is overwritten by
		// this result.
		base.guiText.pixelOffset = tmpOffset;
		
		rectExecuted = true;
	}
}
