/*
 * Drives the patient-injection stage. Start shows the character, liquid and bottle for the variant
 * given by GameManager.SaveplayerPrefs minus 4. The public methods then move the stage forward as
 * other components call them: the cap comes off, the picker takes cotton and touches the gel
 * bottle, the syringe is filled and applied, and the bandage brings up balloons and the next
 * button. Tool panels advance through the shared GameManager.ToolCounter, which is reset to 0
 * before every scene load here. NextScene and GoToNextLevel store progress in PlayerPrefs and load
 * either the Last or the StageSelection scene.
 */
using UnityEngine;

public class InjectionScene : MonoBehaviour {

	/// <summary>
	/// One entry per variant, indexed by SaveplayerPrefs minus 4.
	/// </summary>
	public GameObject[] characters;
	/// <summary>
	/// Tool panels shown one at a time; ToolCounter is the index of the visible one.
	/// </summary>
	public GameObject[] gpTools;
	public GameObject armPointer;
	public GameObject PopUp;
	public GameObject picker;
	public GameObject pickerDrag;
	public GameObject cotton;
	public GameObject gelBottle;
	public GameObject cap;
	public GameObject gel;

	public GameObject injectionBtn;
	public GameObject injectionFilling;
	public GameObject injectionPerform;

	/// <summary>
	/// InjPerformLiquid, InjLiquid and InjBottles each hold one child per variant, in the same
	/// order, selected by SaveplayerPrefs minus 4.
	/// </summary>
	public GameObject InjPerformLiquid;
	public GameObject InjLiquid;
	public GameObject InjBottles;

	public GameObject bandageBtn;
	public GameObject bandage;
	public GameObject Balloons;

	public GameObject nextButton;
	public GameObject Story;
	// Use this for initialization
	void Start () {
		DMAD.Instance.LogEvent("InjectionScene");
		GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0f);
		GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "InjectPatient";
		// Requires SaveplayerPrefs of at least 4 and within the array; for example, 5 activates
		// characters[1].
		characters[GameManager.Instance.SaveplayerPrefs-4].SetActive(true);

		// Only variant 4 also picks a child by characterID, which is 1-based (characterID 3 shows
		// child 2), and shows the Story panel.
		if(GameManager.Instance.SaveplayerPrefs == 4){
			characters[GameManager.Instance.SaveplayerPrefs-4].transform.GetChild(GameManager.Instance.characterID-1).gameObject.SetActive(true);
			Story.SetActive(true);
		}

