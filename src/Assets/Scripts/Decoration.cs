/*
 * Runs a car decoration screen. Start resets the selections stored on GameManager, collapses the
 * option menu, shows the car body for GameManager.carNum and plays cheering sounds. MainCat
 * records a category in GameManager.mainCat, fills four option buttons with tyre, bucket or
 * sticker sprites, grows the menu back and, half a second later, resizes the buttons' colliders.
 * SubCata then applies the picked option for whichever category mainCat holds, storing it on
 * GameManager and swapping sprites on the car, its tyres or its sticker; tyre picks also spin both
 * wheels briefly. nextBtn and backBtn leave the screen by loading scenes by build index.
 */
using UnityEngine;
using System.Collections;

public class Decoration : MonoBehaviour {
	public tk2dSpriteCollectionData nice;
	/// <summary>
	/// Collection the car sprite is switched to whenever a colour variant is shown. It is searched
	/// with names built from the car number and a colour number, such as "car2Color3".
	/// </summary>
	public tk2dSpriteCollectionData nice2;
	// Use this for initialization
	void Start () {
		// All three selections start at 0, so nothing counts as chosen until SubCata stores an
		// option number of its own.
		GameManager.Instance.i_ColorNum = 0;
		GameManager.Instance.i_TyreNo = 0;
		GameManager.Instance.i_SelectedLogo = 0;
		// A y scale of 0 flattens the option menu so it cannot be seen until MainCat tweens its
		// scale back to 1.
		GameObject.Find("objectsMenu").transform.localScale = new Vector3 (1, 0, 1);
		// mainCat starts at 3, so a SubCata call made before any MainCat call is handled as a
		// sticker pick.
		GameManager.Instance.subCat = 0;
		GameManager.Instance.mainCat = 3;
				// Only carNum values 1 to 4 change anything; any other value leaves the car sprite
				// and the tyres as the scene placed them.
				changingSprite (GameManager.Instance.carNum);
		// Each sound is started only when it is not already playing, so it is never restarted
		// mid-play.
		if( ! GameObject.Find("wellDoneSound").audio.isPlaying ){
			GameObject.Find("wellDoneSound").audio.Play();
		}
		if( ! GameObject.Find("yeeWithClappingSound").audio.isPlaying ){
			GameObject.Find("yeeWithClappingSound").audio.Play();
		}
		// Raising the sorting order to 100 draws the particles above any renderer with a lower
		// order, such as car sprites left at their defaults.
		GameObject.Find ("particles").particleSystem.renderer.sortingOrder = 100;
	
	}

