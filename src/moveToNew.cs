/*
 * Adds completion callbacks to the moveTo behaviour. When callFuncOnEnd is set, one-shot moves ask
 * iTween to call CallTargetFunctionMT when they finish, and that method sends targetFunction to
 * targetObject. Start picks one move from a chain of flag tests, and OnEnable can snap the object
 * to a custom local start and slide it off screen, with a callback if requested. On the first
 * enable both run, OnEnable before Start, so flags that trigger both start two tweens. Later
 * enables run only OnEnable, as when InjectionScene enables this component on the injection to
 * move it out.
 */
using UnityEngine;

public class moveToNew : MonoBehaviour {
	
	public float CustomXPos;
	public float CustomYPos;

	public string targetFunction;
	public GameObject targetObject;
	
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
	public bool callFuncOnEnd;
	
	
	void Start () {
		// Branch order matters: a plain MoveByFlag move is taken only without callFuncOnEnd.
		// Example: with MoveByFlag and callFuncOnEnd true and both loop flags false, this branch,
		// the two loop branches and the plain MoveToFlag branch are skipped, and the MoveBy
		// callback branch runs.
		if(MoveByFlag && !callFuncOnEnd){	
			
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
			
			if(freezYpos){
				// MoveTo uses world coordinates, so a frozen axis keeps the object's current
				// value.
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", this.gameObject.transform.position.y, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else if(freezXpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", this.gameObject.transform.position.x, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else{
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
		}
		else if(MoveToFlag && !callFuncOnEnd){
			
			if(freezYpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", this.gameObject.transform.position.y, "time", time, "easeType", iTween.EaseType.linear));
			}
			else if(freezXpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", this.gameObject.transform.position.x, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
			else{
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear));
			}
		}
		else if(MoveByFlag && callFuncOnEnd){

			if(freezYpos){
				// Same offsets as the plain MoveBy branch, plus a completion callback to
				// CallTargetFunctionMT on this object.
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", 0f, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
			else if(freezXpos){
				iTween.MoveBy(this.gameObject, iTween.Hash("x", 0f, "y", yPos, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
			else{
				iTween.MoveBy(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
		}
		else if(MoveToFlag && callFuncOnEnd){

			
			if(freezYpos){
				// The frozen axis is read when the move starts; the callback fires once the object
				// reaches the target.
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", this.gameObject.transform.position.y, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
			else if(freezXpos){
				iTween.MoveTo(this.gameObject, iTween.Hash("x", this.gameObject.transform.position.x, "y", yPos, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
			else{
				iTween.MoveTo(this.gameObject, iTween.Hash("x", xPos, "y", yPos, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
			}
		}
	}
	
	void OnEnable(){
		if(setCustomStartingPosition){
			// The z value is fixed at 1 in local space.
			this.gameObject.transform.localPosition = new Vector3(CustomXPos, CustomYPos, 1f);
		}
		// Only one slide starts: MoveOutOfScreen wins over MoveOutOfScreenRight, and each has a
		// plain form and a callback form. Both go to world x -10 or 5 in 1 s at the current y.
		if(MoveOutOfScreen && !callFuncOnEnd){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear));
		}
		else if(MoveOutOfScreenRight && !callFuncOnEnd){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", 5f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear));
		}
		else if(MoveOutOfScreen && callFuncOnEnd){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", -10f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
		}
		else if(MoveOutOfScreenRight && callFuncOnEnd){
			iTween.MoveTo(this.gameObject, iTween.Hash("x", 5f, "y", this.gameObject.transform.position.y, "time", 1f, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionMT"));
		}
	}
	
	public void CallTargetFunctionMT(){
		// Requires targetObject to be set; with default options, SendMessage logs an error when no
		// component there has a method named targetFunction.
		targetObject.SendMessage(targetFunction);
	}
}
