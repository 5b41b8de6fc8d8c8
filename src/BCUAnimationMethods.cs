/*
 * Animation event handlers for the draw-blood scene that act through the shared BoneCheckUpScene
 * references. They show the gel, swap the picker sprite, send the gel bottle off screen, fade the
 * gel, advance the tool sequence and reveal the next button.
 */
using UnityEngine;

public class BCUAnimationMethods : MonoBehaviour 
{
	public BoneCheckUpScene CheckUpScene_Objects;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	public void cottonIsColliding()
	{
		CheckUpScene_Objects.gel.SetActive(true);
	}
	public void changeCottonImage()
	{
		CheckUpScene_Objects.picker.GetComponent<tk2dSprite>().SetSprite("picker3");
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled = false;
	}
	public void PickerIsInTray()
	{
		CheckUpScene_Objects.picker.SetActive(false);
		CheckUpScene_Objects.pickerDrag.SetActive(true);
		// The off-screen flag is set before moveTo is enabled again, so it is in place when the
		// component starts its next move.
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().MoveOutOfScreen = true;
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled = true;
	}

	public void StopRubSound(){
		CheckUpScene_Objects.gel.GetComponent<FadeOut>().FadingIn = false;
		CheckUpScene_Objects.gel.GetComponent<FadeOut>().FadingOut = true;
	}

	public void ShowNextTool()
	{
		// Delegates so the shared ToolCounter is advanced in one place.
		CheckUpScene_Objects.callShowNextTool();
	}

	//ShowNextBtn
	public void ShowNextBtn(){
		CheckUpScene_Objects.Balloons.SetActive(true);
		CheckUpScene_Objects.nextButton.SetActive(true);
	}

}
