/*
 * Runs the car selection scene. On start the row of cars bounces into place, the star particles
 * are raised in draw order and an AdMob interstitial is shown. When the row arrives, fun moves the
 * four cars under Select and starts four of the star effects. selectFun records the chosen car in
 * GameManager and shows its large sprite. carSelectFun plays the fifth star and loads build index
 * 2 after two seconds, and Escape returns to the previous build index.
 */
using UnityEngine;
using System.Collections;

public class Select : MonoBehaviour
{
	void Start () 
	{
		// After the 3-second bounce, iTween calls fun on this object.
		iTween.MoveTo(GameObject.Find("carsObj"),iTween.Hash("x",-1.020825f,"y",-2.009967f,"time",3,"delay",0,"easeType",iTween.EaseType.easeInOutBounce,"oncomplete","fun","oncompletetarget",gameObject));
	
		GameObject.Find("star1").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star2").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star3").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star4").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star5").particleSystem.renderer.sortingOrder=100;

		AdsHandler.Instance.ShowAdmobInterstitial ();
	}
	
	void fun()
	{
		// Reparenting under Select keeps each car's world position, but the car stops following
		// carsObj.
		GameObject.Find("car1").GetComponent<tk2dSprite>().transform.parent= GameObject.Find("Select").transform;
		GameObject.Find("car2").GetComponent<tk2dSprite>().transform.parent= GameObject.Find("Select").transform;
		GameObject.Find("car3").GetComponent<tk2dSprite>().transform.parent= GameObject.Find("Select").transform;
		GameObject.Find("car4").GetComponent<tk2dSprite>().transform.parent= GameObject.Find("Select").transform;
		// star5 is held back here; carSelectFun plays it when a car is confirmed.
		if(!GameObject.Find("star1").particleSystem.isPlaying)
		{
			GameObject.Find("star1").particleSystem.Play();
		}
		if(!GameObject.Find("star2").particleSystem.isPlaying)
		{
			GameObject.Find("star2").particleSystem.Play();
		}
		if(!GameObject.Find("star3").particleSystem.isPlaying)
		{
			GameObject.Find("star3").particleSystem.Play();
		}
		if(!GameObject.Find("star4").particleSystem.isPlaying)
		{
			GameObject.Find("star4").particleSystem.Play();
		}
	}
	void selectFun(int cNum)
	{
		// The number is stored even when it lies outside 1 to 4, and then no sprite changes.
		// Example: cNum 3 shows "car 3 big" and moves the car to the same centre point used for
		// every choice.
		GameManager.Instance.carNum = cNum;

		if(GameManager.Instance.carNum==1)
		{ 
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 1 big"));
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",-0.1640491f,"y",-0.001347065f,"time",1,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		}
		else if(GameManager.Instance.carNum==2)
		{ 
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 2 big"));
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",-0.1640491f,"y",-0.001347065f,"time",1,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		}
		else if(GameManager.Instance.carNum==3)
		{ 
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 3 big"));
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",-0.1640491f,"y",-0.001347065f,"time",1,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		}
		else if(GameManager.Instance.carNum==4)
		{ 
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 4 big"));
			iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",-0.1640491f,"y",-0.001347065f,"time",1,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		}
	}
	public void carSelectFun () {

		if(!GameObject.Find("star5").particleSystem.isPlaying)
		{
			GameObject.Find("star5").particleSystem.Play();
		}
		StartCoroutine(funBtn());
	}

	IEnumerator funBtn()
	{
		// The 2-second wait lets star5 play. The LoadLevel call returns and the method goes on, so
		// the interstitial is initialised afterwards.
		yield return new WaitForSeconds(2);
			Application.LoadLevel(2);
			AdsHandler.Instance.InitializeAdmobInterstitial();
	}
	void Update ()
	{
		// GetKey is true on every frame the key is held. Example: from build index 1 this loads
		// index 0.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(Application.loadedLevel-1);
			AdsHandler.Instance.InitializeAdmobInterstitial();
		}
	}
}
