using UnityEngine;

public class ShowCountOnPause : MonoBehaviour {
	LevelSpecieCounter lsp;
	public GUIText Red;
	public GUIText Blue;
	public GUIText Green;

	// Use this for initialization
	void Start () {
		// LevelSpecieCounter.instance must exist by Start, because Update reads it every frame.
		lsp = LevelSpecieCounter.instance;
	}
	
	// Update is called once per frame
	void Update () {
		// Negative counts show as 0, and totals show as stored.
		Red.text = (lsp.red>0?lsp.red:0) + "/" +lsp.all_red;
		Green.text = (lsp.green>0?lsp.green:0) + "/" +lsp.all_green;
		Blue.text = (lsp.blue>0?lsp.blue:0) + "/" +lsp.all_blue;
	}
}
