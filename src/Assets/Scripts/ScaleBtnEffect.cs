/*
 * From Start, pulses the object's x and y scale to 1.1 and back, half a second each way, forever.
 */
using UnityEngine;

public class ScaleBtnEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "loopType", iTween.LoopType.pingPong, "time", 0.5f, "easeType", iTween.EaseType.linear));
	}
}
