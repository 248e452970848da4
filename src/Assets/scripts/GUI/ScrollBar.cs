/*
 * Drives a vertical scroll thumb inside a GUITexture track. Start places the thumb from the stored
 * fraction pos. onMove then follows the finger's y, clamps the thumb to the track and passes the
 * new fraction to the linked ScrollWindow.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ScrollBar : HUDObject {

	private float miny;
	private float maxy;
	protected float pos;

	public GUITexture scrollBarThumb;
	public ScrollWindow scrollWindow;
	
	protected virtual void Start()
	{
		miny = base.guiTexture.pixelInset.y;
		// maxy subtracts the thumb's height, so the thumb's top edge can never pass the top of the
		// track.
		maxy = base.guiTexture.pixelInset.y+base.guiTexture.pixelInset.height-scrollBarThumb.pixelInset.height;
		
		Rect pos = scrollBarThumb.pixelInset;
		pos.x =  base.guiTexture.pixelInset.x + base.guiTexture.pixelInset.width/2 - scrollBarThumb.pixelInset.width/2;
		pos.y =  (maxy-miny) * (1f-this.pos) + miny;
		
		scrollBarThumb.pixelInset = pos;
	}
	
	public override void onTouchDown ()
	{
		base.onTouchDown();
	}
	
	public override void onTouchUp ()
	{
		base.onTouchUp();
	}
	
	public override void onClick ()
	{
		base.onClick();
	}
	
	public override void onMove (Vector2 position)
	{
		base.onMove(position);
		
		Rect pos = scrollBarThumb.pixelInset;
		pos.y = position.y - scrollBarThumb.pixelInset.height/2;

        if (pos.y < miny)
        {
            pos.y = miny;
        }
        else if (pos.y > maxy)
        {
            pos.y = maxy;
        }
		
		scrollBarThumb.pixelInset = pos;
		
		// pos is 1 with the thumb at miny and 0 at maxy. For example, miny 0, maxy 100 and thumb y
		// 25 give 1 - 25/100 = 0.75. Start applies the inverse mapping.
		this.pos = 1-(pos.y-miny)/(maxy-miny);
		
		if (scrollWindow)
			scrollWindow.move(this.pos);
	}
}
