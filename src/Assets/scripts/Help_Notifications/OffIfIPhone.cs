/*
 * Deactivates its whole object tree on enable when the chosen platform is IPhone.
 */
using UnityEngine;

public class OffIfIPhone : MonoBehaviour {
	

	void OnEnable()
	{
		if (PlatformChooser.instance.platform == Platform.IPhone)
		{
			gameObject.SetActiveRecursively(false);
		}
	}

}
