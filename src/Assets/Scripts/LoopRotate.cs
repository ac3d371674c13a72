using UnityEngine;

public class LoopRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.transform.Rotate(new Vector3(0, 0, 0));
		iTween.RotateTo(gameObject, iTween.Hash("z", (float)-1080, "loopType", iTween.LoopType.loop, "speed",(float)45, "easeType", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
