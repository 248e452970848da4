using UnityEngine;

/// <summary>
/// Both methods are empty; adding this component changes no behaviour.
/// </summary>
public class TwoLevelCreature : MonoBehaviour
{


	// Use this for initialization
	public void Start ()
	{
	
	}
	
	
	public void doWork ()
	{
			
	}
	
	
	
}
