/*
 * Runs the main menu. It keeps the background sound playing, shows the logo sequence on the first
 * visit and otherwise starts the menu animation at once. The animation is a chain of iTween
 * oncomplete callbacks on this object: the car follows carPath1 to carPath4, swapping its sprite
 * at each step, then the title spins and grows while three button tyres bounce in and spread out.
 * Finally the buttons are moved under MainMenu and spun. The button handlers either start a
 * delayed scene load or call into AdsHandler.
 */
using UnityEngine;
using System.Collections;
public class MainMenu : MonoBehaviour 
{
	
	void Start () 
	{
		if(!GameObject.Find("BgSound").audio.isPlaying)
		{
			GameObject.Find("BgSound").audio.Play();
		}
		// A false b_IsFirstTime means the logo has not run yet; setting it to true before
		// StartLogo makes later visits in the same GameManager lifetime go straight to the menu.
		if(!GameManager.Instance.b_IsFirstTime)
		{
			GameManager.Instance.b_IsFirstTime = true;
			GameObject.Find("LogoObject").GetComponent<Logo>().StartLogo();
		}
		else
		{
			// Places the menu root at the origin before its animation begins.
			GameObject.Find ("MainMenu").transform.position = new Vector2(0,0);
			StartMenuObjects();
		}
	}

	public void StartMenuObjects()
	{
		// A time of 0 collapses the title to zero size at once; carFun4 later grows it back to
		// full size.
		iTween.ScaleTo(GameObject.Find("title"),iTween.Hash("x",0,"y",0,"time",0,"easetype",iTween.EaseType.linear));

		iTween.MoveTo(GameObject.Find("boat"),iTween.Hash("x",-2.392818f,"y",2.071465f,"time",4,"delay",0,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat"),iTween.Hash("z",2,"delay",0,"speed",5,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));

		// The four car paths take 2 + 2 + 1.5 + 1.5 = 7 seconds in all. Each oncomplete string
		// must match a method name in this class, or the chain stops at that step.
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("path",iTweenPath.GetPath("carPath1"),"time",2,"easetype",iTween.EaseType.linear,"oncomplete","carFun1","oncompletetarget",gameObject));
		
		GameObject.Find("homeParticles").particleSystem.renderer.sortingOrder=100;
	}
	void fun()
	{
		
		// Stops every title tween, including the 1400-degree spin, which at 100 degrees per second
		// would run about 14 seconds; this call comes when the scale finishes, about 3.57 seconds
		// after carFun4.
		iTween.Stop(GameObject.Find("title"));
	}
	void carFun1() 
	{
		GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car animation 5"));
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("path",iTweenPath.GetPath("carPath2"),"time",2,"easetype",iTween.EaseType.linear,"oncomplete","carFun2","oncompletetarget",gameObject));
	} 
	void carFun2()
	{
		GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car animation 11"));
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("path",iTweenPath.GetPath("carPath3"),"time",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","carFun3","oncompletetarget",gameObject));
	}
	void carFun3()
	{
		// Sorting order 10 puts the car in front of sprites with a lower order during the last
		// path.
		GameObject.Find("car").GetComponent<tk2dSprite>().SortingOrder = 10;
		GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car animation 13"));
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("path",iTweenPath.GetPath("carPath4"),"time",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","carFun4","oncompletetarget",gameObject));
		// Playing the car3 clip takes over the car's frames after the sprite set just above.
		GameObject.Find("car").GetComponent<tk2dSpriteAnimator>().Play("car3");
	}
	void carFun4()
	{
		GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car animation 15"));
		// Snaps the car to a fixed resting spot at the end of carPath4 so the final clip plays in
		// the same place every time.
		GameObject.Find("car").GetComponent<tk2dSprite>().transform.position = new Vector3(0.25f,-1.179026f,0f);
		GameObject.Find("car").GetComponent<tk2dSpriteAnimator>().Play("car4");

		// The shake starts 1 second later and lasts 0.5 seconds, moving the camera by up to 0.1
		// units on each axis.
		iTween.ShakePosition(GameObject.Find("tk2dCamera"),iTween.Hash("amount",new Vector3(0.1f,0.1f,0.1f),"time",0.5f,"delay",1));

		iTween.RotateTo(GameObject.Find("title"),iTween.Hash("z",1400,"delay",0,"speed",100,"easeType",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("title"),iTween.Hash("x",1,"y",1,"time",2.57f,"delay",1,"easetype",iTween.EaseType.linear,"oncomplete","fun","oncompletetarget",gameObject));

		// All three tyres land together after 1.4 + 2 = 3.4 seconds; only playBtnTyre's tween
		// calls funBtn, so the spreading step runs once.
		iTween.MoveTo(GameObject.Find("playBtnTyre"),iTween.Hash("x",-2.27f,"y",-2.14f,"time",2,"delay",1.4f,"easeType",iTween.EaseType.easeInOutBounce,"oncomplete","funBtn","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("funStuffBtnTyre"),iTween.Hash("x",-2.27f,"y",-2.14f,"time",2,"delay",1.4f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(GameObject.Find("rateUsBtnTyre"),iTween.Hash("x",-2.27f,"y",-2.14f,"time",2,"delay",1.4f,"easeType",iTween.EaseType.easeInOutBounce));
	}
	void funBtn()
	{
		// playBtnTyre stays in the middle while the other two tyres move right and left;
		// funStuffBtnTyre's completion then triggers funBtn2.
		iTween.MoveTo(GameObject.Find("funStuffBtnTyre"),iTween.Hash("x",-0.9727309f,"y",-2.19f,"time",1f,"delay",0f,"easeType",iTween.EaseType.easeInOutBounce,"oncomplete","funBtn2","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("rateUsBtnTyre"),iTween.Hash("x",-3.574759f,"y",-2.19f,"time",1f,"delay",0f,"easeType",iTween.EaseType.easeInOutBounce));

	}
	void funBtn2()
	{
		iTween.ShakePosition(GameObject.Find("tk2dCamera"),iTween.Hash("amount",new Vector3(0.1f,0.1f,0.1f),"time",0.5f,"delay",0));

		// Reparenting keeps each button's world position but makes MainMenu its parent, so the
		// button no longer follows its previous parent.
		GameObject.Find("playBtn").transform.parent = GameObject.Find("MainMenu").transform;
		GameObject.Find("funStuffBtn").transform.parent = GameObject.Find("MainMenu").transform;
		GameObject.Find("rateUsBtn").transform.parent = GameObject.Find("MainMenu").transform;

		// At 20 degrees per second, the 2200-degree turn lasts about 110 seconds.
		iTween.RotateTo(GameObject.Find("playBtn"),iTween.Hash("z",2200,"speed",20,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("funStuffBtn"),iTween.Hash("z",2200,"speed",20,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("rateUsBtn"),iTween.Hash("z",2200,"speed",20,"easeType",iTween.EaseType.linear));

	}
	void playBtn()
	{
		// Presses are ignored while the exit dialog flag is set.
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			if(!GameObject.Find("homeParticles").particleSystem.isPlaying)
			{
				GameObject.Find("homeParticles").particleSystem.Play();
			}
			StartCoroutine(home());	
		}

	}
	IEnumerator home()
	{
		// The 1.5-second wait lets the particle burst show before build index 1 loads.
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(1);
	}
	public void FunBtnUp () {
		AdsHandler.Instance.LoadMoreFun ();	
	}

	public void RateBtnUp () {
		AdsHandler.Instance.RateUs ();
	}

	void Update () 
	{
		
	}
}
