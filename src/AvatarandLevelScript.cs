/*
 * Stores the player's level in PlayerPrefs and uses it to drive the rank badges, the ranking popup
 * and a level-up banner. LevelAchieved defaults to 1. TargetLevel is the next threshold on the
 * ladder 2, 4, 6, 8, 10, 12, 18, 24, 32. When LevelAchieved equals the stored TargetLevel, that
 * threshold's rank name and level badge are shown, and a banner appears for three seconds unless
 * GameComplete is set. The range blocks then move TargetLevel to the next threshold and grey out
 * the unearned badges, so one call both rewards and advances.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarandLevelScript : MonoBehaviour {
	public GameObject Badges;
	public GameObject PopUp;
	public GameObject LevelUp;
	public GameObject LevelBadges;
	public GameObject[] GreyBackGrounds ;	
	public GameObject Profile;
	public GameObject Contents;
	public tk2dTextMesh TargetLevel;
	public tk2dTextMesh LevelAchieved;
	public tk2dTextMesh Rank;


	// Use this for initialization
	void Start () {
		// GetInt returns 0 for an unset key, so a first run starts at level 1.
		if(PlayerPrefs.GetInt ("LevelAchieved") == 0){
			PlayerPrefs.SetInt ("LevelAchieved", 1);
		}
		LevelFunction ();
	}

	public void LevelFunction(){
		// Ensures a target of 2 below level 2, including the first run when TargetLevel is still
		// unset and reads 0.
		if(PlayerPrefs.GetInt ("LevelAchieved") < 2){
			PlayerPrefs.SetInt ("TargetLevel", 2);
		}
		// Runs before the range blocks below rewrite TargetLevel, so it compares against the
		// target stored by an earlier call. Example: LevelAchieved 4 with stored target 4 shows
		// "Beginner" and level badge 1, then the 4–5 block sets the target to 6.
		if(PlayerPrefs.GetInt ("LevelAchieved") == PlayerPrefs.GetInt ("TargetLevel")){
			// Hides every level badge so only the one matching this threshold is left visible.
			for(int i = 0; i < LevelBadges.transform.childCount; i ++){
				LevelBadges.transform.GetChild(i).gameObject.SetActive (false);
			}
			// Invoke hides the banner after 3 seconds through onNextClick. GameComplete is set
			// further down, so reaching 32 still shows the banner once.
			if(PlayerPrefs.GetInt ("GameComplete") != 1){
				LevelUp.SetActive (true);
				Invoke ("onNextClick", 3f);}
			if(PlayerPrefs.GetInt ("TargetLevel") == 2){
				Rank.text = "Student";
				LevelBadges.transform.GetChild (0).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 4){
				Rank.text = "Beginner";
				LevelBadges.transform.GetChild (1).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 6){
				Rank.text = "Intern";
				LevelBadges.transform.GetChild (2).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 8){
				Rank.text = "Junior Doctor";
				LevelBadges.transform.GetChild (3).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 10){
				Rank.text = "Doctor";
				LevelBadges.transform.GetChild (4).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 12){
				Rank.text = "Surgeon";
				LevelBadges.transform.GetChild (5).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 18){
				Rank.text = "Sr.Surgeon";
				LevelBadges.transform.GetChild (6).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 24){
				Rank.text = "Specialist";
				LevelBadges.transform.GetChild (7).gameObject.SetActive (true);
			}
			if(PlayerPrefs.GetInt ("TargetLevel") == 32){
				// From here on the level-up banner is suppressed.
				PlayerPrefs.SetInt ("GameComplete",1);
				Rank.text = "Master";
				LevelBadges.transform.GetChild (8).gameObject.SetActive (true);


		}}

		// Each range block sets the next target and redraws the badge row. GreyBackGrounds whose
		// index is below the number of earned ranks are hidden and the rest shown, then only the
		// current rank's badge child is made visible. GreyBackGrounds needs at least as many
		// entries as Badges has children. Example: LevelAchieved 5 sets target 6, clears grey
		// backgrounds 0 and 1, and shows badge 1.
		if(PlayerPrefs.GetInt ("LevelAchieved") >=2 && PlayerPrefs.GetInt ("LevelAchieved")<4){
			PlayerPrefs.SetInt ("TargetLevel", 4);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i == 0){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}

				Badges.transform.GetChild (0).gameObject.SetActive (true);
		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=4 && PlayerPrefs.GetInt ("LevelAchieved")<6){
			PlayerPrefs.SetInt ("TargetLevel", 6);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 2){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (1).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=6 && PlayerPrefs.GetInt ("LevelAchieved")<8){
			PlayerPrefs.SetInt ("TargetLevel", 8);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 3){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (2).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=8 && PlayerPrefs.GetInt ("LevelAchieved")<10){
			PlayerPrefs.SetInt ("TargetLevel", 10);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 4){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (3).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=10 && PlayerPrefs.GetInt ("LevelAchieved")<12){
			PlayerPrefs.SetInt ("TargetLevel", 12);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 5){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (4).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=12 && PlayerPrefs.GetInt ("LevelAchieved")<18){
			PlayerPrefs.SetInt ("TargetLevel", 18);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 6){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (5).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=18 && PlayerPrefs.GetInt ("LevelAchieved")<24){
			PlayerPrefs.SetInt ("TargetLevel", 24);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 7){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (6).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=24 && PlayerPrefs.GetInt ("LevelAchieved")<32){
			PlayerPrefs.SetInt ("TargetLevel", 32);
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 8){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (7).gameObject.SetActive (true);

		}else if(PlayerPrefs.GetInt ("LevelAchieved") >=32){
			for(int i = 0; i < Badges.transform.childCount; i ++){
				if(i < 9){
					GreyBackGrounds[i].SetActive(false);
				}else{
					GreyBackGrounds[i].SetActive(true);						
				}
				Badges.transform.GetChild(i).gameObject.SetActive (false);
			}
				Badges.transform.GetChild (8).gameObject.SetActive (true);
				

		}
		// Shows the final level 32, not the stored TargetLevel.
		TargetLevel.text = "32";
		LevelAchieved.text = PlayerPrefs.GetInt ("LevelAchieved").ToString ();
	}

	/// <summary>
	/// Opens only when neither the level-up banner nor the profile is showing. Each time it opens,
	/// the contents are moved back to local origin.
	/// </summary>
	public void ShowRankingPopup()
	{
		if(!LevelUp.activeSelf && !Profile.activeSelf)
		{
			PopUp.SetActive (true);
			Contents.transform.localPosition = new Vector3(0f,0f,0f);
		}
	}
	public void onCrossClick()
	{
		PopUp.SetActive (false);
	}
	/// <summary>
	/// Also the target of the 3-second Invoke in LevelFunction.
	/// </summary>
	public void onNextClick()
	{
		LevelUp.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

	}
}
