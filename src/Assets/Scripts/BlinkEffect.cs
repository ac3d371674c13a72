/*
 * Makes a tk2d sprite blink forever: it hides for a random 0 to 1 seconds, shows for another
 * random 0 to 1 seconds, then restarts the coroutine.
 */
using UnityEngine;
using System.Collections;

public class BlinkEffect : MonoBehaviour {
	
	float time;
	
	void Start () 
	{
		StartCoroutine(blinkEffect());
	}
	
	void Update () 
	{
	
	}

	IEnumerator blinkEffect()
	{
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		time = Random.Range(0f,1f);
		yield return new WaitForSeconds(time);
		gameObject.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		
		time = Random.Range(0f,1f);
		
		yield return new WaitForSeconds(time);
		
		StartCoroutine(blinkEffect());
	}
}
