/*
 * Drives a syringe that the player drags onto a target; it then plays an injection and leaves.
 * Pressing tilts and rescales the syringe and places Pointer on DetEffect. Dragging until
 * InjectionCollider overlaps Pointer locks input and tweens the syringe into place, and that
 * tween's completion calls injectPatient. injectPatient pushes Pullar and empties Filler, then
 * chains MoveOut and onComplete, which slides Mask in and destroys the component. Meanwhile,
 * Update fades DetEffect while isFill is set.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragInjection : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public GameObject InjectionCollider, Pullar, Filler, Pointer, DetEffect, Mask;
    public GameObject HappyFace, SadFace, StarParticle;
    private bool isDrag, isFill, iscollide;

    public bool isSkincutting;

    void OnMouseDown()
    {
        if (!iscollide)
        {
            isDrag = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            GetComponent<ScaleTo>().enabled = false;
            // The press sets a fixed held pose; OnMouseUp restores the 90 degree z rotation and
            // re-enables ScaleTo.
            gameObject.transform.localScale = new Vector3(0.6f, 0.6f, 0.8f);
            iTween.RotateTo(gameObject, new Vector3(0, 0, 43.63f), 0.2f);
            Pointer.transform.position = DetEffect.transform.position;
            Pointer.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        if (!iscollide)
        {
            Pointer.SetActive(false);
            iTween.RotateTo(gameObject, new Vector3(0, 0, 90), 0.2f);
            GetComponent<ScaleTo>().enabled = true;
            // Before the hit, release returns the syringe to its rest spot. After the hit,
            // iscollide leaves the scripted tweens in control.
            iTween.MoveTo(gameObject, iTween.Hash(
        "x", 0f,
        "y", -4.14f,
        "time", 0.3f
        ));
        }


    }


    /// <summary>
    /// Reached as the oncomplete callback of the approach tween started in OnMouseDrag.
    /// </summary>
    public void injectPatient()
    {
        GetComponent<AudioSource>().enabled = true;
        // With isSkincutting set, isFill stays false, so DetEffect is neither faded in Update nor
        // hidden in onComplete.
        if (!isSkincutting)
            isFill = true;

        //set inj filling anim
        iTween.MoveTo(Pullar, iTween.Hash(
        "x", Pullar.transform.position.x - 0.45f,
        "y", Pullar.transform.position.y - 0.3,
        "time", 1.7f,
        "easetype", iTween.EaseType.linear,
        "oncompletetarget", gameObject,
        "oncomplete", "MoveOut"
        ));

        iTween.ScaleTo(Filler, iTween.Hash(
        "y", 0.0f,
        "time", 2f,
        "easetype", iTween.EaseType.linear
        ));
    }

    public void MoveOut()
    {
        iTween.MoveTo(gameObject, iTween.Hash(
    "x", -8f,
    "time", 1f,
    "easetype", iTween.EaseType.linear,
    "oncompletetarget", gameObject,
    "oncomplete", "onComplete"
    ));

    }

    void OnMouseDrag()
    {
        if (isDrag)
            return;
        //keep track of the mouse position
        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        //convert the screen mouse position to world point and adjust with offset
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        //update the position of the game object with the variable curPosition
        transform.position = curPosition;
        // Tests InjectionCollider's box, not this object's, against Pointer. The hit sets both
        // flags, so dragging stops and the press and release handlers go idle.
        if (InjectionCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            iscollide = true;
            isDrag = true;
            Pointer.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash(
                "z", 124f,
                "time", 1f,
                "easetype", iTween.EaseType.linear
                ));
            // The syringe ends 1.0 right of and 0.8 above Pointer, reached over 1 s together with
            // the turn to 124 degrees.
            iTween.MoveTo(gameObject, iTween.Hash(
                "x", Pointer.transform.position.x + 1.0f,
                "y", Pointer.transform.position.y + 0.8f,
                "time", 1f,
                "easetype", iTween.EaseType.linear,
                "oncompletetarget", gameObject,
                "oncomplete", "injectPatient"
                ));
        }
    }

    void Update()
    {
        if (isFill)
        {
            // Alpha drops 0.007 per frame, so from 1 it takes about 143 frames, about 2.4 s at 60
            // frames per second; the speed follows the frame rate. Each step also resets RGB to
            // white.
            if (DetEffect.GetComponent<tk2dSprite>().color.a > 0)
            {
                DetEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, DetEffect.GetComponent<tk2dSprite>().color.a - 0.007f);
            }
            else
            {
                isFill = false;
            }
        }
    }

    private void onComplete()
    {
        if (!isSkincutting)
        {
            DetEffect.SetActive(false);
        }

        //set oxygen mask
        iTween.MoveTo(Mask, iTween.Hash(
        "x", 0f,
        "time", 0.5f,
        "easetype", iTween.EaseType.linear
        ));
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        // Destroying the component also stops Update, ending any fade still running.
        Destroy(gameObject.GetComponent<DragInjection>());
    }


}
