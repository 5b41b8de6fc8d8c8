/*
 * Relays steps of the injection sequence to objects held by the InjectionScene reference. It shows
 * the gel, swaps the picker sprite, starts and stops moveTo slides, fades the gel, starts the
 * syringe fill animator and then makes the syringe draggable. Every method dereferences
 * CheckUpScene_Objects, so that field must be assigned before any of them runs.
 */
using UnityEngine;

public class InjAniMethods : MonoBehaviour {
	
	public InjectionScene CheckUpScene_Objects;

	// Use this for initialization
	void Start () {
	
	}

	public	void cottonIsColliding()
	{
		CheckUpScene_Objects.gel.SetActive(true);
	}

	public  void changeCottonImage()
	{
		CheckUpScene_Objects.picker.GetComponent<tk2dSprite>().SetSprite("picker3");
		// Disabling moveTo here lets PickerIsInTray re-enable it, because moveTo starts its
		// slide-off from OnEnable.
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled=false;
	}

	public  void PickerIsInTray()
	{
		CheckUpScene_Objects.picker.SetActive(false);
		CheckUpScene_Objects.pickerDrag.SetActive(true);
		// MoveOutOfScreen must be set before the component is enabled, because moveTo.OnEnable
		// reads it to start the slide to world x -10.
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().MoveOutOfScreen = true;
		CheckUpScene_Objects.gelBottle.GetComponent<moveTo>().enabled=true;
	}	

	public  void StopRubSound()
	{
		CheckUpScene_Objects.gel.GetComponent<FadeOut>().FadingIn=false;
		CheckUpScene_Objects.gel.GetComponent<FadeOut>().FadingOut=true;
	}

	public  void injectionInsertedInBottle()
	{
		CheckUpScene_Objects.InjLiquid.SetActive(true);
		CheckUpScene_Objects.injectionFilling.GetComponent<Animator>().enabled=true;
	}

	public  void makeInjDrag()
	{
		CheckUpScene_Objects.injectionFilling.GetComponent<Animator>().enabled=false;
		CheckUpScene_Objects.injectionFilling.GetComponent<BoxCollider>().enabled=true;
		CheckUpScene_Objects.injectionFilling.GetComponent<DragAndColide>().enabled=true;
		CheckUpScene_Objects.armPointer.SetActive(true);
		// Picks the bottle for the current variant: SaveplayerPrefs 6 gives child 2. Enabling its
		// moveTo runs that component's OnEnable.
		CheckUpScene_Objects.InjBottles.transform.GetChild(GameManager.Instance.SaveplayerPrefs-4).GetComponent<moveTo>().enabled=true;
	}

	public  void ActivateInjApplyAni()
	{
		CheckUpScene_Objects.ApplyInjection();
	}

	public  void ShowNextTool()
	{
		CheckUpScene_Objects.callShowNextTool();
	}

	public void ShowNextBtn()
	{
		CheckUpScene_Objects.Balloons.SetActive(true);
		CheckUpScene_Objects.nextButton.SetActive(true);
	}
}
