using UnityEngine;

public class BlinkEffect : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        Invoke("OnMyEffect", 1.0f);
	}
	
	// Update is called once per frame
	void Update () 
    {

	}

    /// <summary>
    /// Toggles itself: visible for 0.5 seconds, hidden for 3 seconds, starting 1 second after
    /// Start.
    /// </summary>
    void OnMyEffect()
    {
        if (gameObject.activeInHierarchy == true)
        {
            gameObject.SetActive(false);
            Invoke("OnMyEffect", 3f);
        }
        else
        {
            gameObject.SetActive(true);
            Invoke("OnMyEffect", 0.5f);
        }



    }
}
