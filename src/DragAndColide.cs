/*
 * Makes an object draggable by mouse, starting from a one-second slide to a set X position. While
 * held it plays a sound, pauses any `ScaleTo` tween and scales up, shows a tool child or rotates.
 * On release it returns to where the press began. While dragging, if this object's collider, or
 * that of `collidingObject` when one is set, overlaps the enabled collider on an active
 * `collisionObject`, `isDragging` latches true and `targetFunction` is sent to `targetObject`, at
 * once or after `delayTime`. From then on, all three mouse handlers return early.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof(BoxCollider))] 
[RequireComponent(typeof(AudioSource))]
public class DragAndColide : MonoBehaviour 
{

	private Vector3 screenPoint;
	private Vector3 offset;
	Quaternion startRotation;
	private Vector3 startPosition;
	public GameObject collidingObject;
	public GameObject collisionObject;
	public GameObject targetObject;
	public string targetFunction;
	public string targetFunctionOnClick;
	/// <summary>
	/// Set true only by a detected hit; nothing in this class clears it.
	/// </summary>
	public bool isDragging;

	public bool rotateFlag;
	public float rotationDegree_OnClick;

	public bool sizeFlag;
	public bool changeToolFlag;
	public AudioClip Pressing;

	public float XPos_moveOnActive;
	public float delayTime;
	/// <summary>
	/// Seconds for the click rotation tween.
	/// </summary>
	public float time;
  
    	void Start()
	{
		if(gameObject.GetComponent<AudioSource>() == null)
		{
			gameObject.AddComponent<AudioSource>();
		}
		gameObject.GetComponent<AudioSource>().playOnAwake = false;
		gameObject.GetComponent<AudioSource>().clip = Pressing;
		startRotation = gameObject.transform.localRotation;
		// The Y position is kept, so only X moves.
		iTween.MoveTo(gameObject, iTween.Hash ("x", XPos_moveOnActive, "y", gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear));
	}

	void OnMouseDown()
	{
		gameObject.GetComponent<AudioSource>().Play();
		// Recorded even when the latch is set, but `OnMouseUp` uses it only when the latch is
		// clear.
		startPosition = gameObject.transform.position;
		if(isDragging == true)
		{
			return;
		}
		if(gameObject.name == "InjectionBtn")
		{
			collisionObject.SetActive(true);
		}
		// An empty name skips the message, so a click-only callback is optional.
		if(targetFunctionOnClick != string.Empty)
		{
			targetObject.SendMessage(targetFunctionOnClick);
		}
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// The grab offset keeps the object from jumping to the cursor; `OnMouseDrag` adds it back
		// to each new mouse position.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

		if(gameObject.GetComponent<ScaleTo>() != null || gameObject.GetComponent<ScaleUpDown>() != null || gameObject.GetComponent<ScaleUpDownNew>() != null)
		{
			// Pausing the `ScaleTo` tween stops an idle scale animation from fighting the 1.2
			// press scale; `OnMouseUp` resumes it.
			iTween.Pause(gameObject, "ScaleTo");	
		}
			


		if(changeToolFlag)
		{

			
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			gameObject.transform.GetChild(0).gameObject.SetActive(true);
			
		}else
		{
			gameObject.transform.localScale = new Vector3(1.2f, 1.2f);
		}


		if(rotateFlag == true)
		{
			// Only Z moves to `rotationDegree_OnClick`; X and Y keep their current values.
			iTween.RotateTo(gameObject, iTween.Hash("x", gameObject.transform.localRotation.eulerAngles.x, "y",
			                                        gameObject.transform.localRotation.eulerAngles.y, "z", rotationDegree_OnClick, "time", time, "easeType", iTween.EaseType.linear));
			
		}

		

	}

	void OnMouseUp()
	{
		if(isDragging == true)
		{
			return;
		}
		if(gameObject.name == "InjectionBtn")
		{
			collisionObject.SetActive(false);
		}


		if(gameObject.GetComponent<ScaleTo>() != null || gameObject.GetComponent<ScaleUpDown>() != null || gameObject.GetComponent<ScaleUpDownNew>() != null)
		{
			iTween.Resume(gameObject, "ScaleTo");	
		}

		// Resets position, scale and rotation, so a drop that hits nothing puts the object back.
		gameObject.transform.position = startPosition;
		gameObject.transform.localScale = new Vector3(1f, 1f);
		gameObject.transform.rotation = startRotation;

	}

	void OnMouseDrag()
	{
		if(isDragging == true)
		{
			return;
		}

		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition; 

		// Without a `collidingObject`, this object's own box is tested; otherwise that object's
		// box is tested, so a smaller part can be the hot spot.
		if(collidingObject == null)
		{
			if(collisionObject.activeSelf == true)
			{
				if(collisionObject.GetComponent<BoxCollider>() != null)
				{
					if(collisionObject.GetComponent<BoxCollider>().enabled == true)
					{
						if(gameObject.GetComponent<BoxCollider>().bounds.Intersects(collisionObject.GetComponent<BoxCollider>().bounds))
						{
							// Setting the latch first means the drag events that follow return
							// early, which leaves the object where it was dropped.
							isDragging = true;
							gameObject.transform.localScale = new Vector3(1f, 1f);
							targetObject.SendMessage(targetFunction);
						}
					}
				}
			}
		}else
		{
			if(collisionObject.activeSelf == true)
			{
				if(collisionObject.GetComponent<BoxCollider>() != null)
				{
					if(collisionObject.GetComponent<BoxCollider>().enabled == true)
					{
						if(collidingObject.GetComponent<BoxCollider>().bounds.Intersects(collisionObject.GetComponent<BoxCollider>().bounds))
						{
							isDragging = true;
							// Only this branch honours `delayTime`; the branch above always fires
							// at once. For example, 0.5 sends the message half a second after
							// contact.
							if(delayTime == 0)
							{
								gameObject.transform.localScale = new Vector3(1f, 1f);
								targetObject.SendMessage(targetFunction);
							}
							else
							{
								Invoke("CallTargetFunction", delayTime);
							}
						}
					}
				}
			}
		}
	}

	public void CallTargetFunction()
	{
		gameObject.transform.localScale = new Vector3(1f, 1f);
		targetObject.SendMessage(targetFunction);
	}
}
