/*
 * Save-slot hexagon on the slot menu. At start, its texture shows whether a name is saved for the
 * slot. A hit on an empty slot opens the name popup linked to this button. On a filled slot, the
 * first hit selects it and the second hit loads the main menu. SetAsNonEmpty, called after naming,
 * loads at once, while CancelPopup and SetAsEmpty return the slot to empty and unselected.
 */
using UnityEngine;

public class SlotHexButton : MonoBehaviour
{
		public GameObject namePopup;
		public GameObject glow;
		public string slotName;
		public NameTextSlotMenu nameText;
		public Texture emptyTextue;
		public Texture nonEmptyTexture;
		public AudioClip click;

		private AudioSource _audioSource;
		private Saver _saver;
		private Character _character;
		private string sceneToLoad = "MainMenu";
		private bool _selected;
		private PopUpNameCommponent _namePopUpComponent;
		private MeshRenderer _renderer;
		/// <summary>
		/// Shared by all slot buttons; holds the last filled slot selected.
		/// </summary>
		private static SlotHexButton _curSelected = null;
		private bool _empty = true;
		private TextMesh playTextMesh;


		void Start ()
		{
				playTextMesh = gameObject.transform.Find("PLAY").GetComponent<TextMesh>();
				playTextMesh.gameObject.active = false;
				_saver = Saver.instance;
		_audioSource = GameObject.Find("GUIAudioSource").GetComponent<AudioSource>();
				if (!namePopup) {
			
				}
				_namePopUpComponent = namePopup.GetComponent<PopUpNameCommponent> ();
				_renderer = GetComponent<MeshRenderer> ();

				// A slot counts as filled when its saved name is not empty.
				if (_saver.GetName(slotName) != string.Empty) {
						_empty = false;
						_renderer.material.mainTexture = nonEmptyTexture;
				} else {
						_renderer.material.mainTexture = emptyTextue;
				}
				if (namePopup.active) {
						namePopup.SetActiveRecursively (false);
				}
				_character = FindObjectOfType (typeof(Character)) as Character;
				if (glow)
						glow.SetActiveRecursively (false);
		}
	
		private void PlayClick ()
		{
				Play (click);
		}
	
		private void Play (AudioClip audioClip)
		{
				// A click is skipped while the source is still playing, so rapid hits do not
				// restart it.
				if (audioClip && !_audioSource.isPlaying) {
						_audioSource.clip = audioClip;
						_audioSource.Play ();
				}
		}
	
		public void OnHit ()
		{
				// Hits are ignored while the name popup is open.
				if (!namePopup.active) {
						PlayClick ();
						glow.SetActiveRecursively (true);

						if (_empty) {
								_saver.SetSlotName(slotName);
								if(nameText){
										nameText.showHints = false;
										nameText.UnSetText();
								}
								namePopup.SetActiveRecursively(true);
								// The popup gets this button so its save action can mark this slot
								// filled.
								_namePopUpComponent.SetSlotButton(this);
								_character.slotsMenuExchange = true;
						} else {
							playTextMesh.gameObject.active=true;
								// A second hit on a selected slot loads the scene, and the
								// character is reset only when the slots menu phase is above 1.
								if (_selected) {
										if(_character.GetSlotsMenuPhase() <=1 ){
											
										} else {
											_character.Reset();
										}
										LevelToLoadContainer.instance.level = sceneToLoad;
										StartCoroutine(MADwhiteFade.Instance.loadWithFadeIn());										
								} else {
									// A check value of 1 makes MADhackTruchOff show its texture;
									// UnSelect sets it back to 0.
									GUIScriptSlots.instance.check = 1;
									_selected = true;
									_saver.SetSlotName (slotName);
									if(nameText)
										nameText.SetText(_saver.GetName());
									_character.slotsMenuExchange = true;
									_curSelected = this;
								}	
						}
				}
		}

		/// <summary>
		/// Marks the slot filled, makes it current and loads the main menu right away, without a
		/// second hit.
		/// </summary>
		public void SetAsNonEmpty ()
		{
				_empty = false;				
				_saver.SetSlotName(slotName);
        LevelToLoadContainer.instance.level = sceneToLoad;
        StartCoroutine(MADwhiteFade.Instance.loadWithFadeIn());												
		}
	
		public void UnSelect ()
		{
				_selected = false;
				playTextMesh.gameObject.active = false;
				GUIScriptSlots.instance.check = 0;
				glow.SetActiveRecursively (false);
		}

		/// <summary>
		/// Turns hints back on and reverts the slot to empty and unselected.
		/// </summary>
		public void CancelPopup(){
				if(nameText)
						nameText.showHints = true;
				SetAsEmpty ();
		}
	
		public void SetAsEmpty ()
		{
				_empty = true;
				_renderer.material.mainTexture = emptyTextue;
				if(nameText)
		 				nameText.UnSetText ();
				UnSelect ();
		}
}
