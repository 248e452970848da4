/*
 * Holds the SlotHexButton assigned through SetSlotButton and exposes it read-only as slotButton.
 */
using UnityEngine;

public class PopUpNameCommponent : MonoBehaviour
{
    private SlotHexButton _slotHexButton;
    public SlotHexButton slotButton { get { return _slotHexButton; } }

    public void SetSlotButton(SlotHexButton slotHexButton)
    {
        _slotHexButton = slotHexButton;
    }
}
