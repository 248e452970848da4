/*
 * Forwards hits on a child object to the SlotHexButton on its parent, which is fetched at start.
 */
using UnityEngine;

public class SlotHexButton_child : MonoBehaviour
{
	private SlotHexButton parentHex;

	void Start()
	{
		parentHex = transform.gameObject.transform.parent.GetComponent<SlotHexButton>();
	}

    public void OnHit()
    {
        parentHex.OnHit();
    }
}
