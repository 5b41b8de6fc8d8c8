/*
 * Lets the player drag an object onto a marker, then runs a dial animation on BpMachine.
 * OnMouseDown records the grab offset and shows Pointer at a fixed spot. OnMouseDrag moves the
 * object; once its box overlaps Pointer, it locks dragging, hides the object's mesh and shows
 * BpMachine. ShowBpAnim is public and is not called within this class. It counts its calls, and
 * the eighth one schedules RemoveMachine, whose tween ends in onComplete. onComplete slides Cotton
 * in and destroys this component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragBpMachine : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject BpMachine, Cotton, Injection, Pointer, StarParticle;
    private bool isDrag;
    private bool iscollide;

    int count;
    void OnMouseDown()
    {
        if (!iscollide)
        {
            GetComponent<ScaleTo>().enabled = false;
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // offset is the object position minus the mouse's world point at screen depth 0, the
            // same depth OnMouseDrag uses, so the object keeps its grab point. For example, an
            // object at (1,2) and a mouse at world (0.5,1.5) give offset (0.5,0.5); a mouse later
            // at (2,2) puts the object at (2.5,2.5).
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

            Pointer.transform.position = new Vector3(2.62f, -1.33f, 0);
            Pointer.SetActive(true);
        }
    }

    private void OnMouseUp()
    {
        // After the overlap, iscollide stays true, so releasing the mouse no longer sends the
        // object back to its rest spot.
        if (!iscollide)
        {
            GetComponent<ScaleTo>().enabled = true;
            iTween.MoveTo(gameObject, new Vector3(0,-4.14f,0), 0.3f);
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
        // Tests this object's own box against Pointer's. The first overlap sets both flags, so
        // later drag frames return early and presses and releases do nothing.
        if (GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;
            iscollide = true;
            Pointer.transform.position = BpMachine.transform.GetChild(1).gameObject.transform.position;
            BpMachine.SetActive(true);
            GetComponent<MeshRenderer>().enabled = false;
        }
    }

    public void ShowBpAnim()
    {
        // Each call turns BpMachine's first child a further -45 degrees around z over 0.5 s,
        // measured from its current local angle.
        iTween.RotateTo(BpMachine.transform.GetChild(0).gameObject, iTween.Hash(
            "z", BpMachine.transform.GetChild(0).gameObject.transform.localRotation.eulerAngles.z - 45.0f,
            "time", 0.5f,
            "easetype", iTween.EaseType.linear
        ));
        count++;
        // Eight calls make 8 × 45 = 360 degrees, one full turn. The test is for exactly 8, so a
        // ninth or later call schedules nothing.
        if (count == 8)
            Invoke("RemoveMachine", 0.5f);
    }
    public void RemoveMachine()
    {

        iTween.MoveTo(gameObject, iTween.Hash(
        "x", -0.1751425f,
        "y", -3.81f,
        "time", 0.4f,
        "easetype", iTween.EaseType.linear,
        "oncompletetarget", gameObject,
        "oncomplete", "onComplete"
        ));
        Pointer.SetActive(false);
        // The mesh reappears and BpMachine hides at once, while the move to the rest spot is still
        // running.
        GetComponent<MeshRenderer>().enabled = true;
        BpMachine.SetActive(false);
    }

    private void onComplete()
    {
        // Turning StarParticle off and then on restarts it even if it was already active.
        StarParticle.SetActive(false);
        StarParticle.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash(
        "x", -8f,
        "time", 1f,
        "easetype", iTween.EaseType.linear
        ));
        iTween.MoveTo(Cotton, iTween.Hash(
           "x", 0f,
           "time", 0.5f,
           "easetype", iTween.EaseType.linear
           ));
        // Removing the component ends its mouse handlers, so the object cannot be grabbed while it
        // slides off to x = -8.
        Destroy(gameObject.GetComponent<DragBpMachine>());
    }

}
