/*
 * Sets a renderer's sorting layer and order from inspector values. If no renderer is assigned, it
 * uses this object's own Renderer.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour 
{
	public Renderer MyRenderer;
	public string MySortingLayer;
	public int MySortingOrderInLayer = 0;

	void Start () 
	{
		if(MyRenderer==null)
		{
			MyRenderer = GetComponent<Renderer>();
		}
	}
	void Update () 
	{
		if(MyRenderer==null)
		{
			MyRenderer = GetComponent<Renderer>();
		}
		
		// This runs every frame, so inspector edits during play take effect and changes made by
		// other code are overwritten.
		this.MyRenderer.sortingLayerName = MySortingLayer;
		this.MyRenderer.sortingOrder = MySortingOrderInLayer;
	}
}
