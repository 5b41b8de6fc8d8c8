/*
 * Runs the oxygen mask step after a single press. It hides this object, shows two children of
 * OxiScreen and, three seconds later, finishes in AfterMask. AfterMask shows Baloons, restarts
 * StarParticles, moves NextButton in, and slides OxiScreen and OxiMask off to x = -8.
 * DestroyObject then removes those two objects one second later. The steps are chained by Invoke
 * with method names as strings, so the strings must match the method names.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class OxiScript : MonoBehaviour
{

    public GameObject OxiScreen, OxiMask, Baloons, NextButton, HappyFace, Characters, SadFace, Steam;
    private Vector3 screenPoint;
    public GameObject StarParticles;
    private Vector3 offset;

    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
    }


    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        // A single press starts the whole sequence; OnMask turns the collider off.
        OnMask();

    }
    public void OnMask()
    {
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<BoxCollider>().enabled = false;
        OxiScreen.transform.GetChild(2).gameObject.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(true);
        // OxiScreen child 0 stays visible for these 3 s until AfterMask hides it.
        Invoke("AfterMask", 3f);
    }
    public void DestroyObject()
    {
        Destroy(OxiMask);
        Destroy(OxiScreen);
    }
    public void AfterMask()
    {
        Baloons.SetActive(true);
        Steam.SetActive(false);
        StarParticles.SetActive(false);
        // Turning the particles off and then on restarts them even if they were already active.
        StarParticles.SetActive(true);
        OxiScreen.transform.GetChild(0).gameObject.SetActive(false);
        iTween.MoveTo(NextButton, iTween.Hash(
                                "x", 2.55f,
                                "time", 1f,
                                "easetype", iTween.EaseType.linear
                                ));
        iTween.MoveTo(OxiScreen, iTween.Hash(
                                "x", -8f,
                                "time", 1f,
                                "easetype", iTween.EaseType.linear
                                ));
        iTween.MoveTo(OxiMask, iTween.Hash(
                                "x", -8f,
                                "time", 1f,
                                "easetype", iTween.EaseType.linear
                                ));
        // The 1 s delay equals the slide time, so both objects are destroyed as their tweens
        // finish.
        Invoke("DestroyObject", 1f);
    }
}
