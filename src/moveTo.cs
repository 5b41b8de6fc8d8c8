/*
 * Starts one linear iTween move when the object starts, chosen in order from MoveByFlag,
 * MoveByFlagInLoop, MoveToFlagInLoop and MoveToFlag, with freezYpos taking precedence over
 * freezXpos. OnEnable runs on every enable, while Start runs only once. Toggling the component off
 * and on, as InjAniMethods does with the gel bottle, can snap the object to a custom local start
 * and slide it off screen again.
 */
using UnityEngine;

public class moveTo : MonoBehaviour {

	public float CustomXPos;
	public float CustomYPos;


	public float xPos;
	public float yPos;
	public float time;

	public bool setCustomStartingPosition;
	public bool freezYpos;
	public bool freezXpos;
	public bool MoveToFlag;
	public bool MoveByFlag;
	public bool MoveOutOfScreen;
	public bool MoveOutOfScreenRight;
	public bool MoveByFlagInLoop;
	public bool MoveToFlagInLoop;


	void Start () {
		if(MoveByFlag){	

			// MoveBy treats x and y as offsets, so a frozen axis is moved by 0.
			if(freezYpos){
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", 0f, "time", time, "easeType", iTween.EaseType.linear));
			}
			else if(freezXpos){
				iTween.MoveBy(this.gameObject, iTween.Hash("x", 0f, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
			else{
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
		}
		else if(MoveByFlagInLoop){
			if(freezYpos){
				// A pingPong loop moves back and forth by the offset without stopping.
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", 0f, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else if(freezXpos){
				iTween.MoveBy(this.gameObject, iTween.Hash("x", 0f, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else{
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
		}
		else if(MoveToFlagInLoop){

			// MoveTo takes absolute world coordinates, so the frozen axis passes the object's
			// current value instead of 0.
			if(freezYpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", this.gameObject.transform.position.y, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else if(freezXpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", this.gameObject.transform.position.x, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else{
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
		}
		else if(MoveToFlag){

			if(freezYpos){
				// One-shot version of the loop above: the object stops at the target.
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", this.gameObject.transform.position.y, "time", time, "easeType", iTween.EaseType.linear));
			}
			else if(freezXpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", this.gameObject.transform.position.x, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
			else{
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
		}
	}

	void OnEnable(){
		if(setCustomStartingPosition){
			// Sets the local position with z fixed at 1, while the slides below use world x.
			this.gameObject.transform.localPosition = new Vector3(CustomXPos, CustomYPos, 1f);
		}
		// Slides over 1 s to world x -10 or 5 at the current y. The two checks are separate, so
		// setting both flags starts both tweens.
		if(MoveOutOfScreen){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear));
		}
		if(MoveOutOfScreenRight){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", 5f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear));
		}
	}
}
