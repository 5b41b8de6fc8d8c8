/*
 * Runs the blood test scene as a chain of callbacks from drag, collision and movement components:
 * the dropper takes blood, the bottle and dropper leave, a drop goes onto the glass plate, and the
 * plate goes to the microscope. Start shows the character at index characterID minus one.
 * activateGlassPlate retargets the dropper's DragAndColide by method name so the next collision
 * calls dropperCWGlassPlate. NextScene raises the stored level count and loads the blood report,
 * either at once or after 3.1 seconds.
 */
using UnityEngine;

public class BloodTestScene : MonoBehaviour {

	public GameObject[] characters;
	public GameObject bloodBottle;
	public GameObject Dropper;
	public GameObject hand;
	public GameObject glassPlate;
	public GameObject Microscope;

	public GameObject Balloons;
	public GameObject nextButton;
	
	// Use this for initialization
	
	void Start () {
		DMAD.Instance.LogEvent ("BloodTestScene");
		GameObject.Find ("SceneBox").GetComponent<Animator> ().Play ("BannerAnim", -1, 0);
		GameObject.Find ("SceneBox").transform.GetChild (0).GetComponent<tk2dTextMesh> ().text = "Test Blood";
		
		// characterID is 1-based here. A value of 0, or one above the array length, throws
		// IndexOutOfRangeException.
		characters [GameManager.Instance.characterID - 1].SetActive (true);
	}

	public void ActivatePointerOnBloodBottle()
	{
		bloodBottle.transform.GetChild (0).gameObject.SetActive (true);
	}

	public void dropperCWBloodBottlePointer()
	{
		bloodBottle.transform.GetChild (0).gameObject.SetActive (false);
		// Fixed local coordinates park the dropper beside the bottle.
		Dropper.transform.localPosition = new Vector3 (1.536f,-1.78f,0);
		bloodBottle.transform.GetChild (1).gameObject.GetComponent<ScaleUpDown> ().enabled = true;
		Dropper.transform.GetChild (0).gameObject.SetActive (true);
	}

	public void dropperCWGlassPlate()
	{
		Dropper.transform.GetChild (0).gameObject.GetComponent<ScaleUpDownNew> ().enabled = false;
		glassPlate.transform.GetChild (1).gameObject.SetActive (false);
		Dropper.transform.localPosition = new Vector3 (-1.461771f,-2.972398f,0);
		Dropper.transform.GetChild (0).gameObject.GetComponent<ScaleUpDownNew> ().xScale = 0;
		Dropper.transform.GetChild (0).gameObject.GetComponent<ScaleUpDownNew> ().yScale = 0;
		Dropper.transform.GetChild (0).gameObject.GetComponent<ScaleUpDownNew> ().enabled = true;

		glassPlate.transform.GetChild (0).gameObject.SetActive (true);
	}

	public void GlassPlateCWMicroscope()
	{
		Microscope.GetComponent<AudioSource> ().Play ();
		hand.SetActive (false);

		glassPlate.transform.localPosition = new Vector3 (1.383289f,-3.074185f,0);
		Microscope.transform.GetChild (0).gameObject.SetActive (false);
		nextButton.SetActive (true);
		Balloons.SetActive (true);
	}

	public void MoveBloodBottleOut(){
		// moveToNew is disabled, given the right-exit flag, then enabled again, so the flag is set
		// before the component runs.
		bloodBottle.GetComponent<moveToNew> ().enabled = false;

		bloodBottle.GetComponent<moveToNew> ().MoveOutOfScreenRight = true;
		
		bloodBottle.GetComponent<moveToNew> ().enabled = true;
		Dropper.GetComponent<moveToNew> ().enabled = true;
		
		// The dropper turns to 90 degrees on z over one second at a constant rate while it moves.
		iTween.RotateTo (Dropper, iTween.Hash ("z", 90f, "time", 1f, "easetype", iTween.EaseType.linear));
	}

	public void MoveDropperOut()
	{
		Microscope.SetActive (true);
		hand.SetActive (true);
		Dropper.GetComponent<moveToNew> ().enabled = false;

		Dropper.GetComponent<moveToNew> ().MoveOutOfScreen = true;
		// callFuncOnEnd is turned off for this exit move.
		Dropper.GetComponent<moveToNew> ().callFuncOnEnd = false;

		Dropper.GetComponent<moveToNew> ().enabled = true;

		glassPlate.GetComponent<ScaleUpDownNew>().enabled = true;
		glassPlate.GetComponent<BoxCollider>().enabled = true;
	}

	public void activateGlassPlate()
	{
		glassPlate.SetActive (true);
		// This stops the current drag. The plate's second child becomes the collision object and
		// dropperCWGlassPlate the method called on contact, which chains to the next step.
		Dropper.GetComponent<DragAndColide> ().isDragging = false;
		Dropper.GetComponent<DragAndColide> ().collisionObject = glassPlate.transform.GetChild (1).gameObject;
		Dropper.GetComponent<DragAndColide> ().targetFunction = "dropperCWGlassPlate";
	}
	
	
	public void NextScene(GameObject MyButton)
	{	
		GameManager.Instance.ToolCounter=0;
		// Disables the pressed tk2dButton before the level change starts.
		MyButton.GetComponent<tk2dButton>().enabled = false;
		
		// LevelAchieved rises by one only while it is below 32, so this path never takes it past
		// 32.
		if (PlayerPrefs.GetInt ("LevelAchieved") < 32) 
		{
			PlayerPrefs.SetInt ("LevelAchieved", PlayerPrefs.GetInt ("LevelAchieved") + 1);
		}
		
		
		// Example: LevelAchieved goes from 4 to 5 with TargetLevel 5 and GameComplete 0, so the
		// load waits 3.1 seconds. Both branches load BloodReport.
		if (PlayerPrefs.GetInt ("LevelAchieved") == PlayerPrefs.GetInt ("TargetLevel") && PlayerPrefs.GetInt ("GameComplete") != 1) 
		{
			Invoke ("GoToNextLevel", 3.1f);
		}
		else
		{
			Application.LoadLevel("BloodReport");
		}
		// LevelFunction runs right after the load is requested, in both branches.
		GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
	}
	public void GoToNextLevel()
	{
		Application.LoadLevel ("BloodReport");
	}
	public void PreviousScene()
	{
		// Resets the shared counter so the next scene's tool sequence starts at index 0.
		GameManager.Instance.ToolCounter=0;
		Application.LoadLevel("StageSelection");
	}
}
