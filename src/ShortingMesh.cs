/*
 * Applies the inspector's sorting layer name and order to a renderer, using this object's own
 * Renderer if none is assigned. It also runs in edit mode, and SetLayer can be called again to
 * reapply the values.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShortingMesh : MonoBehaviour {

	public Renderer MyRenderer;
	public string MySortingLayer;
	public int MySortingOrderInLayer;
	// Use this for initialization
	void Start () 
	{
		if(MyRenderer == null)
		{
			MyRenderer =GetComponent<Renderer>() ;
		}
		SetLayer ();
	}
	
	public  void SetLayer ()
	{
		if(MyRenderer == null)
		{
			MyRenderer =GetComponent<Renderer>() ;
		}
		MyRenderer.sortingLayerName = MySortingLayer;
		MyRenderer.sortingOrder = MySortingOrderInLayer;
	}
}
