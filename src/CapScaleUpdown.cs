/*
 * Pulses this object's scale toward 0.9 and back in a linear loop. On a click it hides itself and
 * turns on the picker's BoxCollider and ScaleTo, so the picker only becomes grabbable and starts
 * pulsing after this tap.
 */
using UnityEngine;

public class CapScaleUpdown : MonoBehaviour {

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public GameObject Picker;
	// Use this for initialization
	void Start ()
    {
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    void OnMouseDown()
    {
        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

        gameObject.SetActive(false);
        Picker.GetComponent<BoxCollider>().enabled = true;
        Picker.GetComponent<ScaleTo>().enabled = true;
        
    }
}
