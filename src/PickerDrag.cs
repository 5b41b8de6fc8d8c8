/*
 * Runs a cleaning step in three drags of the picker. Touching the cotton picks it up and opens the
 * bottle. Touching the bottle starts a dip animation and queues AfterDip three seconds later,
 * which opens the CottonEffect area. Each drag frame over that area then raises its alpha and
 * fills the progress bar. Releasing the picker before the dip sends it back to its start spot, and
 * after the dip to the centre. When the bar fills, the picker hides and BoneCheckUpScene or
 * InjectionScene is told to show the next tool.
 */
using UnityEngine;

public class PickerDrag : MonoBehaviour {

    public BoneCheckUpScene MyScript;
    public InjectionScene MyScript1;
    public GameObject StarParticles;
    public GameObject DetolPoint;

    public GameObject Pbar;
    private Vector3 ScreenPoint;
    private Vector3 Offset;

    public GameObject Cotton;
    public GameObject Bottel;
    public GameObject CottonEffect;

    public bool isCleaning, isInjection;

    bool isScale, IsDone;
    bool isDragging = false;
	// Use this for initialization
	void Start ()
    {

        // The bar's fill child starts at zero height, and OnMouseDrag grows its y scale toward 1.
        Pbar.transform.GetChild(0).transform.localScale = new Vector3(1f, 0f, 1f);

        iTween.MoveTo(gameObject, iTween.Hash("x", 1.87f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Bottel, iTween.Hash("x", -1.86f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Cotton, iTween.Hash("x", -0.02f, "time", 0.5f, "easetype", iTween.EaseType.linear));

	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    void OnMouseDown()
    {
        // After the dip, pressing the picker again brings back the progress bar that the last
        // release hid.
        if(IsDone == true)
        {
            Pbar.SetActive(true);
        }

        iTween.ScaleTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        // The idle pulse stops while the picker is held.
        GetComponent<ScaleTo>().enabled = false;
        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));

        iTween.ScaleTo(Cotton, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
        

    }

    void OnMouseUp()
    {
        GetComponent<AudioSource>().enabled = false;
        // Before the dip, release snaps the picker back to its start x of 1.87. isScale keeps the
        // pulse off during the three seconds between the dip and AfterDip.
        if(IsDone == false)
        {
            gameObject.transform.position = new Vector3(1.87f, -3.95f);
                if (isScale == false)
            {
                GetComponent<ScaleTo>().enabled = true;
            }
            iTween.ScaleTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.2f, "easetype", iTween.EaseType.linear));
        }
        if(IsDone == true)
        {
            iTween.ScaleTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(0f, -3.95f);
            Pbar.SetActive(false);
            DetolPoint.SetActive(true);
            GetComponent<ScaleTo>().enabled = true;
        }
    }

   void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;

        // The enabled check makes the cotton pickup happen once, because the collider is turned
        // off inside the block.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Cotton.GetComponent<BoxCollider>().bounds) && Cotton.GetComponent<BoxCollider>().enabled)
        {
                        
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);

            Cotton.GetComponent<BoxCollider>().enabled = false;

            Cotton.SetActive(false);


            // The bottle can only be dipped after the cotton is on the picker.
            Bottel.GetComponent<BoxCollider>().enabled = true;
        }
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Bottel.GetComponent<BoxCollider>().bounds) && Bottel.GetComponent<BoxCollider>().enabled)
        {

            isScale = true;
            GetComponent<Animator>().enabled = true;
            GetComponent<ScaleTo>().enabled = false;
            // The bottle collider goes off at the dip, so only one AfterDip call is queued.
            Bottel.GetComponent<BoxCollider>().enabled = false;
            Invoke("AfterDip", 3);
        }
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(CottonEffect.GetComponent<BoxCollider>().bounds) && CottonEffect.GetComponent<BoxCollider>().enabled )
        {
            GetComponent<AudioSource>().enabled = true;
            DetolPoint.SetActive(false);
            CottonEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, CottonEffect.GetComponent<tk2dSprite>().color.a + 0.01f);
            Pbar.transform.GetChild(0).transform.localScale = (new Vector3(1f, Pbar.transform.GetChild(0).transform.localScale.y + 0.01f, 1f));
            // Each frame over the enabled CottonEffect adds 0.01 to the fill. The step ends once
            // the fill plus 0.01 floors to 1, so starting from zero it takes about 99 drag frames.
            if(Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.01f) == 1)
            {
                
                StarParticles.SetActive(true);
                gameObject.SetActive(false);
                Pbar.SetActive(false);
                // isInjection decides which scene script gets told to move on.
                if(isInjection == false)
                {
                    MyScript.callShowNextTool();
                }
                else
                {
                    MyScript1.callShowNextTool();
                }
            }
        }
    }

    /// <summary>
    /// Called by Invoke three seconds after the dip. It marks the dip done and swaps the picker's
    /// child 1 for child 2. It deactivates the cotton and bottle, parks the picker at the centre
    /// with its z rotation reset and its pulse on, and opens the CottonEffect collider that rubbing
    /// in OnMouseDrag needs.
    /// </summary>
    public void AfterDip()
    {
        IsDone = true;
     
        GetComponent<Animator>().enabled= false;
        gameObject.transform.GetChild(1).gameObject.SetActive(false);
        gameObject.transform.GetChild(2).gameObject.SetActive(true);
        Cotton.SetActive(false);
        Bottel.SetActive(false);
        Bottel.GetComponent<BoxCollider>().enabled = false;
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(0f, -3.95f);
        GetComponent<ScaleTo>().enabled = true;
        Pbar.SetActive(true);
        DetolPoint.SetActive(true);
        CottonEffect.GetComponent<BoxCollider>().enabled = true;
    }
}
