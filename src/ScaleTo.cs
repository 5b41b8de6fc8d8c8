/*
 * Pulses scale in Update by Speed per frame: x and y shrink until y drops to ScaleDown, then grow
 * until x reaches ScaleUp, over and over. z is set to 0 every frame.
 */
using UnityEngine;

public class ScaleTo : MonoBehaviour {

	/// <summary>
	/// Only isScalein starts true, so the first motion is a shrink.
	/// </summary>
	bool isScaleOut, isScalein = true;
	public float ScaleUp, ScaleDown, Speed;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		if(isScalein){
			
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - Speed, gameObject.transform.localScale.y - Speed,0f);
		
			if(gameObject.transform.localScale.y <= ScaleDown){
				isScalein = false;
				isScaleOut = true;
			}
		}
	
		if(isScaleOut){
			gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + Speed, gameObject.transform.localScale.y + Speed,0f);
			if(gameObject.transform.localScale.x >= ScaleUp){
				isScalein = true;
				isScaleOut = false;
			}
		}
	
	}
}
