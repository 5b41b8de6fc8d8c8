/*
 * Ending screen: logs the scene, shows the character chosen by the 1-based characterID (2 shows
 * child 1), plays the banner with its title and requests a cross promotion. Its buttons open the
 * link from DMAD or go back to character selection.
 */
using UnityEngine;

public class LastScene : MonoBehaviour {

	public GameObject characters;

	// Use this for initialization
	void Start () {
		DMAD.Instance.LogEvent("LastScene");
		characters.transform.GetChild(GameManager.Instance.characterID-1).gameObject.SetActive(true);
		GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim",-1,0f);
		GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Congratulations";

		Invoke("ShowAdInterstitial", 0f);
	}


	public void MoreFun()
	{
		Application.OpenURL(DMAD.Instance.ShowMoreFun());
	}

	public void NextPatient()
	{
		Application.LoadLevel("CharSelection");
	}
	void ShowAdInterstitial()
	{
		AdsCalling.Instance.ShowCrossPromotion();
	}
}
