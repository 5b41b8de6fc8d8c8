/*
 * Starts a linear iTween scale chosen by the flags and can call targetFunction on targetObject
 * through SendMessage when a one-shot scale ends. Start makes the choice once and sets
 * startActivated, and OnEnable repeats it only after that. Re-enabling the component therefore
 * restarts the tween, while the first activation, where OnEnable runs before Start, starts just
 * one.
 */
using UnityEngine;

public class ScaleUpDownNew : MonoBehaviour {

	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;

	public bool ScaleToOnceFlag;

	public bool callFuncOnEnd;
	public string targetFunction;
	public GameObject targetObject;

	private bool startActivated;
	
	void Start () {
		// With callFuncOnEnd set, ScaleByFlag is skipped and only a ScaleToOnceFlag scale reports
		// completion; looping scales never call back.
		if(ScaleByFlag && !callFuncOnEnd){
			iTween.ScaleBy(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}
		else if(ScaleToOnceFlag && !callFuncOnEnd){
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear));
		}
		else if(ScaleToOnceFlag && callFuncOnEnd){
			// iTween calls CallTargetFunctionST on this object by name when the scale finishes.
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionST"));
		}
		else if(ScaleToFlag){
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}

		startActivated = true;
	}
	void OnEnable(){
		if(startActivated)
		{
			if(ScaleByFlag && !callFuncOnEnd){
				iTween.ScaleBy(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
			else if(ScaleToOnceFlag && !callFuncOnEnd){
				iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear));
			}
			else if(ScaleToOnceFlag && callFuncOnEnd){
				iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "CallTargetFunctionST"));
			}
			else if(ScaleToFlag){
				iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
			}
		}
	}
	void CallTargetFunctionST(){
		// Requires targetObject to be set; with default options, SendMessage logs an error if
		// nothing on it has the method.
		targetObject.SendMessage(targetFunction);
	}
}
