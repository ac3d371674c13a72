/*
 * Runs the closing scene. On start it raises the draw order of three particle systems and sets the
 * boats rocking back and forth. It then drives three cars left and the player's car right, with
 * the camera trailing the player's car, and dresses that car and an optional sticker from the
 * choices held in GameManager. Every object is fetched by name with GameObject.Find, so each named
 * object must exist in the scene. When the player's car tween ends, iTween calls fun on this
 * object, which halts the car, slides in three button images and plays two sounds, while homeBtn,
 * rateUsBtn and replayBtn leave the scene or hand off to AdsHandler.
 */
using UnityEngine;
public class FinalScene : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Sorting order 100 puts these particle effects in front of renderers with a lower order
		// in the same sorting layer.
		GameObject.Find("particles").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("particles2").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("particles3").particleSystem.renderer.sortingOrder=100;

		// pingPong makes each boat travel to (54.3, 1.87) over 100 seconds and back again without
		// end, while the RotateTo below rocks it to z = 2 and back at 10 degrees per second.
		iTween.MoveTo(GameObject.Find("boat1"),iTween.Hash("x",54.3f,"y",1.872699f,"time",100,"delay",0,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat1"),iTween.Hash("z",2,"delay",0,"speed",10,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));

		iTween.MoveTo(GameObject.Find("boat2"),iTween.Hash("x",54.3f,"y",1.872699f,"time",100,"delay",0,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat2"),iTween.Hash("z",2,"delay",0,"speed",10,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));

		iTween.MoveTo(GameObject.Find("boat3"),iTween.Hash("x",54.3f,"y",1.872699f,"time",100,"delay",0,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat3"),iTween.Hash("z",2,"delay",0,"speed",10,"loopType",iTween.LoopType.pingPong,"easeType",iTween.EaseType.linear));

		// The other three cars cross to x = -11.55 over 20 seconds, which matches their tyre spins
		// below: 15000 degrees at 750 degrees per second takes about 20 seconds.
		iTween.MoveTo(GameObject.Find("car1"),iTween.Hash("x",-11.55f,"time",20,"delay",0f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("car2"),iTween.Hash("x",-11.55f,"time",20,"delay",0f,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("car3"),iTween.Hash("x",-11.55f,"time",20,"delay",0f,"easeType",iTween.EaseType.linear));

		// The player's car reaches x = 48.36 after 9 seconds and iTween then sends fun to this
		// object; the camera starts 1.1 seconds later and takes 8, so it settles at x = 47.39 at
		// about 9.1 seconds, just behind the car.
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",48.36f,"time",9,"delay",0,"easeType",iTween.EaseType.linear,"oncomplete","fun","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",47.39f,"y",0f,"z",-10f,"time", 8f,"delay",1.1f,"easeType",iTween.EaseType.linear));

		iTween.RotateTo(GameObject.Find("car1Tyre1"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car1Tyre2"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));

		iTween.RotateTo(GameObject.Find("car2Tyre1"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car2Tyre2"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));

		iTween.RotateTo(GameObject.Find("car3Tyre1"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car3Tyre2"),iTween.Hash("z",15000,"speed",750,"easeType",iTween.EaseType.linear));

		// The player's tyres turn the opposite way (negative z) because this car drives right; fun
		// stops them at 9 seconds, well before the roughly 20 seconds this rotation would take.
		iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",-15000,"speed",750,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",-15000,"speed",750,"easeType",iTween.EaseType.linear));

		// Swaps the player's car body and tyre sprites to the saved choices and places the tyres
		// to fit the chosen body.
		changingSprite(GameManager.Instance.carNum);

		// A selected logo of 0 leaves the Logo object untouched; any other value makes it fully
		// opaque white and shows the sprite "sticker" plus the number, so 3 gives "sticker3".
		if(GameManager.Instance.i_SelectedLogo != 0)
		{
			GameObject.Find ("Logo").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			GameObject.Find ("Logo").GetComponent<tk2dSprite>().SetSprite (GameObject.Find ("Logo").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName ("sticker" + GameManager.Instance.i_SelectedLogo));
		}
		AdsHandler.Instance.ShowChartboost ();
	}

	/// <summary>
	/// The body sprite name is built from GameManager.Instance.carNum, while the tyre placement
	/// below uses the carNum parameter; Start passes that same value, so the two agree. Example:
	/// car 2, colour 5 and tyre 1 give the sprites "car2Color5" and "CarTyre1".
	/// </summary>
	void changingSprite(int carNum)
	{
		GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car"+GameManager.Instance.carNum+"Color"+GameManager.Instance.i_ColorNum));
		GameObject.Find("carTyre1").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre1").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre"+GameManager.Instance.i_TyreNo));
		GameObject.Find("carTyre2").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("carTyre2").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("CarTyre"+GameManager.Instance.i_TyreNo));
		Debug.Log("CAR NUMBER IS: car"+GameManager.Instance.carNum+"Color"+GameManager.Instance.i_ColorNum);
		Debug.Log("TYRE NUMBER IS: CarTyre"+GameManager.Instance.i_TyreNo);
		// Each body has its own wheel positions relative to the car; a carNum outside 1 to 4
		// leaves the tyres where the scene placed them.
		if (carNum == 1) {
						GameObject.Find ("carTyre1").transform.localPosition = new Vector2 (1.964336f, -0.6156261f);
						GameObject.Find ("carTyre2").transform.localPosition = new Vector2 (-2.139137f, -0.5931084f);
				} else if (carNum == 2) {
						GameObject.Find ("carTyre1").transform.localPosition = new Vector2 (1.955847f, -0.7175004f);
						GameObject.Find ("carTyre2").transform.localPosition = new Vector2 (-2.054242f, -0.7119617f);
				} else if (carNum == 3) {
						GameObject.Find ("carTyre1").transform.localPosition = new Vector2 (1.641735f, -0.5646889f);
						GameObject.Find ("carTyre2").transform.localPosition = new Vector2 (-2.07971f, -0.5676396f);
				} else if (carNum == 4) {
						GameObject.Find ("carTyre1").transform.localPosition = new Vector2 (1.981316f, -0.5816681f);
						GameObject.Find ("carTyre2").transform.localPosition = new Vector2 (-1.842003f, -0.5761292f);
				}
	}
	/// <summary>
	/// iTween.Stop ends every tween on the car and on its two tyres, so the wheels stop spinning at
	/// the moment the car stops.
	/// </summary>
	void fun()
	{
		iTween.Stop(GameObject.Find("car"));
		iTween.Stop(GameObject.Find("carTyre1"));
		iTween.Stop(GameObject.Find("carTyre2"));

		// islocal makes these targets local positions, and easeInOutElastic overshoots and settles
		// over 4 seconds.
		iTween.MoveTo(GameObject.Find("btnBackImage1"),iTween.Hash("x",45.13f,"y",3.25f,"time",4,"delay",0,"islocal",true,"easeType",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("btnBackImage2"),iTween.Hash("x",47.33f,"y",3.25f,"time",4,"delay",0,"islocal",true,"easeType",iTween.EaseType.easeInOutElastic));
		iTween.MoveTo(GameObject.Find("btnBackImage3"),iTween.Hash("x",49.37582f,"y",3.25f,"time",4,"delay",0,"islocal",true,"easeType",iTween.EaseType.easeInOutElastic));

		// Each sound starts only if it is not already playing, so a repeat call does not restart
		// it.
		if(!GameObject.Find("yeeWithClappingSound").audio.isPlaying)
		{
			GameObject.Find("yeeWithClappingSound").audio.Play();
		}
		if(!GameObject.Find("wellDoneSound").audio.isPlaying)
		{
			GameObject.Find("wellDoneSound").audio.Play();
		}
	}

	void homeBtn()
	{
		// Loads the scene at build index 0; replayBtn loads index 1 instead.
		Application.LoadLevel(0);
	}
	void rateUsBtn()
	{
		AdsHandler.Instance.RateUs ();
	}
	void replayBtn()
	{
		Application.LoadLevel(1);
	}
	// Update is called once per frame
	void Update () 
	{
		
	}
}
