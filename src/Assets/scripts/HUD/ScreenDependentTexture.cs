/*
 * Lays out its GUITexture's pixelInset against a screen anchor, with optional rescaling and
 * offset. Awake caches the texture and its starting inset, then runs the layout, and realtime
 * makes FixedUpdate rerun it. isHelpBG also scales the size with the screen. isHelpButton pins y
 * near the top. isItunesButton keeps the current position and applies only the new size.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(GUITexture))]
[System.Serializable]
public class ScreenDependentTexture : MonoBehaviour {
	
	private bool rectExecuted = false;
	
	public TextureAligment _textureAligment;
	public Vector2 pixelOffset;
	public bool realtime;
	public Vector2 textureSizeMultiplier = Vector2.one;
	private GUITexture textField;
	private Rect basicRect;
	
	public bool isHelpBG = false;
	public bool isHelpButton = false;
	public bool isItunesButton = false;
	
	// Use this for initialization
	void Awake () {

		textField = gameObject.GetComponent<GUITexture>();
		
		// This starting inset is the base that textureSizeMultiplier scales on every pass.
		basicRect = textField.pixelInset;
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
		
		if (textureSizeMultiplier.x != 1 || textureSizeMultiplier.y != 1 || realtime)
		{
			Rect newRect = new Rect();
	
			newRect.x = textField.pixelInset.x;
			newRect.y = textField.pixelInset.y;
			newRect.width = basicRect.width * textureSizeMultiplier.x;
			newRect.height = basicRect.height * textureSizeMultiplier.y;
			
			if (isHelpBG)
			{
				// This scaling happens only inside the resize branch. On a 1000x800 screen a
				// 400x200 base becomes 400x240, from factors 1.0 and 1.2.
				newRect.width = newRect.width*(Screen.width*0.001f);
				newRect.height = newRect.height*(Screen.height*0.0015f);
			}
	
			textField.pixelInset = newRect;
		}
		
		Rect tmpRect = new Rect();
		tmpRect.width = textField.pixelInset.width;
		tmpRect.height = textField.pixelInset.height;
		
		// For isItunesButton, alignment is skipped and x and y stay at 0. The final write ignores
		// them anyway.
		if (!isItunesButton)
		{
			switch (this._textureAligment)
			{
			case TextureAligment.upperLeft:
				{
					tmpRect.x = 0;
					tmpRect.y = Screen.height - textField.pixelInset.height;
					break;
				}
			case TextureAligment.upperRight:
				{
					tmpRect.x = Screen.width - textField.pixelInset.width;
					tmpRect.y = Screen.height - textField.pixelInset.height;
					break;
				}
			case TextureAligment.upperCenter:
				{
					tmpRect.x = Screen.width*0.5f - textField.pixelInset.width*0.5f;
					tmpRect.y = Screen.height - textField.pixelInset.height;
					break;
				}
			case TextureAligment.middleLeft:
				{
					tmpRect.x = 0;
					tmpRect.y = Screen.height*0.5f - textField.pixelInset.height*0.5f;
					break;
				}
			case TextureAligment.middleRight:
				{
					tmpRect.x = Screen.width - textField.pixelInset.width;
					tmpRect.y = Screen.height*0.5f - textField.pixelInset.height*0.5f;
					break;
				}
			case TextureAligment.middleCenter:
				{
					tmpRect.x = Screen.width*0.5f - textField.pixelInset.width*0.5f;
					tmpRect.y = Screen.height*0.5f - textField.pixelInset.height*0.5f;
					break;
				}
			case TextureAligment.lowerLeft:
				{
					tmpRect.y = 0;
					tmpRect.x = 0;
					break;
				}
			case TextureAligment.lowerRight:
				{
					tmpRect.y = 0;
					tmpRect.x = Screen.width - textField.pixelInset.width;
					break;
				}
			case TextureAligment.lowerCenter:
				{
					tmpRect.y = 0;
					tmpRect.x = Screen.width*0.5f - textField.pixelInset.width*0.5f;
					break;
				}
			}
		}
		
		if (pixelOffset.x !=0 || pixelOffset.y != 0 || realtime)
		{
			tmpRect.x += pixelOffset.x;
			tmpRect.y += pixelOffset.y;
			
			// This overrides the aligned y with 90% of the screen height, but only inside this
			// branch, which needs a non-zero offset or realtime. For example, a 600-high screen
			// gives y 540.
			if (isHelpButton)
			{
				tmpRect.y = Screen.height - Screen.height*0.1f;
			}
		}
		
		if (!isItunesButton) textField.pixelInset = tmpRect;
		else
		{
			// Keeps the current x and y and copies only the width and height worked out above.
			Rect helpRect = textField.pixelInset;
			helpRect.width = tmpRect.width;
			helpRect.height = tmpRect.height;
			textField.pixelInset = helpRect;
		}
		
		rectExecuted = true;
	}
}
