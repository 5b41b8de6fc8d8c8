/*
 * Lets the player drag a mask onto a marker; it then snaps into place and brings OxyMachine in.
 * OnMouseDown places Pointer at a fixed spot and records the grab offset. OnMouseDrag moves the
 * mask until MaskCollider overlaps Pointer, then sets both flags, snaps the mask, shows Steam and
 * calls onComplete directly. The component stays attached, and the flags keep its mouse handlers
 * idle afterwards.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragMask : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject MaskCollider, OxyMachine, StarParticle, Characters, HappyFace, SadFace, Pointer, Steam;
    private bool isDrag;
    private bool iscollide;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            Pointer.transform.position = new Vector3(-0.01f, 1f, 0);

            gameObject.transform.localScale = new Vector3(1, 1, 1);
            Pointer.SetActive(true);
            GetComponent<ScaleTo>().enabled = false;
        }
    }

    private void OnMouseUp()
    {
        if (!iscollide)
        {
            // Before the hit, release sends the mask back to its rest spot over 0.2 s.
            iTween.MoveTo(gameObject, new Vector3(-0.1751425f, -3.84f, 0), 0.2f);
            GetComponent<ScaleTo>().enabled = true;
            Pointer.SetActive(false);
        }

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
        // The test uses MaskCollider's box rather than the dragged object's.
        if (MaskCollider.GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;
            iscollide = true;
            Pointer.SetActive(false);
            // Snaps to a fixed position at full scale instead of tweening there.
            gameObject.transform.position = new Vector3(0, 1.14f, 0);
            gameObject.transform.localScale = new Vector3(1, 1, 1);
            Steam.SetActive(true);
            onComplete();
        }
    }
    private void onComplete()
    {
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        // Only x is given, so OxyMachine keeps its y and z while sliding to -1.76.
        iTween.MoveTo(OxyMachine, iTween.Hash(
        "x", -1.76f,
        "time", 1f,
        "easetype", iTween.EaseType.linear
        ));
    }

}
