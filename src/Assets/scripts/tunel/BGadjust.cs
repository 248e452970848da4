/*
 * Each frame, tints a background material and two effect materials by blending two colour pairs
 * according to this object's z position.
 */
using UnityEngine;

public class BGadjust : MonoBehaviour {
    public GameObject background;
	
	public GameObject bgFX1;
	public GameObject bgFX2;
	
    public Color outColor;
    public Color inColor;
    public Color outFXColor;
    public Color inFXColor;

    private Material BG;
    private Color currColor;
	private Color currFXColor;
    private float blendFactor;

	// Use this for initialization
	void Start () {
        BG = background.renderer.material;
	}
	
	// Update is called once per frame
	void Update () {
        // A z of -10 gives factor 0 (the out colours) and a z of 190 gives 1 (the in colours).
        // Color.Lerp clamps values outside that range.
        blendFactor = (transform.position.z + 10) * 0.005f;
        currColor = Color.Lerp(outColor, inColor, blendFactor);
		currFXColor = Color.Lerp(outFXColor, inFXColor, blendFactor);
        BG.SetColor("_Color", currColor);
		bgFX1.renderer.material.SetColor("_TintColor", currFXColor);
		bgFX2.renderer.material.SetColor("_TintColor", currFXColor);
	}
		
}
