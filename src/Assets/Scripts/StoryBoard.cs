/*
 * Plays an intro cutscene from Start. Three boats move back and forth while rocking, three cars
 * drive left with spinning tyres, and the player's car drives right while the camera pans after
 * it. The car body, tyre positions and dirt overlays are swapped to match
 * GameManager.Instance.carNum. When the car's tween ends, fun stops the car and its tyres, slides
 * the shutter in and brings nextBtn on screen. nextBtn loads the scene at build index 3.
 */
using UnityEngine;

 

public class StoryBoard : MonoBehaviour 
{
	void Start () 
	{
		// Each boat ping-pongs between its start and (54.30, 1.87) over 100 seconds per leg, while
		// the RotateTo below rocks it to a z of 2 degrees and back.
		iTween.MoveTo (GameObject.Find ("boat1"), iTween.Hash ("x",54.30f, "y",1.872699f, "time",100f, "delay",0f, "loopType",iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat1"), iTween.Hash("z",2f,"delay",0f,"speed",10f,"loopType",iTween.LoopType.pingPong, "easeType",iTween.EaseType.linear));
		
		
		iTween.MoveTo (GameObject.Find ("boat2"), iTween.Hash ("x",54.30f, "y",1.872699f, "time",100f, "delay",0f, "loopType",iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat2"), iTween.Hash("z",2f,"delay",0f,"speed",10f,"loopType",iTween.LoopType.pingPong, "easeType",iTween.EaseType.linear));
		
		
		iTween.MoveTo (GameObject.Find ("boat3"), iTween.Hash ("x",54.30f, "y",1.872699f, "time",100f, "delay",0f, "loopType",iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("boat3"), iTween.Hash("z",2f,"delay",0f,"speed",10f,"loopType",iTween.LoopType.pingPong, "easeType",iTween.EaseType.linear));
		
		
		// The three background cars run once to x -11.55 over 20 seconds with no loop, and their y
		// is left as it is.
		iTween.MoveTo (GameObject.Find ("car1"), iTween.Hash ("x",-11.55f,"time",20f,"delay",0f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("car2"), iTween.Hash ("x",-11.55f,"time",20f,"delay",0f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("car3"), iTween.Hash ("x",-11.55f,"time",20f,"delay",0f, "easeType", iTween.EaseType.linear));
		
		
		// Because of islocal, 50.72 is a local x. The 9-second drive ends by calling fun on this
		// object, which starts the closing sequence.
		iTween.MoveTo (GameObject.Find ("car"), iTween.Hash ("x",50.72f,"time",9f,"delay",0f,"islocal", true,"easeType", iTween.EaseType.linear, "oncomplete","fun","oncompletetarget",this.gameObject));
		// The camera starts 1.1 seconds after the car and arrives at 9.1 seconds, at almost the
		// moment the car's 9-second tween finishes.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x",47.39f,"y",0f,"z",-10f,"time",8f,"delay",1.1f, "easeType", iTween.EaseType.linear));
		
		// At 750 degrees per second, a 15000-degree target takes about 20 seconds, matching the
		// background cars' 20-second drive.
		iTween.RotateTo(GameObject.Find("car1Tyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car1Tyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car2Tyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car2Tyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car3Tyre1"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("car3Tyre2"),iTween.Hash("z",15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		
		// The negative target spins these tyres the opposite way. Their 20-second spin outlasts
		// the 9-second drive, so fun stops them.
		iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",-15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",-15000f,"speed",750f,"easeType",iTween.EaseType.linear));
		
		// GameManager.Instance must already exist when this scene starts, since carNum is read
		// from it directly.
		changingSprite(GameManager.Instance.carNum);
	}
	
	
	/// <summary>
	/// Each branch picks sprites named after the car number, such as "car N", "mud on car N", "dust
	/// on car N" and "mud on wheels car N". It then places the tyres and dirt overlays at offsets
	/// that fit that body. A carNum outside 1 to 4 leaves the scene's default sprites and
	/// positions.
	/// </summary>
	void changingSprite(int carNum)
	{
		if(carNum == 1){
		GameObject.Find ("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 1"));
		// Assigning a Vector2 to localPosition also sets z to 0, relative to each object's parent.
		GameObject.Find ("carTyre1").transform.localPosition = new Vector2(-1.519218f,0.1129062f);
		GameObject.Find ("carTyre2").transform.localPosition = new Vector2(-5.600628f,0.1261892f);
		GameObject.Find ("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 1"));
		GameObject.Find ("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 1"));
		GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 1"));
		GameObject.Find ("mud").transform.localPosition = new Vector2(-3.461496f,0.8404137f);
		GameObject.Find ("dust").transform.localPosition = new Vector2(-3.54f,0.6878458f);
		GameObject.Find ("tyre1Mud").transform.localPosition = new Vector2(-3.51f,0.1778804f);
		}
		
		else if(carNum == 2){
		GameObject.Find ("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 2"));
		GameObject.Find ("carTyre1").transform.localPosition = new Vector2(-1.217781f,-0.09164143f);
		GameObject.Find ("carTyre2").transform.localPosition = new Vector2(-5.234596f,-0.06759286f);
		GameObject.Find ("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 2"));
		GameObject.Find ("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 2"));
		GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 2"));
		GameObject.Find ("mud").transform.localPosition = new Vector2(-3.171026f,0.7781699f);
		GameObject.Find ("dust").transform.localPosition = new Vector2(-3.139434f,0.6436899f);
		GameObject.Find ("tyre1Mud").transform.localPosition = new Vector2(-3.295362f,-0.01328778f);
		}
		else if(carNum == 3){
		GameObject.Find ("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 3"));
		GameObject.Find ("carTyre1").transform.localPosition = new Vector2(-1.728157f,0.2174864f);
		GameObject.Find ("carTyre2").transform.localPosition = new Vector2(-5.473701f,0.2220712f);
		GameObject.Find ("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 3"));
		GameObject.Find ("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 3"));
		GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 3"));
		GameObject.Find ("mud").transform.localPosition = new Vector2(-3.366214f,0.9023805f);
		GameObject.Find ("dust").transform.localPosition = new Vector2(-3.430257f,0.851222f);
		GameObject.Find ("tyre1Mud").transform.localPosition = new Vector2(-3.549193f,0.1735482f);
		}
		
