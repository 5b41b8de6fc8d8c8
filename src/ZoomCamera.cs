/*
 * Each frame moves the tk2dCamera zoom factor 0.005 toward maxZoom while Zooming is zoomIn, or
 * back toward 1 while it is zoomOut. Because the check comes before the step, zoom-in can end up
 * to one step above maxZoom.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {
	
	public float maxZoom;
	private float zoomRate = 1f;
	public Zoom Zooming = Zoom.none;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Zooming == Zoom.zoomIn)
		{
			if(zoomRate <= maxZoom)
			{
				zoomRate = zoomRate + 0.005f;
				this.gameObject.GetComponent<tk2dCamera>().ZoomFactor = zoomRate;
			}
		}
		else if(Zooming == Zoom.zoomOut)
		{
			if(zoomRate > 1f)
			{
				zoomRate = zoomRate - 0.005f;
				this.gameObject.GetComponent<tk2dCamera>().ZoomFactor = zoomRate;
			}
		}
	}
}
