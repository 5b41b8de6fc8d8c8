/*
 * Lets the player pick an avatar and type a name in a popup preview, then copies both to the
 * in-game display and PlayerPrefs when the popup closes. Start restores any saved values. OnGUI
 * mirrors the on-screen keyboard text into the preview name on every GUI pass. ChangeDP only
 * touches the preview, so nothing is committed or saved until HidePopUp runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarLevelScript : MonoBehaviour {

	public GameObject DP_inGame;
	public GameObject Dp_Preview;
	public GameObject Avatars;
	public GameObject PopUp;
	public GameObject PopUp_Wall;
	public GameObject RewardPopUp;
	public GameObject LevelUpPopUp;
	public tk2dTextMesh Name_Preview;
	public tk2dTextMesh Name_InGame;
	private TouchScreenKeyboard keyboard;
	private int Avatar_Number;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetString("Saved_Name") != string.Empty){
			Name_InGame.text = PlayerPrefs.GetString("Saved_Name");
		Name_Preview.text = Name_InGame.text;}
		// GetInt returns 0 for a missing key, so 0 is treated as "no avatar saved" and the scene's
		// default sprites stay.
		if(PlayerPrefs.GetInt("Saved_Avatar") != 0){
			Avatar_Number = PlayerPrefs.GetInt("Saved_Avatar");
			// The saved number is already the sprite name, because ChangeDP stores the child index
			// plus one.
			Dp_Preview.GetComponent<tk2dSprite> ().SetSprite(""+Avatar_Number);
			DP_inGame.GetComponent<tk2dSprite> ().SetSprite(""+Avatar_Number);
			
		}
	}

	void OnGUI(){
		if(keyboard!=null){
			Name_Preview.text = keyboard.text;
		}
	}

	void OpeninputKeyboard(){
		keyboard  = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
	}
	
	public void EditName(){
		OpeninputKeyboard();
	}

	public void ChangeDP(tk2dUIItem Obj){
		// The clicked item's name must parse as an integer child index, or int.Parse throws.
		// Example: an item named "2" shows child 2, and the preview gets sprite "3".
		Avatar_Number = int.Parse(Obj.name);
		for(int i = 0; i < Avatars.transform.childCount; i ++){
			Avatars.transform.GetChild (i).gameObject.SetActive (false);
		}
		Avatars.transform.GetChild (Avatar_Number).gameObject.SetActive (true);
		Avatar_Number = Avatar_Number + 1;
		Dp_Preview.GetComponent<tk2dSprite> ().SetSprite(""+Avatar_Number);
	}

	public void ShowPopUp(){
		PopUp.transform.GetChild (0).GetComponent<Animator> ().enabled = true;
		PopUp.SetActive (true);
		PopUp_Wall.SetActive (true);
	}

	public void HidePopUp(){
		PopUp_Wall.SetActive (false);
				PopUp.transform.GetChild (0).GetComponent<Animator> ().enabled = false;
		PopUp.transform.GetChild (0).transform.localScale = new Vector3(1f,1f,1f);
		PopUp.SetActive (false);
		// Commits the previewed sprite number chosen in ChangeDP. With no pick this session, it is
		// the restored or default value.
		DP_inGame.GetComponent<tk2dSprite> ().SetSprite(""+Avatar_Number);
		Name_InGame.text = Name_Preview.text;
		PlayerPrefs.SetInt ("Saved_Avatar", Avatar_Number);
		PlayerPrefs.SetString ("Saved_Name", ""+Name_InGame.text);
	}
	
}
