/*
 * Tweens the object linearly to finalx, finaly over time seconds, starting from Start and calling
 * reposition on this object when the tween finishes.
 */
using UnityEngine;

public class CloudEffect : MonoBehaviour {

	public float finalx;
	public float finaly;
	public float initialx;
	public float initialy;
	public float time;
	
	bool twist;
	float newPOsx;
	float newPOsy;
	
	// Use this for initialization
	void Start () 
	{
		moveLeft();
	}
	
	void moveLeft()
	{
		iTween.MoveTo(gameObject, iTween.Hash("x",finalx,"y",finaly,"time",time, "easeType",iTween.EaseType.linear,"onComplete","reposition","onCompleteTarget",gameObject));
	}
	
	void reposition()
	{
		
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
