/*
 * Anchors a TextField's rect to a screen corner, edge midpoint or centre, and can rescale it from
 * its size at Awake and add a pixel offset. Awake records that base size and lays the rect out
 * once. With realtime set, FixedUpdate repeats the layout so the rect follows screen size changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScreenDependentRect : MonoBehaviour {
	
	private bool rectExecuted = false;
	private Rect basicRect;
	
	public TextField texture;
	public TextureAligment _textureAligment;
	public Vector2 pixelOffset = Vector2.zero;
	public bool realtime = false;
   	public Vector2 textureSizeMultiplier = Vector2.one;

	// Use this for initialization
	void Awake ()
	{
            // The rect must be captured before the first layout so the multiplier always scales
            // the original size rather than an already scaled one.
            basicRect = texture.rect;
        
            ExecuteRectMod();
	}
	
	void FixedUpdate()
	{
		// rectExecuted is true only after a completed pass, so reruns wait until the first layout
		// has finished.
		if (realtime && rectExecuted)
		{
			ExecuteRectMod();
		}
	}
	
	void ExecuteRectMod()
	{
		rectExecuted = false;
		
		// Skipped when both multipliers are 1 and realtime is off, because the rect then already
		// has its base size.
		if (textureSizeMultiplier.x != 1.0f || textureSizeMultiplier.y != 1.0f || realtime)
		{
			Rect newRect = new Rect();
	
			newRect.x = texture.rect.x;
			newRect.y = texture.rect.y;
			newRect.width = basicRect.width * textureSizeMultiplier.x;
			newRect.height = basicRect.height * textureSizeMultiplier.y;
	
			texture.rect = newRect;
		}
		
		// Width and height carry over and only x and y come from the anchor. For example,
		// upperLeft on a 480-high screen with a 50-high rect gives x 0, y 430.
		Rect tmpRect = new Rect();
		tmpRect.width = texture.rect.width;
		tmpRect.height = texture.rect.height;
		
		switch (this._textureAligment)
		{
		case TextureAligment.upperLeft:
			{
				tmpRect.x = 0;
				tmpRect.y = Screen.height - texture.rect.height;
				break;
			}
		case TextureAligment.upperRight:
			{
				tmpRect.x = Screen.width - texture.rect.width;
				tmpRect.y = Screen.height - texture.rect.height;
				break;
			}
		case TextureAligment.upperCenter:
			{
				tmpRect.x = Screen.width*0.5f - texture.rect.width*0.5f;
				tmpRect.y = Screen.height - texture.rect.height;
				break;
			}
		case TextureAligment.middleLeft:
			{
				tmpRect.x = 0;
				tmpRect.y = Screen.height*0.5f - texture.rect.height*0.5f;
				break;
			}
		case TextureAligment.middleRight:
			{
				tmpRect.x = Screen.width - texture.rect.width;
				tmpRect.y = Screen.height*0.5f - texture.rect.height*0.5f;
				break;
			}
		case TextureAligment.middleCenter:
			{
				tmpRect.x = Screen.width*0.5f - texture.rect.width*0.5f;
				tmpRect.y = Screen.height*0.5f - texture.rect.height*0.5f;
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
				tmpRect.x = Screen.width - texture.rect.width;
				break;
			}
		case TextureAligment.lowerCenter:
			{
				tmpRect.y = 0;
				tmpRect.x = Screen.width*0.5f - texture.rect.width*0.5f;
				break;
			}
		}
		
		// The offset is added after alignment, so it shifts the rect relative to the chosen
		// anchor.
		if (pixelOffset.x !=0 || pixelOffset.y != 0 || realtime)
		{
			tmpRect.x += pixelOffset.x;
			tmpRect.y += pixelOffset.y;
		}
		
		texture.rect = tmpRect;
		
		rectExecuted = true;
	}
}
