/*
 * Makes a sprite pulse without end by moving its alpha by `alphaRate` each frame, starting with a
 * fade-out and turning around at 0 and at 1. The two private flags are never both true after the
 * first swap.
 */
using UnityEngine;

public class FadeInOutNew : MonoBehaviour {
	private bool FadingOut;
	private bool FadingIn;
	/// <summary>
	/// Applied per frame, not per second: 0.02 takes 50 frames to go from 1 to 0, so speed depends
	/// on frame rate.
	/// </summary>
	public float alphaRate;
	// Use this for initialization
	void Start () 
	{
		FadingOut = true; 
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(FadingIn)
		{

			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        gameObject.GetComponent<tk2dSprite>().color.a + alphaRate);
			// The alpha is not clamped, so it can pass 1, or 0 below, by up to one `alphaRate`
			// before the direction flips.
			if(gameObject.GetComponent<tk2dSprite>().color.a >= 1)
			{
				FadingIn = false;
				FadingOut = true;
			}
		}
		else if(FadingOut)
		{
			
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        gameObject.GetComponent<tk2dSprite>().color.a - alphaRate);
			if(gameObject.GetComponent<tk2dSprite>().color.a <= 0)
			{
				FadingOut = false;
				FadingIn = true;
			}
		}
	}
}
