/*
 * Sets the MeshRenderer's sorting layer and order from the inspector fields on Awake.
 */
using UnityEngine;

public class TextMessLayer: MonoBehaviour {
	public int SortingOrder;
	public string SortingLayerName = "Default";
	
	
	void Awake() {
		gameObject.GetComponent<MeshRenderer>().sortingLayerName = SortingLayerName;
		gameObject.GetComponent<MeshRenderer>().sortingOrder = SortingOrder;
	}
}
