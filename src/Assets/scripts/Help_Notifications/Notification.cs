/*
 * Shows queued messages one at a time, fading each in, holding it and fading it out. The
 * NewNotification overloads append small or big items. Update runs a state machine over the head
 * item using alpha and persist, and UpdateAlpha pushes alpha to the backgrounds and texts.
 * Requests are dropped during tutorials and before ten updates have run.
 */
using UnityEngine;
using System.Collections.Generic;

public class Notification : MonoBehaviour
{
	struct NotificationItem 
	{
		public string message;
		public string rest;
		public float duration;
		public bool big;
	}

	public GUITexture bigBackground;
	public GUIText bigText;
	public GUIText bigRest;
	public GUITexture smallBackground;
	public GUIText smallText;
	
	private List<NotificationItem> queue = new List<NotificationItem>();
	
	private float alpha;
	private float persist;
	private float persistTarget;
	private bool showBig;
    private int updateCounts;
    
    private static Notification _instance = null;
    public static Notification instance 
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        _instance = this;
    }

	// Use this for initialization
	void Start ()
	{
		alpha = 0;
		persist = 0;
		persistTarget = 0;
		
		UpdateAlpha();
	}
	
	public void NewNotification(string message, float duration)
	{
		if((LevelInformation.instance!=null) && (LevelInformation.instance.tutorial))
		{
			return;	
		}
		
		// Requests made before Update has run ten times are discarded, not delayed.
		if (updateCounts < 10) {
            return;
        }
        
		NotificationItem newMessage;
		newMessage.message = message;
		newMessage.rest = string.Empty;
		newMessage.duration = duration;
		newMessage.big = false;
		
		queue.Add(newMessage);
	}
	
	public void NewNotification(string message, string rest,  float duration)
	{
		if((LevelInformation.instance!=null) && (LevelInformation.instance.tutorial))
		{
			return;	
		}
		
		if (updateCounts < 10) {
            return;
        }
        
		NotificationItem newMessage;
		newMessage.message = message;
		newMessage.rest = rest;
		newMessage.duration = duration;
		newMessage.big = true;
		
		queue.Add(newMessage);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (updateCounts < 10) {
            updateCounts++;
        }

		if(queue.Count > 0)
		{
			// fading in the current message
			if (persist == 0)
			{
				// Fade-in phase, while persist is 0: alpha rises one unit per second until it
				// reaches 0.5. persist is then set to 0.01 to leave this phase.
				alpha += Time.deltaTime;
				
				if(alpha > 0.5f)
				{
					alpha = 0.5f;
					persist = 0.01f;
				}
				
				persistTarget = queue[0].duration;
				
				// showBig is updated only below, so on the first fade-in frame the text goes to
				// the previous item's field type. Later fade-in frames correct this.
				if (showBig)
					bigText.text = queue[0].message;
				else
					smallText.text = queue[0].message;
				
				bigRest.text = queue[0].rest;
					
				showBig = queue[0].big;
			}
			else if (persist == persistTarget)
			{
				// Fade-out phase, once persist equals persistTarget: alpha falls one unit per
				// second. At 0 the head item is removed and the state is reset for the next one.
				alpha -= Time.deltaTime;
				
				if(alpha <= 0)
				{
					alpha = 0;
					persist = 0;
					persistTarget = 0;
					queue.RemoveAt(0);
				}
			}
			else
			{
				alpha = 0.5f;
				// Hold phase: persist counts seconds and is clamped to persistTarget so the
				// equality test above can match. For example, a duration of 3 holds about 3 s
				// after a 0.5 s fade-in.
				persist += Time.deltaTime;
				
				if(persist >= persistTarget)
					persist = persistTarget;
			}
		}
		else
		{
			alpha = 0;
			persist = 0;
		}
	
		UpdateAlpha();
		
		// show right notification type
		if (showBig)
		{
			bigBackground.enabled = true;
			bigText.enabled = true;
			
			smallBackground.enabled = false;
			smallText.enabled = false;
		}
		else
		{
			bigBackground.enabled = false;
			bigText.enabled = false;
			
			smallBackground.enabled = true;
			smallText.enabled = true;
		}
	}
	
	public void ClearNotification()
	{
		// Hides the display but leaves the queue unchanged, so the head item fades in again on the
		// next Update.
		alpha = 0f;
		persist = 0;
		UpdateAlpha();
	}

	void UpdateAlpha()
	{
		Color col = bigBackground.color;
		col.a = alpha;
		bigBackground.color = col;
		smallBackground.color = col;
		
		col = bigText.material.color;
		// Texts get double alpha, so the 0.5 cap makes text fully opaque while backgrounds stay
		// half transparent.
		col.a = alpha*2;
		bigText.material.color = col;
		smallText.material.color = col;
		
		col = bigRest.material.color;
		col.a = alpha*2;
		bigRest.material.color = col;
	}
}
