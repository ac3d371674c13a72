/*
 * Rotates the object to angle with an overshooting ease at Start. After time seconds it sends
 * postActionName as a message to targetObject, skipped when the target is missing or the name is
 * empty.
 */
using UnityEngine;
using System.Collections;

public class DhakanEffect : MonoBehaviour 
{
	public float angle;
	public float speed;
	public float time;
	
	public GameObject targetObject;
	public string postActionName;
	
	// Use this for initialization
	void Start () 
	{
		iTween.RotateTo(gameObject, iTween.Hash("z",angle, "speed",speed, "time",time, "easeType",iTween.EaseType.easeOutBack));
		
		StartCoroutine(postActionCall());
	}
	
	void Update () {
	
	}
	
	IEnumerator postActionCall()
	{
		yield return new WaitForSeconds(time);
		
		if(targetObject && !postActionName.Equals(string.Empty))
		{
			targetObject.SendMessage(postActionName);
		}
	}
}
