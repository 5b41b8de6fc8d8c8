using UnityEngine;

/// <summary>
/// Main menu: restores per-patient stage progress from PlayerPrefs, toggles the exit prompt on
/// Escape and routes the menu buttons.
/// </summary>
public class MainMenu : MonoBehaviour {

	public GameObject exitMenu;
	// Use this for initialization
	void Start ()
	{

        DMAD.Instance.LogEvent("MainMenu");
        DMAD.Instance.ShowCustomMoreFun();

        // "Ad" is set to 1 at the end of Start, so only the very first menu visit of a fresh
        // install falls into the else branch.
        if (PlayerPrefs.GetInt("Ad") == 1)
        {
            Invoke("ShowAdInterstitial", 0f);
        }
        else
        {
            // On that first visit every saved preference but "Accepted" is wiped, and all four
            // patients start back at stage 0.
            int accepted = PlayerPrefs.GetInt("Accepted");
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("Accepted", accepted);
            PlayerPrefs.SetInt("stagesUnlocked_c1", 0);
            PlayerPrefs.SetInt("stagesUnlocked_c2", 0);
            PlayerPrefs.SetInt("stagesUnlocked_c3", 0);
            PlayerPrefs.SetInt("stagesUnlocked_c4", 0);
        }

        // GameManager takes each patient's stage straight from the saved value; a key never set
        // reads as 0.
        GameManager.Instance.StageSelected = PlayerPrefs.GetInt("stagesUnlocked_c1");
        GameManager.Instance.StageSelected_c2 = PlayerPrefs.GetInt("stagesUnlocked_c2");
        GameManager.Instance.StageSelected_c3 = PlayerPrefs.GetInt("stagesUnlocked_c3");
        GameManager.Instance.StageSelected_c4 = PlayerPrefs.GetInt("stagesUnlocked_c4");
        
        PlayerPrefs.SetInt("Ad", 1);
	}
	// Update is called once per frame
	void Update ()
	{
	
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!exitMenu.activeSelf)
            {
                // Freezing timeScale pauses time-driven motion behind the exit prompt; the second
                // Escape restores it.
                Time.timeScale = 0;
                exitMenu.SetActive (true);
            }else{
                Time.timeScale = 1;
                exitMenu.SetActive (false);
            }

        }

	}

    public void Play()
    {
        DMAD.Instance.HideCustomMoreFun();
        DMAD.Instance.LogEvent("PlayClicked");
        // Relies on the patient choice being the next scene in the build order.
        Application.LoadLevel(Application.loadedLevel + 1);
    }

    public void RateUs()
    {
        DMAD.Instance.LogEvent("RateUsClicked");
        Application.OpenURL(DMAD.Instance.ShowRateUs());
    }

    public void MoreFun()
    {
        DMAD.Instance.LogEvent("MoreFunClicked");
        Application.OpenURL(DMAD.Instance.ShowMoreFun());
    }

    public void YesExit()
    {
        DMAD.Instance.LogEvent("ExitClicked");
        Application.Quit();
    }

    public void NoExit()
    {
        // Like the Escape path, this resumes the game.
        Time.timeScale = 1;
        exitMenu.SetActive(false);
    }

    void ShowAdInterstitial()
    {
        AdsCalling.Instance.ShowInterstitial();
    }
	
}