			InjLiquid.transform.GetChild(GameManager.Instance.SaveplayerPrefs-4).gameObject.SetActive(true);
			InjPerformLiquid.transform.GetChild(GameManager.Instance.SaveplayerPrefs-4).gameObject.SetActive(true);
			InjBottles.transform.GetChild(GameManager.Instance.SaveplayerPrefs-4).gameObject.SetActive(true);

	}

	public  void ActivatePointerOnArm()
	{
		armPointer.SetActive(true);
	}

	public  void CapPressed()
	{
		cap.SetActive(false);
		picker.GetComponent<BoxCollider>().enabled=true;
		picker.GetComponent<ScaleUpDown>().enabled=true;
		cotton.GetComponent<ScaleUpDown>().enabled=true;
	}

	public  void injectionBtnCWBottle()
	{
		injectionBtn.SetActive(false);
		injectionFilling.SetActive(true);
		// Child 4 of InjBottles is hidden by a fixed index, whatever the current variant is.
		InjBottles.transform.GetChild(4).gameObject.SetActive(false);
	}

	public void NeedleCollidedWithPointer()
	{
		gel.GetComponent<FadeOut>().FadingIn=false;
		gel.GetComponent<FadeOut>().FadingOut=true;
		// FadingOut is set before the component is enabled, so it starts out already fading out;
		// the tool panel then advances.
		gel.GetComponent<FadeOut>().enabled=true;
		callShowNextTool();
	}

	public  void PickerCollidedWithPointer()
	{
		armPointer.SetActive(false);
		pickerDrag.GetComponent<Animator>().enabled=true;
	}

	public void pickerCollidedWithCotton()
	{
		// Stops the drag before retargeting. The same DragAndColide is then pointed at the gel
		// bottle, and the string names the method below, so renaming one means renaming both.
		picker.GetComponent<DragAndColide>().isDragging = false;
		cotton.SetActive(false);
		picker.GetComponent<tk2dSprite>().SetSprite("picker2");
		picker.GetComponent<DragAndColide>().collisionObject = gelBottle;
		picker.GetComponent<DragAndColide>().targetFunction = "pickerCollidedWithBottle";
	}

	public  void pickerCollidedWithBottle()
	{
		// The two-argument Vector3 constructor sets z to 0, so this also sets the z scale to 0.
		picker.transform.localScale = new Vector3(1f, 1f);
		// Disabling the bottle's collider keeps a second collision from re-running this step.
		gelBottle.GetComponent<BoxCollider>().enabled=false;
		picker.GetComponent<Animator>().enabled=true;
	}

	public  void InjectionCollidedWithPointer()
	{
		injectionFilling.SetActive(false);
		injectionPerform.SetActive(true);
		armPointer.SetActive(false);
		gel.GetComponent<FadeOut>().FadingIn=false;
		gel.GetComponent<FadeOut>().FadingOut=true;
		gel.GetComponent<FadeOut>().enabled=true;
	}

	public void ApplyInjection()
	{
				// Enabling ScaleUpDownNew on the variant's liquid child restarts its tween through
				// that component's OnEnable once it has started before.
				InjPerformLiquid.transform.GetChild(GameManager.Instance.SaveplayerPrefs-4).gameObject.GetComponent<ScaleUpDownNew>().enabled=true;

	}

	public  void moveInjectionOut()
	{
		// Stops the animator before moveToNew takes over moving the injection.
		injectionPerform.GetComponent<Animator>().enabled=false;
		injectionPerform.GetComponent<moveToNew>().enabled=true;
	}

	public  void BandageCollidedWithPointer()
	{
		bandageBtn.SetActive(false);
		bandage.SetActive(true);
		armPointer.SetActive(false);
		nextButton.SetActive(true);
		Balloons.SetActive(true);
	}

	public  void callShowNextTool()
	{
		// Increments before indexing: ToolCounter 0 becomes 1, which hides gpTools[0] and shows
		// gpTools[1]. Before the call, ToolCounter must be below gpTools.Length minus 1.
		GameManager.Instance.ToolCounter++;
		gpTools[GameManager.Instance.ToolCounter - 1].SetActive(false);
		gpTools[GameManager.Instance.ToolCounter].SetActive(true);
	}

	public void NextScene(GameObject MyButton)
	{
		GameManager.Instance.ToolCounter = 0;
		// Disabling the button keeps a second press from counting the level twice, including
		// during the delay below.
		MyButton.GetComponent<tk2dButton>().enabled = false;
		
		// LevelAchieved rises by one per finished stage until it reaches 32: 31 becomes 32, and 32
		// stays 32.
		if(PlayerPrefs.GetInt("LevelAchieved") < 32)
		{
			PlayerPrefs.SetInt("LevelAchieved",PlayerPrefs.GetInt("LevelAchieved")+1);
		}
		
		// When the new count equals TargetLevel and GameComplete is not 1, the scene change waits
		// 3.1 s in GoToNextLevel; otherwise it happens now by the same rules.
		if(PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && PlayerPrefs.GetInt("GameComplete") != 1)
		{
			Invoke("GoToNextLevel",3.1f);
		}
		else
		{
			GameManager.Instance.ToolCounter = 0;
			// Variant 7 ends in the Last scene, and any other variant returns to StageSelection.
			// Both paths store SaveplayerPrefs as the unlocked stage for characterID 1 to 4, in
			// GameManager and in a per-character PlayerPrefs key; other IDs store nothing.
			if(GameManager.Instance.SaveplayerPrefs == 7)
			{
				if(GameManager.Instance.characterID == 1)
				{
					GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c1",GameManager.Instance.StageSelected);	
				}
				else if(GameManager.Instance.characterID == 2)
				{
					GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c2",GameManager.Instance.StageSelected_c2);	
				}
				else if(GameManager.Instance.characterID == 3)
				{
					GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c3",GameManager.Instance.StageSelected_c3);	
				}
				else if(GameManager.Instance.characterID == 4)
				{	
					GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c4",GameManager.Instance.StageSelected_c4);	
				}
				
				Application.LoadLevel("Last");
			}
			else
			{
				if(GameManager.Instance.characterID == 1)
				{
					GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c1",GameManager.Instance.StageSelected);	
				}
				else if(GameManager.Instance.characterID == 2)
				{
					GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c2",GameManager.Instance.StageSelected_c2);	
				}
				else if(GameManager.Instance.characterID == 3)
				{
					GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c3",GameManager.Instance.StageSelected_c3);	
				}
				else if(GameManager.Instance.characterID == 4)
				{	
					GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
					PlayerPrefs.SetInt("stagesUnlocked_c4",GameManager.Instance.StageSelected_c4);	
				}
				
				Application.LoadLevel("StageSelection");
			}
		}
		
		// Runs on both paths, including the delayed one, so a Tk2dMenuFinal object must exist in
		// this scene.
		GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
	}
	
	/// <summary>
	/// Called by name from Invoke in NextScene, so renaming it means changing that string too. The
	/// body repeats NextScene's immediate branch.
	/// </summary>
	public void GoToNextLevel()
	{
		GameManager.Instance.ToolCounter = 0;
		if(GameManager.Instance.SaveplayerPrefs == 7)
		{
			if(GameManager.Instance.characterID == 1)
			{
				GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c1",GameManager.Instance.StageSelected);	
			}
			else if(GameManager.Instance.characterID == 2)
			{
				GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c2",GameManager.Instance.StageSelected_c2);	
			}
			else if(GameManager.Instance.characterID == 3)
			{
				GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c3",GameManager.Instance.StageSelected_c3);	
			}
			else if(GameManager.Instance.characterID == 4)
			{	
				GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c4",GameManager.Instance.StageSelected_c4);	
			}
			
			Application.LoadLevel("Last");
		}
		else
		{
			if(GameManager.Instance.characterID == 1)
			{
				GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c1",GameManager.Instance.StageSelected);	
			}
			else if(GameManager.Instance.characterID == 2)
			{
				GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c2",GameManager.Instance.StageSelected_c2);	
			}
			else if(GameManager.Instance.characterID == 3)
			{
				GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c3",GameManager.Instance.StageSelected_c3);	
			}
			else if(GameManager.Instance.characterID == 4)
			{	
				GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt("stagesUnlocked_c4",GameManager.Instance.StageSelected_c4);	
			}
			
			Application.LoadLevel("StageSelection");
		}
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape only hides the popup; it does not leave the scene.
			PopUp.SetActive(false);
		}
	}
	
	public void ShowPopup()
	{
		// Variants 4 and 6 ask for confirmation through the popup; the others reset the counter
		// and return straight to stage selection.
		if(GameManager.Instance.SaveplayerPrefs == 4 || GameManager.Instance.SaveplayerPrefs == 6)
		{
			PopUp.SetActive(true);
		}
		else
		{
			GameManager.Instance.ToolCounter = 0;
			Application.LoadLevel("StageSelection");
		}
	}

	public void PreviousScene()
	{
		GameManager.Instance.ToolCounter = 0;
		Application.LoadLevel("StageSelection");
	}

	public void ShowAd()
	{
		Story.SetActive(false);
		// Runs ShowAdInterstitial by name through Invoke, so the method name must match this
		// string.
		Invoke("ShowAdInterstitial", 0f);		
	}
	
	void ShowAdInterstitial()
	{
		// Variant 4 gets the interstitial; every other variant gets the cross promotion.
		if(GameManager.Instance.SaveplayerPrefs == 4){
			AdsCalling.Instance.ShowInterstitial();
		}
		else
		{
			AdsCalling.Instance.ShowCrossPromotion();
		}
	}
}
