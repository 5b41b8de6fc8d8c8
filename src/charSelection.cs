/*
 * Handles character selection. Start logs an event, sets the banner to "Select Character" and
 * shows an interstitial. Clicking a character parses its object name into characterID and loads
 * the next scene by build index. Back loads the previous scene.
 */
using UnityEngine;

public class charSelection : MonoBehaviour 
{
	public GameObject MyScroller;

	public GameObject PopUp;

	// Use this for initialization
	void Start () 
	{
		DMAD.Instance.LogEvent ("CharacterSelectionScene");
		GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0);
		GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Select Character";
		
		Invoke ("ShowAdInterstitial", 0);
	}

	public void onCharacterClick(GameObject Charac)
	{
		// int.Parse throws FormatException unless the clicked object's name is a number, so
		// character objects must be named by their 1-based ID.
		GameManager.Instance.characterID = int.Parse (Charac.name);
		// Relies on build order: the scene right after this one in the build must be the next
		// step.
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	public void onBackClick()
	{
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			PopUp.SetActive (false);
		}
	}

	public void ShowPopup()
	{
		PopUp.SetActive (true);
	}

	public void LoadingImageDisappear()
	{

	}
	private void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowInterstitial ();
	}
}
