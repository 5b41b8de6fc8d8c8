/*
 * Runs the check-up scene: on start it shows a banner, takes the colliders off two mask children
 * and shows the figure for the chosen character. The "next" handler raises the saved level count,
 * then either returns straight to stage selection or, when the count reaches the saved target
 * level before the game is complete, waits about three seconds in `GoToNextLevel`. Both paths copy
 * `GameManager.SaveplayerPrefs` into the current character's stage field and prefs key. Escape
 * hides the popup, and `ShowAd` hides the story before asking `AdsCalling` for an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckUpScript : MonoBehaviour {   
    public GameObject Chracters;
		public GameObject HappyFace;
		public GameObject Story;
    public GameObject Masks;
    public GameObject PopUp;
		
    void Start () 
    {
			DMAD.Instance.LogEvent("CheckUpScene");
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text="Perform CheckUp";
       
        // Removing these colliders stops the first two mask children from taking clicks or
        // collisions in this scene.
        Destroy(Masks.transform.GetChild(0).GetComponent<BoxCollider>());
        Destroy(Masks.transform.GetChild(1).GetComponent<BoxCollider>());
        // Character children are ordered by ID, with IDs starting at 1: characterID 1 shows child
        // 0 and 4 shows child 3.
        Chracters.transform.GetChild(GameManager.Instance.characterID - 1).gameObject.SetActive(true);


    }

    
    public void onNextClick(GameObject MyButton)
		{
         GameManager.Instance.ToolCounter=0;
          // Turning the button off stops a second click from raising the level count again or
          // queueing a second delayed load.
          MyButton.GetComponent<tk2dButton>().enabled=false;
				
        // The level count stops at 32: a value of 31 becomes 32, and 32 stays 32.
        if(PlayerPrefs.GetInt("LevelAchieved") < 32)
        {
            PlayerPrefs.SetInt("LevelAchieved", PlayerPrefs.GetInt("LevelAchieved")+1);
        }

        // The target check reads the value after the increment. For example, with TargetLevel 5
        // and a saved count of 4, this click makes it 5 and takes the delayed path.
        if(PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && (PlayerPrefs.GetInt("GameComplete")!=1))
        {
            Invoke("GoToNextLevel", 3.1f);
        }
        else
        {

            // The save below matches `GoToNextLevel`. A characterID outside 1–4 saves nothing, but
            // the scene still loads.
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

        // This runs on both paths, after the load request or the delayed call has been made.
        GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();

				
    }
    /// <summary>
    /// Called only through the 3.1-second Invoke in `onNextClick`, so it saves the same
    /// per-character value and loads the same scene after a pause.
    /// </summary>
    public void GoToNextLevel()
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



    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PopUp.SetActive(false);
        }


    }

    public void ShowPopup()
    {
        PopUp.SetActive(true);
    }

    public void onBackClick()
    {
        Application.LoadLevel("StageSelection");
    }

    public void ShowAd()
    {
				Story.SetActive (false);
        // The ad call is deferred through Invoke instead of being made inline.
        Invoke("ShowAdInterstitial", 0.0f);
    }

    void ShowAdInterstitial()
    {
        AdsCalling.Instance.ShowInterstitial();
    }
}
