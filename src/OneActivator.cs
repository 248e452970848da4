using UnityEngine;

public class OneActivator : MonoBehaviour 
{
	public static OneActivator instance;
	public bool on = true;
	public GameObject[] layers;
	private int current = 0;

	void Awake () 
	{
		instance = this;
	}

	public void layerDeeper () 
	{
		SetLayer(current + 1, true);
	}

	public void layerShallower () 
	{
		SetLayer(current - 1, true);
	}

	public void layerDeeper2 () 
	{
		SetLayer(current, false);
		current ++;
	}

	public void layerShallower2 () 
	{
		SetLayer(current, false);
		current --;
	}

	void SetLayer (int index, bool active) 
	{
		if(on && index >= 0 && index < layers.Length && layers[index] != null)
			layers[index].SetActiveRecursively(active);
	}
}
