/*
 * Runs a checkup sequence on the selected character: thermometer, stethoscope with ECG, blood
 * pressure, drip, oxygen and injection. Button handlers act only while their Pressable flag is set
 * and clear it, so each fires once. They show child 1 of the character and then start a drag or an
 * animation. Every frame, Update watches each step's animator for its finish state, and that
 * unlocks the next step's button. While a drag flag is set and the mouse is held, that tool
 * follows the pointer in canvas space. changeScene saves progress for the current character and
 * loads stage selection.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class checkupController : MonoBehaviour
{

    private Vector2 pos;
    public Canvas myCanvas;
    public GameObject[] characters;
    public Vector2 aPosition1 = new Vector2(3, 3);
    public GameObject nextBtn;
    public GameObject balloons;
    public GameObject StarParticles;
    public GameObject ToolPosition;

    public GameObject thermaAnimator;
    public GameObject temprature;
    public GameObject stethoBtn;
    public GameObject stethoWire;
    public GameObject ecgMachine;
    public GameObject ecgMachineBack;
    public GameObject ecgCurrent;
    public GameObject bpBtn;
    public GameObject bpMachine;
    public GameObject bpNeedle;
    public GameObject bpPump;
    public GameObject dripBtn;
    public GameObject dripPointer;
    public GameObject dripBottleStand;

    public GameObject oxyBtn;
    public GameObject oxyCylinder;
    public GameObject CylinderNeedle;
    public GameObject oxySteam;

    public GameObject injBtn;
    public GameObject injection;
    public GameObject fluidBottle;
    public GameObject fluidInBottle;
    public GameObject injPointer;
    [Space(10)]
    public bool thermaPressable;
    public bool stethoPressable;
    public bool bpPressable;
    public bool bpPumpPressable;
    public bool dripPressable;
    public bool oxyPresable;
    public bool injPressable;
    public bool injBtnPressable;
    
	public bool dragTherma;
	public bool dragStetho;
	public bool moveThermaOnPos;
	public bool moveStethoOnPos;
    
	public bool moveDripOnPos;
	public bool dragDrip;

	public bool dragOxy;
	public bool moveOxyOnPos;

	public bool dragInj;

    public bool thermaAniFinish;
    public bool stethoAniFinish, bpAniFinish, oxyAniFinish, injAniFinish;
    public GameObject thermaPosition;
    public GameObject stethoPosition;
    public GameObject dripPosition;
    public GameObject oxyPosition;
    // Use this for initialization
    void Start()
    {
        // characterID is 1-based; ID 1 selects characters[0]. The same index is used throughout.
        characters[(GameManager.Instance.characterID) - 1].SetActive(true);
    }


	// Update is called once per frame
	void Update () {
		if(moveThermaOnPos){
			// MoveTowards with a step of deltaTime*100 moves the tool at 100 units per second,
			// whatever the frame rate, and stops exactly on the target without overshooting.
			thermaAnimator.transform.position = Vector3.MoveTowards (thermaAnimator.transform.position,thermaPosition.transform.position,Time.deltaTime*100);
		}
		if(moveStethoOnPos){
			stethoWire.transform.position = Vector3.MoveTowards (stethoWire.transform.position,stethoPosition.transform.position,Time.deltaTime*100);
		}
		if(moveDripOnPos){
			dripBtn.transform.position = Vector3.MoveTowards (dripBtn.transform.position,dripPosition.transform.position,Time.deltaTime*100);
		}
		if(moveOxyOnPos){
			oxyBtn.transform.position = Vector3.MoveTowards (oxyBtn.transform.position,oxyPosition.transform.position,Time.deltaTime*100);
		}


		// The else-if chain means that when several drag flags are set, only the first one's tool
		// follows the pointer.
		if(Input.GetMouseButton(0))
		{
			if(dragTherma)
			{
				// Converts the screen pointer into the canvas's local space through the canvas
				// camera, then back to world space, so the tool sits under the pointer.
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				thermaAnimator.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragStetho)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				stethoWire.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragDrip)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				dripBtn.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragOxy)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				oxyBtn.transform.position = myCanvas.transform.TransformPoint(pos);
			}
			else if(dragInj)
			{
				RectTransformUtility.ScreenPointToLocalPointInRectangle(myCanvas.transform as RectTransform, Input.mousePosition, myCanvas.worldCamera, out pos);
				injection.transform.position = myCanvas.transform.TransformPoint(pos);
			}
		}

        // Only one step completion is handled per frame. The finish flags stop a step from
        // re-running while its animator stays in the finish state.
        if (temprature.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("finishThermaAni") && !thermaAniFinish)
        {
            // Child 1 of the character is switched on while a tool is in use and off when its step
            // ends.
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(false);
            StarParticles.SetActive(true);
            thermaAniFinish = true;
            thermaAnimator.SetActive(false);
            temprature.SetActive(false);
            stethoBtn.SetActive(true);
            stethoPressable = true;
        }
        else if (ecgCurrent.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("currentFinish") && !stethoAniFinish)
        {
            StarParticles.SetActive(true);
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(false);
            stethoAniFinish = true;
            ecgMachine.SetActive(false);
            ecgMachineBack.SetActive(false);
            ecgCurrent.SetActive(false);
            stethoBtn.SetActive(false);
            stethoWire.SetActive(false);
            bpBtn.SetActive(true);
            bpPressable = true;
        }
        else if (bpNeedle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("needleAniFinish") && !bpAniFinish)
        {
            StarParticles.SetActive(true);
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(false);
            bpAniFinish = true;
            bpMachine.SetActive(false);
            dripBtn.SetActive(true);
            dripPressable = true;
        }
        else if (oxySteam.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("OxyAniFinish") && !oxyAniFinish)
        {
            StarParticles.SetActive(true);
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(false);
            oxyAniFinish = true;
            oxyBtn.SetActive(false);
            oxyCylinder.SetActive(false);
            oxySteam.SetActive(false);
            injBtn.SetActive(true);
            injBtnPressable = true;
        }
        else if (fluidInBottle.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("injAniFinish") && !injAniFinish)
        {
            injAniFinish = true;
            fluidBottle.SetActive(false);
            fluidInBottle.SetActive(false);
            injection.GetComponent<Animator>().enabled = false;
            StartCoroutine(enableDragInjection());
        }

    }

    /// <summary>
    /// Disables the idle animator and resets its scale so the thermometer stops animating. It then
    /// snaps the thermometer to ToolPosition and starts dragging it.
    /// </summary>
    public void termaButton()
    {
        if (thermaPressable)
        {
            Debug.Log("button is pressing");
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
            thermaPressable = false;
			thermaAnimator.GetComponent<Animator>().enabled = false;
			thermaAnimator.transform.localScale = new Vector2(1,1);
			thermaAnimator.transform.position = ToolPosition.transform.position;
			dragTherma = true;
        }
    }

    public void stethoButton()
    {
        if (stethoPressable)
        {
            Debug.Log("button is pressing");
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
            stethoPressable = false;
            stethoBtn.SetActive(false);
            stethoWire.SetActive(true);
            stethoPosition.SetActive(true);
			dragStetho = true;
        }
    }
    /// <summary>
    /// Shows the machine and arms the pump button. The pump then starts the needle animation, and
    /// Update waits for that animation to finish.
    /// </summary>
    public void bpButton()
    {
        if (bpPressable)
        {
            Debug.Log("button is pressing");
            bpPumpPressable = true;
            bpPressable = false;
            bpBtn.SetActive(false);
            bpMachine.SetActive(true);
        }
    }

    public void bpPumpButton()
    {
        if (bpPumpPressable)
        {
            Debug.Log("button is pressing");
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
            bpPumpPressable = false;
            bpNeedle.GetComponent<Animator>().enabled = true;
            bpPump.GetComponent<Animator>().enabled = true;
            bpMachine.transform.GetChild(3).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same pattern as the thermometer: stop the animator, reset scale, snap to ToolPosition, then
    /// drag.
    /// </summary>
    public void dripButton()
    {
        if (dripPressable)
        {
            Debug.Log("button is pressing");
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
            dripPointer.SetActive(true);
            dripPressable = false;
            dripBtn.GetComponent<Animator>().enabled = false;
			dripBtn.transform.localScale = new Vector2(1,1);
			dripBtn.transform.position = ToolPosition.transform.position;
			dragDrip = true;
        }
    }

    public void oxyButton()
    {
        if (oxyPresable)
        {
            Debug.Log("button is pressing");
            characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
            oxyPresable = false;
            oxyBtn.GetComponent<Animator>().enabled = false;
			oxyBtn.transform.localScale = new Vector2(1,1);
			oxyBtn.transform.position = ToolPosition.transform.position;
			dragOxy = true;
        }
    }

    public void injButton()
    {
        if (injBtnPressable)
        {
            Debug.Log("button is pressing");
            injBtnPressable = false;
            injPressable = true;
            injBtn.SetActive(false);
            injection.SetActive(true);
            fluidBottle.SetActive(true);
            fluidInBottle.SetActive(true);
        }
    }

    /// <summary>
    /// Plays the filling clip and its sound. Enabling the bottle's animator leads to its
    /// "injAniFinish" state, which Update uses to finish this step.
    /// </summary>
    public void injectionGpTool()
    {
        if (injPressable)
        {
            injPressable = false;
            injection.GetComponent<Animator>().enabled = true;
            injection.GetComponent<Animator>().Play("injectionFilling");
            injection.GetComponent<AudioSource>().Play();
            fluidInBottle.GetComponent<Animator>().enabled = true;
        }
    }

    /// <summary>
    /// After a one-second wait, lets the player drag the filled syringe and shows its pointer.
    /// </summary>
    IEnumerator enableDragInjection()
    {
        yield return new WaitForSeconds(1f);
		dragInj = true;
        injPointer.SetActive(true);
        characters[(GameManager.Instance.characterID) - 1].transform.GetChild(1).gameObject.SetActive(true);
    }


    /// <summary>
    /// Copies SaveplayerPrefs into the per-character stage field and saves it under
    /// stagesUnlocked_c1 to _c4. Any other ID saves nothing but still loads the scene.
    /// </summary>
    public void changeScene()
    {
        if (GameManager.Instance.characterID == 1)
        {
            GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
            PlayerPrefs.SetInt("stagesUnlocked_c1", GameManager.Instance.StageSelected);
        }
        else if (GameManager.Instance.characterID == 2)
        {
            GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
            PlayerPrefs.SetInt("stagesUnlocked_c2", GameManager.Instance.StageSelected_c2);
        }
        else if (GameManager.Instance.characterID == 3)
        {
            GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
            PlayerPrefs.SetInt("stagesUnlocked_c3", GameManager.Instance.StageSelected_c3);
        }
        else if (GameManager.Instance.characterID == 4)
        {
            GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
            PlayerPrefs.SetInt("stagesUnlocked_c4", GameManager.Instance.StageSelected_c4);
        }
        Application.LoadLevel("StageSelection");
    }

    /// <summary>
    /// Returns to stage selection without saving any progress.
    /// </summary>
    public void PreviousScene()
    {
        Application.LoadLevel("StageSelection");
    }
}
