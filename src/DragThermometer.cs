/*
 * Lets the player drag a thermometer onto a marker, then counts a displayed reading up from 0 to
 * 100. Pressing hides the mesh and shows a third child as the held image. Dragging until the
 * thermometer's box overlaps Pointer snaps it to a fixed spot and starts ShowAnim. ShowAnim
 * reschedules itself through Invoke until count reaches 101; then onComplete slides StethoScop in
 * and destroys the component.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragThermometer : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;
    public GameObject Pointer, StethoScop, StarParticle, SadFace, HappyFace;
    private bool isDrag;
    private bool iscollide;

    int count;

    void OnMouseDown()
    {
        if (!iscollide)
        {
            screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));


            gameObject.transform.localScale = new Vector3(1, 1, 1);
            // Child 2 stands in for the mesh while held; OnMouseUp hides it and shows the mesh
            // again.
            gameObject.transform.GetChild(2).gameObject.SetActive(true);
            gameObject.GetComponent<MeshRenderer>().enabled = false;

            Pointer.SetActive(true);
            GetComponent<ScaleTo>().enabled = false;
        }
    }

    private void OnMouseUp()
    {
        if (!iscollide)
        {
            gameObject.transform.GetChild(2).gameObject.SetActive(false);
            gameObject.GetComponent<MeshRenderer>().enabled = true;
            iTween.MoveTo(gameObject, new Vector3(0, -4.19f, 0), 0.2f);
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
        // The hit test uses the thermometer's own box. Setting both flags stops further dragging
        // and makes press and release do nothing.
        if (GetComponent<BoxCollider>().bounds.Intersects(Pointer.GetComponent<BoxCollider>().bounds))
        {
            isDrag = true;
            iscollide = true;
            Pointer.SetActive(false);
            gameObject.transform.position = new Vector3(-1.08f, 0.82f, 0);
            ShowAnim();


        }
    }

    public void ShowAnim()
    {
        GetComponent<AudioSource>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.SetActive(true);
        // Shows count before incrementing it, so the first call displays 0 and the last displays
        // 100.
        gameObject.transform.GetChild(0).GetComponent<tk2dTextMesh>().text = count.ToString();
        gameObject.transform.GetChild(1).gameObject.SetActive(true);

        count++;
        // The call that shows 100 raises count to 101 and schedules onComplete 0.5 s later. The
        // 101 calls are 0.05 s apart, so the count takes about 5 s.
        if (count == 101)
            Invoke("onComplete", 0.5f);

        else
            Invoke("ShowAnim", 0.05f);
    }

    private void onComplete()
    {
        GetComponent<AudioSource>().enabled = false;
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        // StarParticle is only activated here, not switched off first.
        StarParticle.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash(
        "x", -8f,
        "time", 1f,
        "easetype", iTween.EaseType.linear
        ));
        iTween.MoveTo(StethoScop, iTween.Hash(
            "x", 0f,
            "time", 1f,
            "easetype", iTween.EaseType.linear
            ));
        // Removing the component ends its mouse handlers, so the thermometer cannot be grabbed
        // while it leaves.
        Destroy(gameObject.GetComponent<DragThermometer>());
    }

}
