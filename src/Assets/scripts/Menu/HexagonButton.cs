/*
 * Level-selection hexagon in the menu. Select checks CanIPlay. On success it shows the level name,
 * plays a sound, marks this button selected and current, and unselects the other buttons. On
 * failure it shows a hint and plays the unavailable sound. While this button is current, Update
 * grows or shrinks a larger hex and fades the glow, font and optional shadow to match its scale.
 * PlayLevel hands the level name to the loader and starts the fade load.
 */
using UnityEngine;

public class HexagonButton : MonoBehaviour {

	public string level;
	public GameObject glow;
	public TextMesh line1;
	public MeshRenderer[] renderers;
	public MeshRenderer[] fontsRenderers;
	public bool isTutorial = false;

	/// <summary>
	/// Level that must be completed before this one unlocks; thisLevel is used for the demo limit
	/// and for the passed look.
	/// </summary>
	public int previousLevel;
	public int thisLevel;

	public bool IsSelected {
		get {return _selected;}
	}
	
	private Head head;
	public Transform biggerHex;
	public MeshRenderer shadowRenderer;
	private bool _first = true;
	private bool _selected;
	private ColorPickerForGlow _colorPickerForGlow;
	private Color color;
	private Color fontColor;
	private Color _shadowColor;
	private MenuSoundPlayer _menuSoundPlayer;
	private bool _fadeShadow;
	/// <summary>
	/// True while this button is selected or still fading out; Update does nothing once it is
	/// cleared.
	/// </summary>
	private bool currentHex;
	public HexagonButton[] otherButtons;
	public Texture2D buttonTexture;

	public float changeValue = 0.02f;

	private Shader glowShader;

	/// <summary>
	/// Looked up by name at start; both roots are given the scale lerped from index 0, so they
	/// always share one scale.
	/// </summary>
	GameObject[] miniHexRoots;

	HintTextSlotMenu hintText;

	void Start () {
		glowShader = Shader.Find("Particles/Additive");
		miniHexRoots = new GameObject[2];
		miniHexRoots[0] = GameObject.Find("menuAnim");
		miniHexRoots[1] = GameObject.Find("Menu Plane");
		glow.SetActiveRecursively(false);
		_colorPickerForGlow = transform.parent.GetComponent<ColorPickerForGlow>();
		color = _colorPickerForGlow.glowColor;
		_shadowColor = shadowRenderer.material.color;
		fontColor = _colorPickerForGlow.fontColor;
		// Glow and shadow start fully transparent so the first fade-in begins from zero.
		color.a = 0;
		_shadowColor.a = color.a;
		shadowRenderer.material.color = _shadowColor;
		_menuSoundPlayer = transform.parent.GetComponent<MenuSoundPlayer>();
		biggerHex.localScale = Vector3.zero;
		// The larger hex starts hidden at zero scale and is grown by Update on selection.
		if(biggerHex.gameObject.active) biggerHex.gameObject.SetActiveRecursively(false);
		head = Head.instance;
		
		GameObject go = GameObject.Find("HintText");
		if(go!=null) hintText = go.GetComponent<HintTextSlotMenu>();
	}

	
	void Update () {

		// Runs once, on the first frame, after Start has fetched head and the color picker that
		// SetColor relies on.
		if(_first){
			SetColor ();
			_first = false;
		}

		if(currentHex){
			if(_selected){
				if(!glow.active){
					glow.SetActiveRecursively(true);
				}
				if(!biggerHex.gameObject.active){
					biggerHex.gameObject.SetActiveRecursively(true);
				}
				// Animation continues until the larger hex is at half scale and alpha has reached
				// 1.
				if(biggerHex.localScale != Vector3.one*0.5f || color.a < 1){
					// Each frame closes deltaTime*7 of the remaining gap, about 12% at 60 fps, so
					// growth slows as it nears 0.5.
					Vector3 v = Vector3.Lerp (biggerHex.localScale, Vector3.one*0.5f, Time.deltaTime*7);
					biggerHex.localScale = v;
					Vector3 v2 = Vector3.Lerp(miniHexRoots[0].transform.localScale, new Vector3(0.4f, 0.4f, 0.4f), Time.deltaTime*4);
					foreach(GameObject got in miniHexRoots){
						got.transform.localScale = v2;
					}
					
					// Alpha follows scale: scale 0.25 gives alpha 0.5, scale 0.5 gives full alpha,
					// clamped at 1.
					color.a = biggerHex.localScale.x*2;
					if(color.a >= 1f){
						color.a = 1f;
					}
					fontColor.a = color.a;
					foreach(MeshRenderer r in renderers){
						// Additive particle materials are tinted through _TintColor, other shaders
						// through _Color, so the property is chosen per material.
						if(r.material.shader != glowShader)
							r.material.SetColor("_Color", color);
						else
							r.material.SetColor("_TintColor", color);
					}
					foreach(MeshRenderer mr in fontsRenderers){
						mr.material.SetColor("_Color", fontColor);
					}
					// The shadow follows the fade only after SetFadeShadow; the flag clears once
					// the shadow is fully shown.
					if(_fadeShadow){
						_shadowColor.a = color.a;
						shadowRenderer.material.color = _shadowColor;
						if(color.a >= 1f) _fadeShadow = false;
					}
					
					
				}
			} else {
				// Fading out runs until the larger hex reaches zero scale and alpha reaches 0;
				// then the glow is hidden and the button stops being current.
				if(biggerHex.localScale != Vector3.zero || color.a > 0){
					Vector3 v = Vector3.Lerp (biggerHex.localScale, Vector3.zero, Time.deltaTime*7);
					biggerHex.localScale = v;
					
					// Mini hexes grow back toward full scale while this button fades.
					Vector3 v2 = Vector3.Lerp(miniHexRoots[0].transform.localScale, Vector3.one, Time.deltaTime*4);
					foreach(GameObject got in miniHexRoots){
						got.transform.localScale = v2;
					}
					
					color.a = biggerHex.localScale.x*2;
					// Forced to exactly 0 once the scale reaches zero, so the fade-out can end.
					if(color.a <= 0 || biggerHex.localScale == Vector3.zero){
						color.a = 0;
					}
					fontColor.a = color.a;
					foreach(MeshRenderer r in renderers){
						if(r.material.shader != glowShader)
							r.material.SetColor("_Color", color);
						else
							r.material.SetColor("_TintColor", color);
					}
					foreach(MeshRenderer mr in fontsRenderers){
						mr.material.SetColor("_Color", fontColor);
					}
					if(_fadeShadow){
						_shadowColor.a = color.a;
						shadowRenderer.material.color = _shadowColor;
						if(color.a <= 0) _fadeShadow = false;
					}
					
					
				} else {
					glow.SetActiveRecursively(false);
					currentHex = false;
				}			
			}
		}
	}

