/*
 * Lets the player drag a spray over a target and hold it there until a progress bar fills. No
 * flags guard the mouse handlers, so each press repeats the setup: the mesh is swapped for
 * SprayAfterPick and SprayEffect is placed on Pointer. While SprayAfterPick overlaps SprayEffect,
 * each drag frame raises SprayEffect's alpha and SprayBar's fill. Reaching full alpha calls
 * onComplete, which slides Injection in and destroys the component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]

public class DragSpray : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject SprayEffect, SprayAfterPick, Injection, Pointer, StarParticle, SprayBar;
    public bool isExterNal;
    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        GetComponent<ScaleTo>().enabled = false;
        GetComponent<MeshRenderer>().enabled = false;
        SprayAfterPick.SetActive(true);


        // With isExterNal set, Pointer keeps its current position and SprayEffect follows it
        // there.
        if (!isExterNal)
        {
            Pointer.transform.position = new Vector3(-2.84f, -1.56f, 0);
        }
        SprayEffect.transform.position = Pointer.transform.position;

        SprayBar.SetActive(true);
        Pointer.SetActive(true);
    }

    private void OnMouseUp()
    {
        GetComponent<ScaleTo>().enabled = true;
        iTween.MoveTo(gameObject, new Vector3(0, -3.94f, 0), 0.2f);
        GetComponent<MeshRenderer>().enabled = true;
        SprayAfterPick.SetActive(false);
        Pointer.SetActive(false);
    }

    void OnMouseDrag()
    {
        //keep track of the mouse position
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        //convert the screen mouse position to world point and adjust with offset
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        //update the position of the game object with the variable curPosition
        transform.position = curPosition;
        // Progress builds only on frames with overlap. Moving off shows Pointer again but keeps
        // the alpha and bar reached so far.
        if (SprayAfterPick.GetComponent<BoxCollider>().bounds.Intersects(SprayEffect.GetComponent<BoxCollider>().bounds))
        {
            Pointer.SetActive(false);

            // Alpha and the bar's y scale both grow by 0.005 per frame, so starting from alpha 0,
            // about 200 overlapping frames reach 1 and add about 1.0 to the bar's y scale.
            if (SprayEffect.GetComponent<tk2dSprite>().color.a < 1)
            {
                SprayBar.transform.GetChild(0).transform.localScale = new Vector3(1, SprayBar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
                SprayEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, SprayEffect.GetComponent<tk2dSprite>().color.a + 0.005f);

            }
            else
            {
                SprayBar.SetActive(false);
                onComplete();
            }
        }
        else
        {
            Pointer.SetActive(true);
        }
    }

    private void onComplete()
    {
        Pointer.SetActive(false);
        GetComponent<MeshRenderer>().enabled = true;
        SprayAfterPick.SetActive(false);

        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        SprayAfterPick.GetComponent<AudioSource>().enabled = false;
        iTween.MoveTo(gameObject, iTween.Hash(
        "x", -8f,
        "time", 0.5f,
        "easetype", iTween.EaseType.linear
        ));
        iTween.MoveTo(Injection, iTween.Hash(
            "x", 0f,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
            ));
        // Once the component is destroyed at the end of this frame, OnMouseUp no longer runs, so
        // its return tween does not override the slide to x = -8.
        Destroy(gameObject.GetComponent<DragSpray>());
    }
}