	/// <summary>
	/// Picks the body sprite named "car N" from the car's current collection and moves both tyre
	/// objects to world positions that fit that body. For carNum 2 the tyres go to (-2.22, -2.22)
	/// and (1.80, -2.21). The positions are absolute, so they replace any earlier placement.
	/// </summary>
	void changingSprite(int carNum){
		if(carNum == 1){
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 1"));
			GameObject.Find("carTyre1").transform.position = new Vector2 (-2.215297f,-2.124099f);
			GameObject.Find("carTyre2").transform.position = new Vector2 (1.878713f,-2.114853f);
		}
		else if(carNum == 2){
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 2"));
			GameObject.Find("carTyre1").transform.position = new Vector2(-2.22287f,-2.216521f);
			GameObject.Find("carTyre2").transform.position = new Vector2(1.802991f,-2.205719f);
		}
		else if(carNum == 3){
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 3"));
			GameObject.Find("carTyre1").transform.position = new Vector2(-1.922339f,-2.066256f);
			GameObject.Find("carTyre2").transform.position = new Vector2(1.817892f,-2.04181f);
		}
		else if(carNum == 4){
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 4"));
			GameObject.Find("carTyre1").transform.position = new Vector2(-2.257636f,-2.098696f);
			GameObject.Find("carTyre2").transform.position = new Vector2(1.599277f,-2.08945f);
		}
	}
	/// <summary>
	/// Has no caller in this class. pNum 1 shows tyre options, 2 bucket options and 3 sticker
	/// options. Other values still start the particles, store the value in mainCat and schedule the
	/// collider resize, but change no buttons.
	/// </summary>
	void MainCat(int pNum){
		if(!GameObject.Find("particles").particleSystem.isPlaying){
			GameObject.Find("particles").particleSystem.Play();
		}
		// Started before the branch, so the collider resize runs 0.5 s later for every pNum.
		StartCoroutine(edit());
		// Stored before the branch because SubCata reads mainCat to decide what an option number
		// means.
		GameManager.Instance.mainCat = pNum;
		if(pNum == 1){
			if(! GameObject.Find("taskSound").audio.isPlaying){
				GameObject.Find("taskSound").audio.Play();
			}
			// Sprite IDs for all four buttons come from imageBtn1's collection, so the four
			// buttons need to share that collection. Tyre buttons show tyre2 to tyre5, one number
			// above the CarTyre1 to CarTyre4 sprites that SubCata applies.
			GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("tyre2"));
			GameObject.Find("imageBtn2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("tyre3"));
			GameObject.Find("imageBtn3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("tyre4"));
			GameObject.Find("imageBtn4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("tyre5"));
			// Only y changes here, from the 0 set in Start to 1 over 3 s. easeOutElastic makes the
			// scale overshoot and settle.
			iTween.ScaleTo(GameObject.Find ("objectsMenu"), iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.easeOutElastic));
		}
		else if(pNum == 2){
			GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bucket1"));
			GameObject.Find("imageBtn2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bucket2"));
			GameObject.Find("imageBtn3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bucket3"));
			GameObject.Find("imageBtn4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bucket4"));
			iTween.ScaleTo(GameObject.Find ("objectsMenu"), iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.easeOutElastic));
			if(! GameObject.Find("taskSound").audio.isPlaying){
				GameObject.Find("taskSound").audio.Play();
			}
			if(! GameObject.Find("vNiceSound").audio.isPlaying){
				GameObject.Find("vNiceSound").audio.Play();
			}
		}
		else if(pNum == 3){
			GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker1"));
			GameObject.Find("imageBtn2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker2"));
			GameObject.Find("imageBtn3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker3"));
			GameObject.Find("imageBtn4").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("imageBtn1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker4"));
			iTween.ScaleTo(GameObject.Find ("objectsMenu"), iTween.Hash("x",1f,"y",1f,"time",3f,"easetype",iTween.EaseType.easeOutElastic));
			if(! GameObject.Find("taskSound").audio.isPlaying){
				GameObject.Find("taskSound").audio.Play();
			}
		}
	}
	/// <summary>
	/// Waits 0.5 s, then gives all four option buttons the same BoxCollider center and size. Each
	/// Vector2 converts to a Vector3 with z = 0, so the collider depth ends up 0.
	/// </summary>
	IEnumerator edit()
	{
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("imageBtn1").GetComponent<BoxCollider>().center = new Vector2 (0.02f,0.03f);
		GameObject.Find("imageBtn1").GetComponent<BoxCollider>().size = new Vector2 (1.12f,0.97f);
		
		GameObject.Find("imageBtn2").GetComponent<BoxCollider>().center = new Vector2 (0.02f,0.03f);
		GameObject.Find("imageBtn2").GetComponent<BoxCollider>().size = new Vector2 (1.12f,0.97f);
		
		GameObject.Find("imageBtn3").GetComponent<BoxCollider>().center = new Vector2 (0.02f,0.03f);
		GameObject.Find("imageBtn3").GetComponent<BoxCollider>().size = new Vector2 (1.12f,0.97f);
		
		GameObject.Find("imageBtn4").GetComponent<BoxCollider>().center = new Vector2 (0.02f,0.03f);
		GameObject.Find("imageBtn4").GetComponent<BoxCollider>().size = new Vector2 (1.12f,0.97f);
	}

	/// <summary>
	/// Lets SubCata start the timer that stops the wheel spin.
	/// </summary>
	void delay(){
		StartCoroutine(delayFun());
	}
	/// <summary>
	/// Stops every iTween on both tyres 0.5 s after a tyre pick. Turning to z = 15000 at speed 750
	/// would take far longer than that, so this stop, not the rotation target, ends the spin.
	/// </summary>
	IEnumerator delayFun()
	{
		yield return new WaitForSeconds(0.5f);
		iTween.Stop(GameObject.Find("carTyre1"));
		iTween.Stop(GameObject.Find("carTyre2"));
	}
	/// <summary>
	/// Applies option pNum to the category held in mainCat. The number is stored before any sprite
	/// changes: always in subCat, and in i_TyreNo, i_ColorNum or i_SelectedLogo for categories 1, 2
	/// and 3. Values outside 1 to 4 are still stored but change no sprite, and a mainCat outside 1
	/// to 3 only sets subCat.
	/// </summary>
	public void SubCata(int pNum){
		GameManager.Instance.subCat = pNum;
		if(GameManager.Instance.mainCat == 1){
			GameManager.Instance.i_TyreNo = pNum;
		}
		else if(GameManager.Instance.mainCat == 2){
			GameManager.Instance.i_ColorNum = pNum;
			// The nextBtn object is moved to this fixed position only when a colour is chosen.
			GameObject.Find("nextBtn").transform.position = new Vector2(2.755748f,1.89f);
		}
		else if(GameManager.Instance.mainCat == 3){
			GameManager.Instance.i_SelectedLogo = pNum;
		}
		if(pNum == 1){
			if(GameManager.Instance.mainCat == 1){
				// Each tyre looks up "CarTyre1" in its own collection, and both tyres get the same
				// sprite.
				GameObject.Find("carTyre1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre1"));
				GameObject.Find("carTyre2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre1"));
				// The spin begins here and is cut short by delay; the angle reached when it stops
				// is where the wheel stays.
				iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				delay();
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(! GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}

			}
			else if(GameManager.Instance.mainCat == 2){
				if(GameManager.Instance.carNum == 1){
					// The collection is switched to nice2 before SetSprite because the ID comes
					// from nice2. Used against the car's previous collection, the same ID could
					// point to another sprite.
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car1Color1"));
				}
				else if(GameManager.Instance.carNum == 2){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car2Color1"));
				}
				else if(GameManager.Instance.carNum == 3){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car3Color1"));
				}
				else if(GameManager.Instance.carNum == 4){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car4Color1"));
				}
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(! GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
			}
			else if(GameManager.Instance.mainCat == 3){
				// The sticker sprite is looked up in carSticker's own collection, not in nice2.
				GameObject.Find("carSticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carSticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker1"));
				if(! GameObject.Find("yeeSound").audio.isPlaying){
					GameObject.Find("yeeSound").audio.Play();
				}
			}
		}
		else if(pNum == 2){
			if(GameManager.Instance.mainCat == 1){
				GameObject.Find("carTyre1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre2"));
				GameObject.Find("carTyre2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre2"));
				// Besides the tyres, this option also sets the car body from nice2 again, using
				// the stored colour.
				GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
				// The name is built from the stored numbers: carNum 3 with i_ColorNum 2 gives
				// "car3Color2". Before any colour pick, i_ColorNum is still 0 from Start, giving
				// "car3Color0".
				GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car"+GameManager.Instance.carNum+"Color"+GameManager.Instance.i_ColorNum));
				iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				delay();
				if(! GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
			}
			else if(GameManager.Instance.mainCat == 2){
				// For this option the sound starts before the body sprite changes. Both steps
				// happen in the same frame, so the order does not show.
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(GameManager.Instance.carNum == 1){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car1Color2"));
				}
				else if(GameManager.Instance.carNum == 2){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car2Color2"));
				}
				else if(GameManager.Instance.carNum == 3){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car3Color2"));
				}
				else if(GameManager.Instance.carNum == 4){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car4Color2"));
				}
			}
			else if(GameManager.Instance.mainCat == 3){
				GameObject.Find("carSticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carSticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker2"));
				if(! GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
			}
		}
		else if(pNum == 3){
			if(GameManager.Instance.mainCat == 1){
				GameObject.Find("carTyre1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre3"));
				GameObject.Find("carTyre2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre3"));
				iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				delay();
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
			}
			else if(GameManager.Instance.mainCat == 2){
				// Same car body swap as option 1, with suffix Color3.
				if(GameManager.Instance.carNum == 1){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car1Color3"));
				}
				else if(GameManager.Instance.carNum == 2){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car2Color3"));
				}
				else if(GameManager.Instance.carNum == 3){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car3Color3"));
				}
				else if(GameManager.Instance.carNum == 4){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car4Color3"));
				}
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
			}
			else if(GameManager.Instance.mainCat == 3){
				// Sticker options 3 and 4 change the sprite without playing a sound.
				GameObject.Find("carSticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carSticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker3"));
			}
		}
		else if(pNum == 4){
			// Tyre option 4 follows the same steps as option 1: set the sprite, spin, then stop
			// after 0.5 s.
			if(GameManager.Instance.mainCat == 1){
				GameObject.Find("carTyre1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre4"));
				GameObject.Find("carTyre2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre4"));
				iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
				delay();
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(! GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
			}
			else if(GameManager.Instance.mainCat == 2){
				if(! GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(GameManager.Instance.carNum == 1){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car1Color4"));
				}
				else if(GameManager.Instance.carNum == 2){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car2Color4"));
				}
				else if(GameManager.Instance.carNum == 3){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car3Color4"));
				}
				else if(GameManager.Instance.carNum == 4){
					GameObject.Find("car").GetComponent<tk2dSprite>().Collection = nice2;
					GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(nice2.GetSpriteIdByName("car4Color4"));
				}
			}
			else if(GameManager.Instance.mainCat == 3){
				GameObject.Find("carSticker").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carSticker").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("sticker4"));
			}
		}
	}
	
	/// <summary>
	/// Has no caller in this class. Loads the scene at build index 5 in place of this one.
	/// </summary>
	void nextBtn(){
		Application.LoadLevel (5);
	}
	/// <summary>
	/// Loads the scene at build index 3, also replacing this one.
	/// </summary>
	void backBtn(){
		Application.LoadLevel (3);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
