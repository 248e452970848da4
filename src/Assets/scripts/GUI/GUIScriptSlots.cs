/*
 * Routes each frame's touch and mouse input for a slot-selection screen. prepareFingerTrackers
 * first turns Unity touches and the held Movement button into six FingerTracker slots with Began,
 * Moving or Ended phases. Update then hit-tests each new press against the HUD layers, sends move
 * and release calls to the element that took the press, and queues every other touch as a
 * TapScreenEvent. TapScreen consumes that queue in the same frame, raycasting taps into the scene
 * to pick SlotHexButtons or, after a short touch, to call character.diveTap. While isPaused is
 * set, scaled time is stopped and only the name pop-up layer takes presses.
 */
using UnityEngine;
using System.Collections;

public class GUIScriptSlots : MonoBehaviour {

	public bool mouseEmulation = false;
	
	public Character character;
	
	public HUDObject[] otherGUIElements;
	public HUDObject[] popUpName;
	public HUDObject[] helpElements;
	public HUDObject[] deletConfirm;
	public HUDObject[] volumeSlider;
	public HUDObject[] fxSlider;
	public HUDObject pauseMenuObject;

	public GameObject pauseMenu;
	public bool isPaused;
	
	public PopUpNameCommponent pupn;
	public GameObject popupName;
	public GameObject helpObject;
	public GameObject deleteConfirmObject;

	public GameObject volumeSliderOb;
	public GameObject fxSliderOb;
	
	/// <summary>
	/// Touches that began, moved or ended this frame without landing on a HUD element; cleared at
	/// the start of each Update and read by TapScreen.
	/// </summary>
	public ArrayList tapScreenEvents = new ArrayList();
	
	public static GUIScriptSlots instance;
	
	private Cylinder cylinder = null;
	
	Camera cam;
	/// <summary>
	/// Tap detection state kept across frames by TapScreen: when the current run of touch frames
	/// began (real time, so unaffected by timeScale), where its first single touch was, and whether
	/// the previous frame had a touch.
	/// </summary>
	float lastTouchBeginTime = 0;
	Vector2 tapPosition = Vector2.zero;
	float lastTouchTime = 0;
	bool lastTouch = false;
	/// <summary>
	/// Indices 0-4 hold real fingers and index 5 is reserved for the mouse, so at most five touches
	/// are tracked.
	/// </summary>
	FingerTracker[] fingerTrackers;
	/// <summary>
	/// Slot button hit most recently; TapScreen calls UnSelect on it when a different button is
	/// hit.
	/// </summary>
	SlotHexButton lastSlotButton = null;
	
	
	// Support for multiple simultaneous fingers
	void Start() {
		instance = GameObject.FindObjectOfType(typeof(GUIScriptSlots)) as GUIScriptSlots;
		cam = Camera.mainCamera;
		fingerTrackers = new FingerTracker[6]; // One we'll use for the mouse
		for (int i = 0; i < 6; ++i) {
			fingerTrackers[i] = new FingerTracker(i);
		}

		// Overrides whatever the inspector set, so the Movement button and the swim keys act as
		// input here.
		mouseEmulation = true;
		// Restores normal time in case the scene was entered with time stopped by the pause menu.
		Time.timeScale = 1;
		cylinder = GameObject.FindObjectOfType(typeof(Cylinder)) as Cylinder;
		// Overlays start hidden so CanIClick does not block the base HUD layer and the slot
		// raycast because of them.
		UnActivate(popupName);
		UnActivate(helpObject);
		UnActivate(deleteConfirmObject);
	}
	
