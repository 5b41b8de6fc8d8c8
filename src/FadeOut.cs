/*
 * Fades a sprite once, in or out, by `alphaRate` per frame, then disables itself. `Start` and
 * `OnEnable` first set alpha to the start value, 0 for a fade-in and 1 for a fade-out. To replay a
 * fade, set a flag and then enable the component, because a finished run clears both flags.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour 
{

	public bool FadingOut;
	public bool FadingIn;
	public float alphaRate;
	// Use this for initialization
	void Start () 
	{
		// When both flags are set, fading in wins here and in `Update`.
		if(FadingIn)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        0);
		}
		else if(FadingOut)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        1);
		}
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
			// After it finishes, the component turns itself off and clears its flag, so `Update`
			// stops running and a later enable does nothing until a flag is set again.
			if(gameObject.GetComponent<tk2dSprite>().color.a >= 1)
			{
				gameObject.GetComponent<FadeOut>().enabled = false;
				FadingIn = false;
			}
		}
		else if(FadingOut)
		{
			
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        gameObject.GetComponent<tk2dSprite>().color.a - alphaRate);
			// For example, with `alphaRate` 0.1 and a start alpha of 1, this is reached after
			// about 10 frames.
			if(gameObject.GetComponent<tk2dSprite>().color.a <= 0)
			{
				gameObject.GetComponent<FadeOut>().enabled = false;
				FadingOut = false;
			}
		}
	}

	/// <summary>
	/// `OnEnable` runs before `Start` on the first enable, and both set the same alpha; on later
	/// enables, only this reset runs.
	/// </summary>
	void OnEnable()
	{
		if(FadingIn)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        0);
		}
		else if(FadingOut)
		{
			gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r,
			                                                        gameObject.GetComponent<tk2dSprite>().color.g,
			                                                        gameObject.GetComponent<tk2dSprite>().color.b,
			                                                        1);
		}
	}
}
