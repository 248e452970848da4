/*
 * Save button on the name popup. On click it resets the character when the slots menu phase is
 * above 1, then saves the typed name under the popup's slot. It also flags a new game, marks the
 * slot filled (which starts loading) and hides the popup.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class SaveButton : ContinousButton {

	public TextField textField;
	
	private Saver _saver;
	private PopUpNameCommponent pupN;
	GameObject parent;

	public override void Start () {
		// The parent must carry the PopUpNameCommponent that links back to the slot button being
		// named.
		parent = transform.parent.gameObject;
		pupN = parent.GetComponent<PopUpNameCommponent>();
		_saver = Saver.instance;		
		base.Start();
	}
	
	public override void onTouchDown()
	{
		base.onTouchDown ();
	}
	
	public override void onTouchUp()
	{
		base.onTouchUp();
	}
	
	public override void onClick()
	{
		base.onClick ();
		if(Character.instance.GetSlotsMenuPhase() <=1 ){
			
		} else {
			Character.instance.Reset();
		}	
		_saver.SetName(textField.textValue, pupN.slotButton.slotName);
		Head.instance.newGame = true;	
		pupN.slotButton.SetAsNonEmpty();
		parent.SetActiveRecursively(false);
	}
}