	private void UnActivate(GameObject go) {
		if(go) {
			go.SetActiveRecursively(false);
		}
		// Also resets the public check counter, as unselectSlotButton does.
		check = 0;
	}
	bool justOnce = false;
	public int check;
	void Update () {
		if(!justOnce) {
			justOnce = true;
		}
		// Events are rebuilt every frame, so TapScreen sees only this frame's touches.
		tapScreenEvents.Clear();
	
		prepareFingerTrackers();
		if(!isPaused) {
			// Leaving pause hides the menu and restarts time, but only while the menu is still
			// showing.
			if(pauseMenu && pauseMenu.active) {
				pauseMenu.SetActiveRecursively(false);
				Time.timeScale = 1;
			}
			for (int i = 0; i < fingerTrackers.Length; ++i) {
				if(fingerTrackers[i].tracking) {
					if(fingerTrackers[i].phase == FingerTrackerPhase.Began) {
						// Layers are tried in this order and actionOnLayer ignores a tracker that
						// already has downPressed, so the first layer with a hit takes the press;
						// the base layer is skipped while any overlay is open.
						fingerTrackers[i].downPressed = null;
						

						if(CanIClick()) {
							actionOnLayer(otherGUIElements, ref fingerTrackers[i]);
						}
						if(popupName.active == true) {
							actionOnLayer(popUpName, ref fingerTrackers[i]);
						}
						if(helpObject.active) {
							actionOnLayer(helpElements, ref fingerTrackers[i]);
						}
						if(deleteConfirmObject.active == true) {
							actionOnLayer(deletConfirm, ref fingerTrackers[i]);
						}
						if(fxSliderOb.active == true) {
							actionOnLayer(fxSlider, ref fingerTrackers[i]);
						}
						if(volumeSliderOb.active == true) {
							actionOnLayer(volumeSlider, ref fingerTrackers[i]);
						}
						// A press that hit no HUD element becomes a scene tap.
						if(fingerTrackers[i].downPressed == null) {
							
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
					}
					else if(fingerTrackers[i].phase == FingerTrackerPhase.Moving) {
						fingerTrackers[i].moveFramesCount++;
						// A drag stays with the element that took the press even after the finger
						// leaves it.
						if(fingerTrackers[i].downPressed != null) {
							fingerTrackers[i].downPressed.onMove(fingerTrackers[i].position);
							
						} else {
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
						
					}
					else if(fingerTrackers[i].phase == FingerTrackerPhase.Ended) {
						if(fingerTrackers[i].downPressed != null) {
							// onClick fires only if the release is still over the pressed element;
							// onTouchUp fires either way.
							if(fingerTrackers[i].downPressed.guiTexture.HitTest(fingerTrackers[i].position)) {
								fingerTrackers[i].downPressed.onClick();
							}
							fingerTrackers[i].downPressed.onTouchUp();

						} else {
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
					}
				}
			}
			TapScreen();
			// The swim keys are read only when the scene has no Cylinder.
			if (this.mouseEmulation && ! cylinder) {
				if (Input.GetButtonUp ("SwimDown")) {
					this.character.goDeeper();
				}
				if (Input.GetButtonUp ("SwimUp")) {
					this.character.goShallower();
				}	
			}
		} else {
			if(pauseMenu && !pauseMenu.active) {
				// Entering pause shows the menu and stops scaled time, but only while the menu is
				// still hidden.
				pauseMenu.SetActiveRecursively(true);
				Time.timeScale = 0;
			}
			for (int i = 0; i < fingerTrackers.Length; ++i) {
				if(fingerTrackers[i].tracking) {
					if(fingerTrackers[i].phase == FingerTrackerPhase.Began) {
						fingerTrackers[i].downPressed = null;
						// While paused, only the name pop-up layer is hit-tested.
						actionOnLayer(popUpName, ref fingerTrackers[i]);

						if(fingerTrackers[i].downPressed == null) {
							
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
					}
					else if(fingerTrackers[i].phase == FingerTrackerPhase.Moving) {
						fingerTrackers[i].moveFramesCount++;
						if(fingerTrackers[i].downPressed != null) {
							fingerTrackers[i].downPressed.onMove(fingerTrackers[i].position);
							
						} else {
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
						
					}
					else if(fingerTrackers[i].phase == FingerTrackerPhase.Ended) {
						if(fingerTrackers[i].downPressed != null) {
							if(fingerTrackers[i].downPressed.guiTexture.HitTest(fingerTrackers[i].position)) {
								fingerTrackers[i].downPressed.onClick();
							}
							fingerTrackers[i].downPressed.onTouchUp();
						} else {
							tapScreenEvents.Add(new TapScreenEvent(fingerTrackers[i]));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Forgets the selected slot button without calling its UnSelect.
	/// </summary>
	public void unselectSlotButton() {
		if(lastSlotButton != null)
		  lastSlotButton = null;
		check = 0;
	}

	public SlotHexButton slotButton
	{
		get {
			return lastSlotButton;
		}
	}
	
	/// <summary>
	/// False while any of the five overlays is active; this gates both the base HUD layer and the
	/// slot raycast.
	/// </summary>
	public bool CanIClick()
	{
		if(popupName.active == true|| helpObject.active == true || deleteConfirmObject.active == true || fxSliderOb.active == true || volumeSliderOb.active == true)
			return false;
		else
			return true;
	}
	
	void tapScreenDown() {
	}
	
	void tapScreenMove(Vector2 position) {
	}
	
	void tapScreenUp() {
	}
	
	
	void TapScreen() 
	{
		// With no scene touch this frame, a run that began under 0.4 s ago counts as a tap and
		// raycasts layer 9 at its first position. Example: a touch starts at t=10.0 and the queue
		// is first empty at t=10.3, so diveTap gets the hit collider; a queue first empty at
		// t=10.5 does nothing.
		if( tapScreenEvents.Count == 0) {
			if(lastTouch && (Time.realtimeSinceStartup - lastTouchBeginTime) < 0.4f) {
				Ray ray = cam.ScreenPointToRay(tapPosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 9)) {
					if(character != null)
						character.diveTap(hit.collider);
				}
			}
			
			lastTouch = false;
		}
		else if( tapScreenEvents.Count == 1 ) {
			// With a slider open, every single scene touch drives slider element 0 through a full
			// down, click and up cycle on each frame it lasts.
			if(volumeSliderOb.active == true) {
				volumeSlider[0].onTouchDown();
				volumeSlider[0].onClick();
				volumeSlider[0].onTouchUp();
			} else if(fxSliderOb.active == true) {
				fxSlider[0].onTouchDown();
				fxSlider[0].onClick();
				fxSlider[0].onTouchUp();
			}

			
			// Start time and position are stored only on a run's first frame, so a held or dragged
			// touch keeps them.
			if(!lastTouch) {
				lastTouchBeginTime = Time.realtimeSinceStartup;
				tapPosition = ((TapScreenEvent)tapScreenEvents[0]).position;
			}
			lastTouch = true;
			lastTouchTime = Time.realtimeSinceStartup;

			Ray ray = cam.ScreenPointToRay(((TapScreenEvent)tapScreenEvents[0]).position);
			RaycastHit hit;
			// Slot buttons are picked only on the release frame, only through layer 8 and only
			// when no overlay blocks clicks.
			if (CanIClick() && Physics.Raycast(ray, out hit, float.PositiveInfinity, 1 << 8)) {

				if(((TapScreenEvent)tapScreenEvents[0]).phase == FingerTrackerPhase.Ended) {
					SlotHexButton btn = hit.collider.GetComponent<SlotHexButton>();
					if(!btn) {
						// The button may sit on the collider's grandparent instead of on the
						// collider itself.
						btn = hit.collider.transform.parent.parent.GetComponent<SlotHexButton>();
					}
					if(btn) {
					
						// A first selection just stores the button; hitting the same button again
						// skips UnSelect but still calls OnHit.
						if(lastSlotButton == null) {
							lastSlotButton = btn;
						}
						//And unselect previous if it's exist
						 else if(lastSlotButton != btn) {
						  	lastSlotButton.UnSelect();
						  	lastSlotButton = btn;
						}
						btn.OnHit();
					}
					
					// SlotHexButton_child is looked up on the collider alone, whether or not a
					// SlotHexButton was found.
					SlotHexButton_child btnch = hit.collider.GetComponent<SlotHexButton_child>();
					if(btnch) {
						btnch.OnHit();
					}
				}
			}
			
		} else if( tapScreenEvents.Count == 2 ) {
			// Two-finger frames keep the run marked as touched but leave lastTouchBeginTime and
			// tapPosition unchanged; three or more touches change nothing.
			lastTouch = true;
			lastTouchTime = Time.realtimeSinceStartup;
		}
	}
	
	void prepareFingerTrackers() {
		int touchCount = Input.touchCount;
		
		// Remove old ended trackers
		for (int i = 0; i < 6; ++i) {
			// Trackers left Ended by the previous frame are detached here, after Update has
			// handled their Ended phase.
			if (fingerTrackers[i].tracking && fingerTrackers[i].phase == FingerTrackerPhase.Ended) {
				fingerTrackers[i].detachFinger();
			}
		}
		
		// Mark them all as not tracking
		for (int i = 0; i < 6; ++i) {
			// Each tracker starts unconfirmed; the final loop marks any tracker that the mouse or
			// a touch does not confirm as Ended.
			fingerTrackers[i].isTrackingInThisFrame = false;
		}
		
		// Mouse emulation for other tester than iPhones
		if(mouseEmulation) {
			// Holding Movement drives tracker 5: Began on the first held frame, Moving afterwards;
			// once released it is left unconfirmed, which ends it.
			if(Input.GetButton ("Movement")) {
				if(!fingerTrackers[5].tracking) {
					fingerTrackers[5].attachMouse();
					fingerTrackers[5].attachMouse();
					fingerTrackers[5].phase = FingerTrackerPhase.Began;
					fingerTrackers[5].isTrackingInThisFrame = true;
					fingerTrackers[5].position = Input.mousePosition;
						
				} else if(fingerTrackers[5].tracking) {
					fingerTrackers[5].isTrackingInThisFrame = true;
					fingerTrackers[5].position = Input.mousePosition;
					fingerTrackers[5].phase = FingerTrackerPhase.Moving;
				}
				
			} else if(!Input.GetButton ("Movement")) {
				if(fingerTrackers[5].tracking) {
					fingerTrackers[5].isTrackingInThisFrame = false;
				}
			}
		}
		
		for (var i=0; i < touchCount; ++i) {

			// Ended and Canceled touches are skipped, so their trackers fall to Ended; a
			// Stationary touch on a known finger is reported as Moving.
			if (Input.touches[i].phase == TouchPhase.Began || Input.touches[i].phase == TouchPhase.Stationary || Input.touches[i].phase == TouchPhase.Moved) {
				// Check whether this touch corresponds to a tracker we're currently tracking
				int trackerToUpdate = -1;
				for (int j = 0; j < 5; ++j) { // 5 instead of 6 to avoid the mouse
					if (fingerTrackers[j].tracking) {
						if(fingerTrackers[j].fingerId == Input.touches[i].fingerId) {
							trackerToUpdate = j;
							fingerTrackers[j].isTrackingInThisFrame = true;
							fingerTrackers[j].phase = FingerTrackerPhase.Moving;
							fingerTrackers[j].position = Input.touches[i].position;
							break;
						}
					}
				}
				
				// If not, this is a new touch. Let's assign it a new tracker if we have one
				if (trackerToUpdate == -1) {
					int unusedTracker = -1;
					// A new touch takes the first free finger tracker; with all five busy it is
					// ignored.
					for (int j = 0; j < 5; ++j) {  // 5 instead of 6 to avoid the mouse
						if (!fingerTrackers[j].tracking) {
							unusedTracker = j;
							break;
						}
					}
					
					if (unusedTracker >= 0) {
						fingerTrackers[unusedTracker].isTrackingInThisFrame = true;
						fingerTrackers[unusedTracker].attachFinger(Input.touches[i].fingerId);
						fingerTrackers[unusedTracker].phase = FingerTrackerPhase.Began;
						fingerTrackers[unusedTracker].position = Input.touches[i].position;
					}
							
				}
				
			}
		}
		
		for (var i=0; i < 6; ++i) {
			// Untracked trackers are also set to Ended here, but Update reads only trackers whose
			// tracking flag is set.
			if (!fingerTrackers[i].isTrackingInThisFrame) {
				fingerTrackers[i].phase = FingerTrackerPhase.Ended;
			}
		}
	}

	/// <summary>
	/// Taken by ref so setting downPressed writes back into the fingerTrackers element.
	/// </summary>
	void actionOnLayer(HUDObject[] layer, ref FingerTracker ft) {
		if(layer == null) {
			return;
		}
		
		// Does nothing when an earlier layer already took the press; otherwise the first non-null,
		// active element whose GUITexture contains the point gets onTouchDown and becomes the
		// pressed element.
		if(ft.downPressed == null) {
				foreach (HUDObject obj in layer) {
					if(obj == null)
						continue;
					if(!obj.gameObject.active) {
						continue;
					}
					if(obj.guiTexture.HitTest(ft.position)) {
						ft.downPressed = obj;
						obj.onTouchDown();
						break;
					}
				}
			}
	}
	
}