		else if(carNum == 4){
		GameObject.Find ("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 4"));
		GameObject.Find ("carTyre1").transform.localPosition = new Vector2(-1.649029f,0.186326f);
		GameObject.Find ("carTyre2").transform.localPosition = new Vector2(-5.467899f,0.1750202f);
		GameObject.Find ("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 4"));
		GameObject.Find ("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 4"));
		GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find ("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 4"));
		GameObject.Find ("mud").transform.localPosition = new Vector2(-3.608573f,0.8668919f);
		GameObject.Find ("dust").transform.localPosition = new Vector2(-3.62406f,0.7464486f);
		GameObject.Find ("tyre1Mud").transform.localPosition = new Vector2(-3.502345f,0.1574733f);
		}
		
	}
	
	/// <summary>
	/// This runs on the car tween's completion. The background cars and boats keep moving after it.
	/// </summary>
	void fun()
	{
		iTween.Stop(GameObject.Find ("car"));
		iTween.Stop(GameObject.Find ("carTyre1"));
		iTween.Stop(GameObject.Find ("carTyre2"));
		
		// The shutter and nextBtn both take 4 seconds. The button uses islocal and an elastic
		// ease, so it overshoots around its target before settling.
		iTween.MoveTo(GameObject.Find ("shutter"), iTween.Hash("x",51.93f,"time",4f,"delay",0f, "easeType", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("nextBtn"),iTween.Hash ("x", 52.46f, "y",3.1f,"time",4f,"delay",0f,
                                                              "islocal",true, "easeType", iTween.EaseType.easeInOutElastic));

}
	
	void nextBtn()
	{
		// Build index 3 is the same scene index that CollisionScript checks before running its
		// welding step.
		Application.LoadLevel(3);
	}
	
	void Update () {
	}
}
