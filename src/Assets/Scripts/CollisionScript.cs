/*
 * Runs a scripted welding step in the scene at build index 3. When a 2D trigger is entered, it
 * snaps weldingMac into place, plays its animation and sparks, and hides the arrow. After five
 * seconds a coroutine shows the crack dust, stops those effects and tweens the machine away. When
 * that tween ends, fun notifies WashingCar1 and starts the star7 particles.
 */
using UnityEngine;
using System.Collections;

public class CollisionScript : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log("Trigger ");
		if(Application.loadedLevel == 3){
			GameObject.Find("weldingMac").transform.position = new Vector2(1.360318f,-0.558269f);
			
			iTween.Stop(GameObject.Find ("weldingMac"));
			GameObject.Find("weldingMac").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("sparkAnim").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			GameObject.Find("sparkAnim").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			// The entering object is destroyed four seconds later, before the five-second delay
			// ends.
			Destroy(other.gameObject, 4);
			
			// Removing Drag and the BoxCollider keeps the player from moving weldingMac again once
			// it is placed.
			Destroy(GameObject.Find("weldingMac").GetComponent<Drag>());
			Destroy(GameObject.Find("weldingMac").GetComponent<BoxCollider>());
			delay();
			Debug.Log("weldingMac*******");
		}
	}
	
	void delay()
	{
		StartCoroutine(delayFun());
	}
	
	IEnumerator delayFun()
	{
		yield return new WaitForSeconds(5f);
		
		GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	
		GameObject.Find("weldingMac").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("sparkAnim").GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
		GameObject.Find("sparkAnim").GetComponent<tk2dSpriteAnimator>().Stop();
		iTween.MoveTo(GameObject.Find ("weldingMac"),iTween.Hash ("x",10.23977f,"y",0.7459638f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","fun","oncompletetarget",this.gameObject));
				
	}
	
	void fun()
	{
		GameObject.Find ("WashingCar1").GetComponent<WashingCar1>().weldingMacFunCompleted();
		if(!GameObject.Find ("star7").particleSystem.isPlaying)
		{
			GameObject.Find ("star7").particleSystem.Play();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
