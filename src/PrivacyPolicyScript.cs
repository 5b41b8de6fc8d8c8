/*
 * Shows a policy panel until it is accepted. AcceptPolicy stores Accepted as 1 and loads scene 1,
 * and on later runs Awake sees that flag and loads scene 1 straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PrivacyPolicyScript : MonoBehaviour {

    public GameObject Panel;

	void Awake ()
    {
        if (PlayerPrefs.GetInt("Accepted") == 1)
        {
            Panel.SetActive(false);
            SceneManager.LoadScene(1);
        }
    }
	
	void Start ()
    {
	}
	void Update ()
    {

	}

    public void AcceptPolicy()
    {
        PlayerPrefs.SetInt("Accepted", 1);
        SceneManager.LoadScene(1);
    }

    public void readMore()
    {
        Application.OpenURL("http://www.kidsgamestudio.example/privacy-policy/");
    }
}
