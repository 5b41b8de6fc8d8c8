/*
 * Controls the draw-blood scene. Start logs the scene, sets the banner and shows the chosen
 * character. After that it reacts to button presses, collisions and animation events for the
 * sleeve, band, gel, needle and blood bottle. GameManager.Instance.ToolCounter is shared state:
 * callShowNextTool hides the current entry of gpTools and shows the next, and every exit path
 * resets it to 0. Picker steps retarget DragAndColide by method name. NextScene and GoToNextLevel
 * raise LevelAchieved up to 32 and copy SaveplayerPrefs into the per-character unlocked stage
 * before loading StageSelection.
 */
using UnityEngine;

public class BoneCheckUpScene : MonoBehaviour 
{
	
	public GameObject[] characters;
	public GameObject Story ;
	public GameObject[] gpTools;
	public GameObject slevePointer;
	public GameObject PopUp;
	public GameObject Band;
	public GameObject BandOnArm;
	public GameObject picker;
	public GameObject pickerDrag;
	public GameObject cotton;
	public GameObject gelBottle;
	public GameObject cap;
	public GameObject gel;
	public GameObject Needle;
	public GameObject NeedleOnArm;
	public GameObject bloodBottle;
	public GameObject bloodBottleOnArm;
	public GameObject bloodBottlePointer;
	public GameObject Balloons;
	public GameObject nextButton;
	public GameObject sadFace;
	
	// Use this for initialization
	void Start () 
	{
		DMAD.Instance.LogEvent ("DrawBloodScene");
		GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0);
		GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Draw Blood";
		
