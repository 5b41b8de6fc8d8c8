/*
 * Sets up the level buttons for the chosen patient, then starts the scene for the pressed level.
 * Start reads GameManager.characterID (1 to 4) and that patient's StageSelected and stagesUnlocked
 * pair. Patients 2 to 4 also get their own tint on every button. A selected value of 7 opens the
 * buttons; any other value locks the buttons past the unlock count and opens the selected one.
 * StartMission turns the pressed button's name into a level number and loads the matching scene.
 */
using UnityEngine;

public class StageSelection : MonoBehaviour {

    public GameObject[] levels;
    public GameObject PopUp;
	// Use this for initialization
	void Start ()
	{
        DMAD.Instance.LogEvent("LevelSelectionScene");
        // A zero-second Invoke shows the interstitial from Start on every visit to this scene.
        Invoke("ShowAdInterstitial", 0f);

        // Patient 1 uses the unsuffixed StageSelected and stagesUnlocked fields and keeps the
        // buttons' default color.
        if(GameManager.Instance.characterID == 1)
        {
             if (GameManager.Instance.StageSelected != 7)
            {
                // The unlock count only rises here. A selected stage above it raises the count,
                // and a lower one leaves it as it is.
                if (GameManager.Instance.stagesUnlocked < GameManager.Instance.StageSelected)
                {
                    GameManager.Instance.stagesUnlocked = GameManager.Instance.StageSelected;
                }

                // Locks every button after index stagesUnlocked by disabling its collider and
                // showing its child 1. For example, with stagesUnlocked at 2 and seven buttons, i
                // runs 2 to 5 and buttons 3 to 6 are locked.
                for (int i = GameManager.Instance.stagesUnlocked; i < levels.Length - 1; i++)
                {
                    levels[i + 1].GetComponent<BoxCollider>().enabled = false;
                    levels[i + 1].transform.GetChild(1).gameObject.SetActive(true);
                }
                // StageSelected indexes levels directly, so it must stay below levels.Length. That
                // button gets its collider back, with child 0 shown and child 1 hidden.
                levels[GameManager.Instance.StageSelected].GetComponent<BoxCollider>().enabled = true;
                levels[GameManager.Instance.StageSelected].transform.GetChild(0).gameObject.SetActive(true);
                levels[GameManager.Instance.StageSelected].transform.GetChild(1).gameObject.SetActive(false);

            }

        }
       else if(GameManager.Instance.characterID == 2)
        {

            for (int i = 0; i <= levels.Length -1 ; i++)
            {
                levels[i].GetComponent<tk2dSprite>().color = new Color(255,0,0,255);
    
            }
               
               // Patient 2 repeats patient 1's steps with the _c2 fields.
               if (GameManager.Instance.StageSelected_c2!= 7)
               {
                   if (GameManager.Instance.stagesUnlocked_c2 < GameManager.Instance.StageSelected_c2)
                   {
                       GameManager.Instance.stagesUnlocked_c2 = GameManager.Instance.StageSelected_c2;
                   }

                   for (int i = GameManager.Instance.stagesUnlocked_c2; i < levels.Length - 1; i++)
                   {
                       levels[i + 1].GetComponent<BoxCollider>().enabled = false;
                       levels[i + 1].transform.GetChild(1).gameObject.SetActive(true);
                   }
                   levels[GameManager.Instance.StageSelected_c2].GetComponent<BoxCollider>().enabled = true;
                   levels[GameManager.Instance.StageSelected_c2].transform.GetChild(0).gameObject.SetActive(true);
                   levels[GameManager.Instance.StageSelected_c2].transform.GetChild(1).gameObject.SetActive(false);

               }
          

          


        }

        else if (GameManager.Instance.characterID == 3)
        {

            for (int i = 0; i <= levels.Length - 1; i++)
            {
                levels[i].GetComponent<tk2dSprite>().color = new Color(0f,255f,65/255f,255f);

            }

            // Same steps for patient 3 with the _c3 fields.
            if (GameManager.Instance.StageSelected_c3 != 7)
            {
               
                if (GameManager.Instance.stagesUnlocked_c3 < GameManager.Instance.StageSelected_c3)
                {
                    GameManager.Instance.stagesUnlocked_c3 = GameManager.Instance.StageSelected_c3;
                }


                for (int i = GameManager.Instance.stagesUnlocked_c3; i < levels.Length - 1; i++)
                {
                    levels[i + 1].GetComponent<BoxCollider>().enabled = false;
                    levels[i + 1].transform.GetChild(1).gameObject.SetActive(true);
                }
                levels[GameManager.Instance.StageSelected_c3].GetComponent<BoxCollider>().enabled = true;
                levels[GameManager.Instance.StageSelected_c3].transform.GetChild(0).gameObject.SetActive(true);
                levels[GameManager.Instance.StageSelected_c3].transform.GetChild(1).gameObject.SetActive(false);

            }





        }

        else if (GameManager.Instance.characterID == 4)
        {

            for (int i = 0; i <= levels.Length - 1; i++)
            {
                levels[i].GetComponent<tk2dSprite>().color = new Color(0f, 33/255f, 255f, 255f);

            }

            // Same steps for patient 4 with the _c4 fields.
            if (GameManager.Instance.StageSelected_c4 != 7)
            {
                if (GameManager.Instance.stagesUnlocked_c4 < GameManager.Instance.StageSelected_c4)
                {
                    GameManager.Instance.stagesUnlocked_c4 = GameManager.Instance.StageSelected_c4;
                }


                for (int i = GameManager.Instance.stagesUnlocked_c4; i < levels.Length - 1; i++)
                {
                    levels[i + 1].GetComponent<BoxCollider>().enabled = false;
                    levels[i + 1].transform.GetChild(1).gameObject.SetActive(true);
                }
                levels[GameManager.Instance.StageSelected_c4].GetComponent<BoxCollider>().enabled = true;
                levels[GameManager.Instance.StageSelected_c4].transform.GetChild(0).gameObject.SetActive(true);
                levels[GameManager.Instance.StageSelected_c4].transform.GetChild(1).gameObject.SetActive(false);

            }



        }

        // The chosen patient's own counter decides the unlock-all pass.
        if((GameManager.Instance.characterID == 1 && GameManager.Instance.StageSelected == 7) || (GameManager.Instance.characterID == 2 && GameManager.Instance.StageSelected_c2 == 7) || (GameManager.Instance.characterID == 3 && GameManager.Instance.StageSelected_c3 == 7) || (GameManager.Instance.characterID == 4 && GameManager.Instance.StageSelected_c4 == 7))
            {
                // The loop stops at levels.Length - 1, so it opens and unhides every button except
                // the last one. Only button 0 also gets child 0 shown.
                for (int i = 0; i < levels.Length - 1; i++)
                {
                    levels[i].GetComponent<BoxCollider>().enabled = true;
                    levels[i].transform.GetChild(1).gameObject.SetActive(false);
                }
                levels[0].transform.GetChild(0).gameObject.SetActive(true);
            }
	}


