/*
 * Drives the blood report screen. Start logs an event and hides the injection popup. Ten seconds
 * later the done button appears and a cross-promotion ad is shown. Done opens the popup. Ok copies
 * the saved stage progress for the current character into GameManager and PlayerPrefs, then loads
 * stage selection.
 */
using UnityEngine;

public class BloodReportController : MonoBehaviour {

	public GameObject doneButton;
	public GameObject recommendInjectionPopUp;

	// Use this for initialization
	void Start ()
	{
		DMAD.Instance.LogEvent ("BloodReport");
		// Invoke looks up AppearDoneButton by name on this component and runs it after 10 seconds.
		Invoke ("AppearDoneButton", 10);

		recommendInjectionPopUp.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	private void AppearDoneButton()
	{
		Invoke ("ShowAdInterstitial", 0);
		doneButton.SetActive (true);
	}
	public void Done()
	{
        recommendInjectionPopUp.SetActive(true);
	} 

	public void Ok()
	{
		// A characterID outside 1 to 4 saves nothing, but StageSelection still loads.
		if (GameManager.Instance.characterID == 1) {
			GameManager.Instance.StageSelected = GameManager.Instance.SaveplayerPrefs;
			// Each character has its own GameManager field and its own stagesUnlocked_cN key, so
			// progress is stored per character.
			PlayerPrefs.SetInt ("stagesUnlocked_c1", GameManager.Instance.StageSelected);
		}
		else if (GameManager.Instance.characterID == 2) {
			GameManager.Instance.StageSelected_c2 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c2", GameManager.Instance.StageSelected_c2);
		}
		else if (GameManager.Instance.characterID == 3) {
			GameManager.Instance.StageSelected_c3 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c3", GameManager.Instance.StageSelected_c3);
		}
		else if (GameManager.Instance.characterID == 4) {
			GameManager.Instance.StageSelected_c4 = GameManager.Instance.SaveplayerPrefs;
			PlayerPrefs.SetInt ("stagesUnlocked_c4", GameManager.Instance.StageSelected_c4);
		}
		Application.LoadLevel ("StageSelection");
	}

	private void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowCrossPromotion ();
	}
}