	/// <summary>
	/// The tutorial is always playable. In the demo, levels above 2 stay locked even for
	/// developers. Developer mode opens the rest. Otherwise the previous level must be completed,
	/// and with no Head nothing is playable.
	/// </summary>
	public bool CanIPlay(){

		if(isTutorial) return true;
		if(Saver.isDemo && thisLevel > 2) return false;
		if(Saver.developer) return true;
		if(head == null) return false;
		return head.completedLevel.IsLevelCompleted(previousLevel);
	}

	/// <summary>
	/// For a locked level, _selected keeps its earlier value, and that value is what gets returned.
	/// </summary>
	public bool Select(){
		if(CanIPlay()){

		line1.text = Dict.GetFromDictionary(level).ToUpper();
		
		_menuSoundPlayer.Play();
		_selected = true;

		currentHex = true;
		// Only the first renderer gets the button texture.
		this.renderers[0].material.mainTexture = buttonTexture;

		// Other buttons are unselected so only this one keeps the selected look; null entries are
		// skipped.
		foreach(HexagonButton hb in otherButtons){
			if(hb==null) continue;
			hb.uncurrent();
		}

		if(hintText != null)
			hintText.SetText(-1);
		}else{
			if(hintText != null){
				hintText.SetText(2);
			}
			_menuSoundPlayer.UnavailablePlay();
		}
		return _selected;
	}

	public void uncurrent(){
		UnSelect();
	}

	/// <summary>
	/// Only clears the flag and plays the fade-out sound; Update performs the visual fade while
	/// currentHex is still set.
	/// </summary>
	public void UnSelect(){
		_selected = false;
		_menuSoundPlayer.PlayFadeOut();

	}

	/// <summary>
	/// Stores this level's name for the loader, then starts the fade coroutine that performs the
	/// load.
	/// </summary>
	public void PlayLevel(){
		_menuSoundPlayer.Play();
		LevelToLoadContainer.instance.level = this.level;
		StartCoroutine(MADwhiteFade.Instance.loadWithFadeIn());		
	}

	/// <summary>
	/// The tutorial counts as passed once level 0 is completed. Other buttons are passed, open or
	/// locked from CanIPlay and their own completion.
	/// </summary>
	private void SetColor() {
		if (isTutorial) {
			if(head.completedLevel.IsLevelCompleted(0)) {
				SetColor( _colorPickerForGlow.passedLevelColor);
				SetTexture( _colorPickerForGlow.passsedLevelTexture);
			}
			else {
				SetColor( _colorPickerForGlow.tutorialColor );
				SetTexture( _colorPickerForGlow.normalLevelTexture );
			}
		} else if(CanIPlay()){
			if(head.completedLevel.IsLevelCompleted(thisLevel)) {
				SetColor(_colorPickerForGlow.passedLevelColor);
				SetTexture( _colorPickerForGlow.passsedLevelTexture);
			}
			else {
				SetColor(_colorPickerForGlow.normalLevelColor);
				SetTexture( _colorPickerForGlow.normalLevelTexture);
			}
		} else {
			SetColor(_colorPickerForGlow.unavailableLevelColor);
			SetTexture( _colorPickerForGlow.unavilableLevelTexture );
		}
	}

	/// <summary>
	/// A null texture leaves the current texture in place.
	/// </summary>
	private void SetTexture(Texture texture){
		if(texture){
			renderer.material.mainTexture = texture;
		}
	}

	private void SetColor(Color col) {
		renderer.material.SetColor("_TintColor", col);
	}
	
	/// <summary>
	/// Makes the shadow alpha follow the next fade in Update.
	/// </summary>
	public void SetFadeShadow(){
		_fadeShadow = true;
	}

}