    public void StartMission(GameObject obj)
    {
        // The button's GameObject name must be an integer string, or Convert.ToInt32 throws.
        // Levels 1 to 3 each have a scene and 4 to 7 share Injection. Any other number loads
        // nothing but still stays in SaveplayerPrefs.
        GameManager.Instance.SaveplayerPrefs = System.Convert.ToInt32(obj.name);
        if (GameManager.Instance.SaveplayerPrefs == 1)
        {
            Application.LoadLevel("CheckUp");
 
        }
        else if (GameManager.Instance.SaveplayerPrefs == 2)
        {
            Application.LoadLevel("DrawBlood");
          
        }
        else if (GameManager.Instance.SaveplayerPrefs == 3)
        {
            Application.LoadLevel("BloodTest");
  
        }
        else if (GameManager.Instance.SaveplayerPrefs == 4 || GameManager.Instance.SaveplayerPrefs == 5 || GameManager.Instance.SaveplayerPrefs == 6 || GameManager.Instance.SaveplayerPrefs == 7 )
        {
            Application.LoadLevel("Injection");

        }
        
    }

    public void characterNumber(int c)
    {
        // Start branches on this value, and a number outside 1 to 4 skips every per-patient block.
        GameManager.Instance.characterID =c;
    }

    public void changeScene()
    {
        // Relies on the patient choice sitting just before this scene in the build order.
        Application.LoadLevel(Application.loadedLevel -1);
    }

    // Update is called once per frame
    void Update ()
    {
        // Escape only closes the popup; ShowPopup is what opens it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PopUp.SetActive(false);


        }
	
	}

    public void ShowPopup()
    {
        PopUp.SetActive(true);
    }

    void ShowAdInterstitial()
    {
        AdsCalling.Instance.ShowInterstitial();
    }
}