		// The index is characterID minus one, matching the 1-based IDs, so an ID of 0 throws.
		characters[GameManager.Instance.characterID - 1].SetActive(true);
	}
	
	public void SleveBtnPressed()
	{
		// Hides the active character's first child, then advances to the next tool.
		characters[GameManager.Instance.characterID - 1].transform.GetChild(0).gameObject.SetActive(false);
		slevePointer.SetActive(false);
		callShowNextTool ();
	}
	
	public void ActivatePointerOnArm()
	{
		slevePointer.SetActive(true);
	}
	
	public void CapPressed()
	{
		cap.SetActive(false);
		picker.GetComponent<BoxCollider>().enabled = true;
		picker.GetComponent<ScaleUpDown>().enabled = true;
		cotton.GetComponent<ScaleUpDown>().enabled = true;
	}
	
	public void BottleBtnPressed()
	{
		bloodBottlePointer.SetActive(true);
	}
	
	public void BandCollidedWithPointer()
	{
		Band.SetActive(false);
		slevePointer.SetActive(false);
		BandOnArm.SetActive(true);

		callShowNextTool ();
	}
	public void NeedleCollidedWithPointer()
	{
		sadFace.SetActive(true);
		// FadingOut is set before FadeOut is enabled, so the component starts fading out.
		gel.GetComponent<FadeOut>().FadingOut = true;
		gel.GetComponent<FadeOut>().enabled = true;
		
		Needle.SetActive(false);
		slevePointer.SetActive(false);
		NeedleOnArm.SetActive(true);
		callShowNextTool ();
	}
	public void BottleCollidedWithPointer()
	{
		bloodBottle.SetActive(false);
		bloodBottlePointer.SetActive(false);
		bloodBottleOnArm.SetActive(true);
		
		// The bottle stays on the arm for 3.5 seconds. Then MoveBottleInTray moves it and the
		// needle away and shows the next button.
		Invoke ("MoveBottleInTray", 3.5f);
	}
	public void MoveBottleInTray()
	{
		sadFace.SetActive(false);
		bloodBottleOnArm.GetComponent<moveTo>().enabled = true;
		NeedleOnArm.GetComponent<moveTo>().enabled = true;
		nextButton.SetActive(true);
		Balloons.SetActive(true);
	}
	public void PickerCollidedWithPointer()
	{
		slevePointer.SetActive(false);
		pickerDrag.GetComponent<Animator>().enabled = true;
	}
	public void pickerCollidedWithCotton()
	{
		
		// This stops the drag, then points DragAndColide at the gel bottle with
		// pickerCollidedWithBottle as its target, chaining the picker from cotton to bottle.
		picker.GetComponent<DragAndColide> ().isDragging = false;
		cotton.SetActive(false);
		picker.GetComponent<tk2dSprite>().SetSprite("picker2");
		picker.GetComponent<DragAndColide> ().collisionObject = gelBottle;
		picker.GetComponent<DragAndColide> ().targetFunction = "pickerCollidedWithBottle";
	}
	public void pickerCollidedWithBottle()
	{
		// The two-argument Vector3 constructor leaves z at 0, so the picker's z scale becomes 0.
		picker.transform.localScale = new Vector3 (1, 1);
		gelBottle.GetComponent<BoxCollider>().enabled = false;
		picker.GetComponent<Animator>().enabled = true;
	}
	
	public void callShowNextTool()
	{
		// Example: ToolCounter 0 becomes 1, gpTools[0] is hidden and gpTools[1] shown. A call when
		// the counter already points at the last tool throws IndexOutOfRangeException.
		GameManager.Instance.ToolCounter++;
		gpTools[GameManager.Instance.ToolCounter-1].SetActive(false);
		
		gpTools[GameManager.Instance.ToolCounter].SetActive(true);
	}
	
	public void NextScene(GameObject MyButton)
	{	
		GameManager.Instance.ToolCounter=0;
		MyButton.GetComponent<tk2dButton>().enabled = false;
		
		// This caps LevelAchieved at 32 in the same way as the blood test scene.
		if (PlayerPrefs.GetInt ("LevelAchieved") < 32) 
		{
			PlayerPrefs.SetInt ("LevelAchieved", PlayerPrefs.GetInt ("LevelAchieved") + 1);
		}
		
		
		// On the delayed branch, progress is saved later by GoToNextLevel. On the other branch it
		// is saved here at once.
		if (PlayerPrefs.GetInt ("LevelAchieved") == PlayerPrefs.GetInt ("TargetLevel") && PlayerPrefs.GetInt ("GameComplete") != 1) 
		{
			Invoke ("GoToNextLevel", 3.1f);
		}
		else
		{
			GameManager.Instance.ToolCounter=0;
			
			// Only characterIDs 1 to 4 write progress. Any other ID just loads StageSelection.
			if (GameManager.Instance.characterID == 1) {
				GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt ("stagesUnlocked_c1", GameManager.Instance.StageSelected);
			}else if (GameManager.Instance.characterID == 2) {
				GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt ("stagesUnlocked_c2", GameManager.Instance.StageSelected_c2);
			}else if (GameManager.Instance.characterID == 3) {
				GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt ("stagesUnlocked_c3", GameManager.Instance.StageSelected_c3);
			}else if (GameManager.Instance.characterID == 4) {
				GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
				PlayerPrefs.SetInt ("stagesUnlocked_c4", GameManager.Instance.StageSelected_c4);
			}
        
			Application.LoadLevel ("StageSelection");
		}
		// This runs on both branches, so on the delayed path it runs before GoToNextLevel fires.
		GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
	}
	
	public void GoToNextLevel()
	{
		GameManager.Instance.ToolCounter=0;
		
		if (GameManager.Instance.characterID == 1) {
			GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c1", GameManager.Instance.StageSelected);
		}else if (GameManager.Instance.characterID == 2) {
			GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c2", GameManager.Instance.StageSelected_c2);
		}else if (GameManager.Instance.characterID == 3) {
			GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c3", GameManager.Instance.StageSelected_c3);
		}else if (GameManager.Instance.characterID == 4) {
			GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c4", GameManager.Instance.StageSelected_c4);
		}
        
		Application.LoadLevel ("StageSelection");
	}
	
	
	public void PreviousScene()
	{
		GameManager.Instance.ToolCounter=0;
		Application.LoadLevel("StageSelection");
	}

	
	void Update () 
	{
		// Escape, which is the Android back key, only closes the popup here.
		if (Input.GetKeyDown (KeyCode.Escape)) 
		{ 
			PopUp.SetActive (false);
		}
	}
	
	public void ShowPopup()
	{
		PopUp.SetActive (true);
	}

	public void ShowAd()
	{
		// Hides the story panel, then requests an interstitial through Invoke with zero delay.
		Story.SetActive (false);
		Invoke ("ShowAdInterstitial", 0);
	}
	private void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowInterstitial ();
	}
}
