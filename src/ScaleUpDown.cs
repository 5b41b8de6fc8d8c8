/*
 * Starts one linear iTween scale when the object starts. ScaleByFlag multiplies the scale back and
 * forth, ScaleToOnceFlag scales once to xScale and yScale, and any other setting ping-pongs to
 * them. ScaleByFlag wins if both flags are set.
 */
using UnityEngine;

public class ScaleUpDown : MonoBehaviour {

	public float xScale;
	public float yScale;
	public float time;
	public bool ScaleToFlag;
	public bool ScaleByFlag;

	public bool ScaleToOnceFlag;
	
	void Start () {
		if(ScaleByFlag){
			iTween.ScaleBy(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}
		else if(ScaleToOnceFlag){
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear));
		}
		else{
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", xScale, "y", yScale, "time", time, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong));
		}
	}
}
