/*
 * Runs a two-phase car-washing scene as a chain of animations: each iTween move names a method of
 * this class as its oncomplete callback, so control passes from one finished tween to the next.
 * Each tool step has the same shape. A button handler slides the tool in, a DragAdd callback
 * attaches Drag, and a public method for that tool advances the task; once done, it sends the tool
 * away and unlocks the next button. Progress flags and the next counter live on
 * GameManager.Instance, which Start resets. Objects are fetched by name with GameObject.Find on
 * every use, so a renamed or inactive object makes that step throw.
 */
using UnityEngine;
using System.Collections;

public class WashingCar1 : MonoBehaviour
{
    /// <summary>
    /// Hides the effect sprites by zeroing their alpha and disables every tool button so only the
    /// scripted chain can unlock them. It then lays out the car for GameManager.Instance.carNum,
    /// resets the shared progress state and starts the lid move whose completion calls fun.
    /// </summary>
    void Start()
    {
		// Each light swings between its current angle and the given z angle; pingPong loops with
		// no end, so nothing later has to restart the lights.
		iTween.RotateTo(GameObject.Find("light1"), iTween.Hash("z",14f,"speed",7f,"loopType",iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("light2"), iTween.Hash("z",8f,"speed", 7f, "loopType",iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("light3"), iTween.Hash("z",-12f,"speed", 7f, "loopType",iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("light4"), iTween.Hash("z",-5f,"speed", 7f, "loopType",iTween.LoopType.pingPong,"easeType", iTween.EaseType.linear));
		
		// Alpha 0 keeps these sprites in the scene but invisible; later steps fade or raise alpha
		// instead of activating objects.
		GameObject.Find("surfBubble").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		// First link of the entrance chain: lid, then fun moves carStand, fun1 drives the car,
		// fun2 lifts the stand, fun3 turns the icons, and fun4 enables the first tool button.
		iTween.MoveTo(GameObject.Find("carStandBaseLid"),iTween.Hash("x",-0.2200607f,"y",-3.8f,"time",1,"delay",0,"easeType", iTween.EaseType.linear,"oncomplete","fun","oncompletetarget",gameObject));
		// All ten tool buttons start disabled; each is enabled only by the callback that finishes
		// the step before it, which is what enforces the task order.
		GameObject.Find("brush1Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("brush2Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("soapBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("showerBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("towelBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("weldingMacBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("brush3Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("blowerBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("airMacBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("petrolFillBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("sparkAnim").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		// Must run before any tool step, since the dirt sprites and positions it sets are what
		// brush1 and brush2 later fade.
		changingSprite(GameManager.Instance.carNum);
		// These flags are shared through GameManager, so they are cleared here so that this scene
		// starts with every task undone; next = 0 makes the first nextBtn press start the second
		// phase instead of leaving the scene.
		GameManager.Instance.brush1=false;
		GameManager.Instance.brush2=false;
		GameManager.Instance.shower=false;
		GameManager.Instance.towel=false;
		GameManager.Instance.soap=false;
		GameManager.Instance.brush3=false;
		GameManager.Instance.blower=false;
		GameManager.Instance.airMac=false;
		GameManager.Instance.petrolFill=false;
		GameManager.Instance.soapDragFrames=0;
		GameManager.Instance.next=0;
		// Sorting orders slot the particle systems into the sprite draw order: bubble at 19,
		// blower at 21, water, dust and mud at 29, and the star bursts at 100 so they draw over
		// anything with a lower order.
		GameObject.Find("bubble").particleSystem.renderer.sortingOrder=19;
		GameObject.Find("waterParticles").particleSystem.renderer.sortingOrder=29;
		GameObject.Find("dustParticle").particleSystem.renderer.sortingOrder=29;
		GameObject.Find("mudParticle").particleSystem.renderer.sortingOrder=29;
		GameObject.Find("blowerParticle").particleSystem.renderer.sortingOrder=21;
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("star1").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star2").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star3").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star4").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star5").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star5").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star6").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star7").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star8").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star9").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star10").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star11").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star12").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star13").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star14").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star15").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star16").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star17").particleSystem.renderer.sortingOrder=100;
		GameObject.Find("star18").particleSystem.renderer.sortingOrder=100;
		// Water drops start invisible; delayFun raises them to alpha 1 after the shower, and towel
		// fades them back down.
		for(int i=0;i<GameObject.Find("dropObj").transform.childCount;i++)
			GameObject.Find("dropObj").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,0f);
		AdsHandler.Instance.ShowLeadboltAlert();
	}
	
	/// <summary>
	/// Swaps the car, water, mud, dust and wheel-mud sprites to the set for the chosen car and
	/// moves the tyres, overlays and petrol lid to fit that body. Any carNum other than 1 to 4
	/// changes nothing and leaves the scene's default sprites and positions. Sprite ids are looked
	/// up by name in each sprite's own collection, so each collection must hold these exact names.
	/// </summary>
	private void changingSprite(int carNum)
	{
		if(carNum==1){
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 1"));
			GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("water animation 4 on car 1"));
			GameObject.Find("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 1"));
			GameObject.Find("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 1"));
			GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 1"));
			// localPosition values are relative to each object's current parent; every branch
			// carries its own set of offsets.
			GameObject.Find("carTyre1").transform.localPosition=new Vector2(5.60775f, 0.1392922f);
			GameObject.Find("carTyre2").transform.localPosition=new Vector2(1.495297f, 0.1285951f);
			GameObject.Find("mud").transform.localPosition=new Vector2(3.45086f, 0.8404137f);
			GameObject.Find("dust").transform.localPosition=new Vector2(3.521782f, 0.6878458f);
			GameObject.Find("waterOnCar").transform.localPosition=new Vector2(3.447099f, 0.7293702f);
			GameObject.Find("tyre1Mud").transform.localPosition=new Vector2(3.622119f, 0.1778804f);
			GameObject.Find("petrolLid").transform.localPosition=new Vector2(5.41f, 1.13f);
		}
		else if(carNum==2){
			
			GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("water animation 4 on car 2"));
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 2"));
			GameObject.Find("carTyre1").transform.localPosition=new Vector2(5.240469f, -0.07362282f);
			GameObject.Find("carTyre2").transform.localPosition=new Vector2(1.196337f, -0.08883083f);
			GameObject.Find("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 2"));
			GameObject.Find("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 2"));
			GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 2"));
			GameObject.Find("mud").transform.localPosition=new Vector2(3.190359f, 0.7774633f);
			GameObject.Find("dust").transform.localPosition=new Vector2(3.175009f, 0.66f);
			GameObject.Find("waterOnCar").transform.localPosition=new Vector2(3.166903f, 0.6397072f);
			GameObject.Find("tyre1Mud").transform.localPosition=new Vector2(3.202969f, -0.06887209f);
			GameObject.Find("petrolLid").transform.localPosition=new Vector2(5.412609f, 0.9230675f);
		}
		
		else if(carNum==3){
			
			GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("water animation 4 on car 3"));
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 3"));
			GameObject.Find("carTyre1").transform.localPosition=new Vector2(5.447567f, 0.2561995f);
			GameObject.Find("carTyre2").transform.localPosition=new Vector2(1.732551f, 0.2312037f);
			GameObject.Find("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 3"));
			GameObject.Find("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 3"));
			GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 3"));
			GameObject.Find("mud").transform.localPosition=new Vector2(3.368428f, 0.9052426f);
			GameObject.Find("dust").transform.localPosition=new Vector2(3.369294f, 0.7944793f);
			GameObject.Find("waterOnCar").transform.localPosition=new Vector2(3.348434f, 0.790882f);
			GameObject.Find("tyre1Mud").transform.localPosition=new Vector2(3.626026f, 0.2482082f);
			GameObject.Find("petrolLid").transform.localPosition=new Vector2(5.41f, 1.4f);
		}
		else if(carNum==4){
			
			GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("water animation 4 on car 4"));
			GameObject.Find("car").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("car").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("car 4"));
			GameObject.Find("carTyre1").transform.localPosition=new Vector2(5.456877f, 0.1910297f);
			GameObject.Find("carTyre2").transform.localPosition=new Vector2(1.602211f, 0.1939636f);
			GameObject.Find("mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on car 4"));
			GameObject.Find("dust").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("dust").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("dust on car 4"));
			GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("mud on wheels car 4"));
			GameObject.Find("petrolLid").transform.localPosition=new Vector2(5.910403f, 1.081401f);
			GameObject.Find("mud").transform.localPosition=new Vector2(3.607587f, 0.8669444f);
			GameObject.Find("dust").transform.localPosition=new Vector2(3.614594f, 0.7605911f);
			GameObject.Find("waterOnCar").transform.localPosition=new Vector2(3.601357f, 0.7698051f);
			GameObject.Find("tyre1Mud").transform.localPosition=new Vector2(3.552499f, 0.227338f);
		}
	}
	
	/// <summary>
	/// Second link, run when the lid tween ends; moves the stand and hands on to fun1.
	/// </summary>
	private void fun()
	{

		iTween.MoveTo(GameObject.Find("carStand"),iTween.Hash("x",-0.28f,"y",-3.82f,"time",1,"delay",0,"easeType", iTween.EaseType.linear,"oncomplete","fun1","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Drives the car into place over 2 s. The tyres rotate toward z 15000 at speed 750, a target
	/// far enough off that they keep spinning until fun2 stops them.
	/// </summary>
	private void fun1()
	{
		iTween.MoveTo(GameObject.Find("car"),iTween.Hash("x",-3.52f,"y",-1.9f,"time",2,"delay",0,"easeType", iTween.EaseType.linear,"oncomplete","fun2","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("carTyre1"),iTween.Hash("z",15000,"speed",750,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("carTyre2"),iTween.Hash("z",15000,"speed",750,"easeType", iTween.EaseType.linear));
		
	}
	
	private void fun2()
	{
		// The tyre tweens are stopped by hand because their rotation would otherwise outlast the
		// drive.
		iTween.Stop(GameObject.Find("carTyre1"));
		iTween.Stop(GameObject.Find("carTyre2"));
		// Parenting the car under carStand makes the next stand move carry the car with it;
		// without this the stand would rise alone.
		GameObject.Find("car").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("carStand").transform;
		iTween.MoveTo(GameObject.Find("carStand"),iTween.Hash("x",-0.28f,"y",-2.7f,"time",2,"delay",0.5f,"easeType", iTween.EaseType.linear,"oncomplete","fun3","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Turns the five icons to z 0 one after another, with delays of 0, 0.8, 1.3, 1.7 and 2 s. Only
	/// icon5's tween, the latest to start, carries the callback to fun4.
	/// </summary>
	private void fun3()
	{
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("z",0,"speed",100,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("z",0,"speed",100,"delay",0.8f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("z",0,"speed",100,"delay",1.3f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("z",0,"speed",100,"delay",1.7f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("z",0,"speed",100,"delay",2f,"easeType",iTween.EaseType.easeInOutBounce,"oncomplete","fun4","oncompletetarget",gameObject));
	}
	
	private void fun4()
	{
		// Spins icon1 about x and sets a second rotation back to x 0 after one second; funBtn,
		// funBtn3 and the later unlock steps use the same pair on their own icon.
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		// This is the only place that makes the first tool usable.
		GameObject.Find("brush1Btn").GetComponent<tk2dButton>().enabled=true;
	}
	
	/// <summary>
	/// This handler and the other ...Btn handlers share one shape. Each stops the button's tweens
	/// and disables it so a second press cannot start the slide again. It then moves the tool to a
	/// local drop point whose oncomplete adds dragging. Nothing in this class calls these handlers
	/// directly.
	/// </summary>
	private void brush1Btn()
	{
		iTween.Stop(GameObject.Find("brush1Btn"));
		GameObject.Find("brush1Btn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("brush1"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","brush1DragAdd","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Makes the brush draggable and moves mud and tyre1Mud under mudObj, which is the set brush1
	/// walks over; brush1 moves them back under WashingCar1 when it finishes.
	/// </summary>
	private void brush1DragAdd(){
		GameObject.Find("brush1").AddComponent<Drag>();
		GameObject.Find("brush1").AddComponent<ScaleBtnEffect>();
		GameObject.Find("mud").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("mudObj").transform;
		GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("mudObj").transform;
	}
	
	/// <summary>
	/// Public, and nothing in this class calls it; each call scrubs a little. For every child of
	/// mudObj it removes 0.005 alpha from both mud and tyre1Mud, then finishes if the child just
	/// checked is at or below 0.3. If mudObj holds just those two at alpha 1, one call removes 0.01
	/// from each, so about the 70th call reaches 0.3. Colour is rebuilt as white with the new
	/// alpha, so any tint is lost.
	/// </summary>
	public void brush1()
	{
				
		// Halts any tween still running on the brush before the new RotateTo turns it to z 270.
		iTween.Stop(GameObject.Find("brush1"));
		iTween.RotateTo(GameObject.Find("brush1"),iTween.Hash("z",270f));
			
		for(int i=0;i<GameObject.Find("mudObj").transform.childCount;i++){
			// Checked on each pass so repeated calls keep one mud burst running instead of
			// restarting it.
			if(!GameObject.Find("mudParticle").particleSystem.isPlaying){
				GameObject.Find("mudParticle").particleSystem.Play();
			}
			GameObject.Find("mud").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("mud").GetComponent<tk2dSprite>().color.a-0.005f);
			GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().color.a-0.005f);
			// Finishing step. The brush exits toward funBtn, and the dirt returns under
			// WashingCar1 so mudObj is free for brush2's dust. Effects play, the flag is set, and
			// Drag and BoxCollider are removed from the brush. The break ends the loop so no
			// further fading happens on this pass.
			if(GameObject.Find("mudObj").transform.GetChild(i).GetComponent<tk2dSprite>().color.a<=0.3f){
				iTween.MoveTo(GameObject.Find("brush1"),iTween.Hash("x",10f,"y",0f,"time",1,"delay",0.3f,"easeType", iTween.EaseType.linear,"oncomplete","funBtn","oncompletetarget",gameObject));
				GameObject.Find("mud").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("WashingCar1").transform;
				GameObject.Find("tyre1Mud").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("WashingCar1").transform;
				// This isPlaying guard and the ones like it below keep a sound or particle burst
				// that is already running from being restarted.
				if(!GameObject.Find("yeeSound").audio.isPlaying){
					GameObject.Find("yeeSound").audio.Play();
				}
				if(!GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(GameObject.Find("mudParticle").particleSystem.isPlaying){
					GameObject.Find("mudParticle").particleSystem.Stop();
				}
				if(!GameObject.Find("star1").particleSystem.isPlaying){
					GameObject.Find("star1").particleSystem.Play();
				}
				GameManager.Instance.brush1=true;
				Destroy(GameObject.Find("brush1").GetComponent<Drag>());
				Destroy(GameObject.Find("brush1").GetComponent<BoxCollider>());
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Exit callback of brush1; marks icon2, unlocks brush2Btn and adds ScaleBtnEffect to it.
	/// </summary>
	private void funBtn()
	{
		iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("brush2Btn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("brush2Btn").AddComponent<ScaleBtnEffect>();
	}
	
	private void brush2Btn()
	{
		iTween.Stop(GameObject.Find("brush2Btn"));
		GameObject.Find("brush2Btn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("brush2"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","brush2DragAdd","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Puts dust under mudObj, which brush1 has emptied of mud and tyre1Mud, so brush2's loop walks
	/// the dust.
	/// </summary>
	private void brush2DragAdd(){
		
		GameObject.Find("brush2").AddComponent<Drag>();
		GameObject.Find("brush2").AddComponent<ScaleBtnEffect>();
		GameObject.Find("dust").GetComponent<tk2dSprite>().transform.parent = GameObject.Find("mudObj").transform;
	}
	
	/// <summary>
	/// Same scheme as brush1, but it fades only dust, by 0.005 per mudObj child per call, and hands
	/// off to funBtn3 once a checked child reaches 0.3. With dust alone in mudObj at alpha 1, that
	/// takes about 140 calls (1 − 140 × 0.005 = 0.3). Unlike brush1, this step leaves dust under
	/// mudObj afterwards.
	/// </summary>
	public void brush2()
	{
				
		iTween.Stop(GameObject.Find("brush2"));
		iTween.RotateTo(GameObject.Find("brush2"),iTween.Hash("z",270f));
		
		
		for(int i=0;i<GameObject.Find("mudObj").transform.childCount;i++){
			if(!GameObject.Find("dustParticle").particleSystem.isPlaying){
				GameObject.Find("dustParticle").particleSystem.Play();
			}
			GameObject.Find("dust").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("dust").GetComponent<tk2dSprite>().color.a-0.005f);
			if(GameObject.Find("mudObj").transform.GetChild(i).GetComponent<tk2dSprite>().color.a<=0.3f){
				iTween.MoveTo(GameObject.Find("brush2"),iTween.Hash("x",10f,"y",0f,"time",1,"delay",0.3f,"easeType", iTween.EaseType.linear,"oncomplete","funBtn3","oncompletetarget",gameObject));
				if(GameObject.Find("dustParticle").particleSystem.isPlaying){
					GameObject.Find("dustParticle").particleSystem.Stop();
				}
				if(!GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(!GameObject.Find("yeeSound").audio.isPlaying){
					GameObject.Find("yeeSound").audio.Play();
				}
				if(!GameObject.Find("star2").particleSystem.isPlaying){
					GameObject.Find("star2").particleSystem.Play();
				}
				GameManager.Instance.brush2=true;
				Destroy(GameObject.Find("brush2").GetComponent<Drag>());
				Destroy(GameObject.Find("brush2").GetComponent<BoxCollider>());
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Marks icon3 and unlocks soapBtn.
	/// </summary>
	private void funBtn3()
	{
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("soapBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("soapBtn").AddComponent<ScaleBtnEffect>();
	}
	
	private void soapBtn()
	{
		iTween.Stop(GameObject.Find("soapBtn"));
		GameObject.Find("soapBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("soap"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","soapDragAdd","oncompletetarget",gameObject));
	}
		
	/// <summary>
	/// Only makes the soap draggable; the soap task has no fade to track.
	/// </summary>
	private void soapDragAdd(){
		GameObject.Find("soap").AddComponent<Drag>();
		GameObject.Find("soap").AddComponent<ScaleBtnEffect>();
	}
	
	/// <summary>
	/// Completes on its first call: it sends the soap away toward funBtn4 and plays the star and
	/// sounds.
	/// </summary>
	public void soap(){
		
		iTween.MoveTo(GameObject.Find("soap"),iTween.Hash("x",10f,"y",0f,"time",1,"delay",0.3f,"easeType", iTween.EaseType.linear,"oncomplete","funBtn4","oncompletetarget",gameObject));
		if(!GameObject.Find("star3").particleSystem.isPlaying){
			GameObject.Find("star3").particleSystem.Play();
		}
		if(!GameObject.Find("taskSound").audio.isPlaying){
			GameObject.Find("taskSound").audio.Play();
		}
		if(!GameObject.Find("vNiceSound").audio.isPlaying){
			GameObject.Find("vNiceSound").audio.Play();
		}
	}
	
	/// <summary>
	/// Marks icon4 and unlocks showerBtn.
	/// </summary>
	private void funBtn4()
	{
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("showerBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("showerBtn").AddComponent<ScaleBtnEffect>();
	}
	
	/// <summary>
	/// The shower is brought in with a tk2dButton of its own instead of a drag, and
	/// showerEnabledBtn turns that button on when the slide ends.
	/// </summary>
	private void showerBtn()
	{
		iTween.Stop(GameObject.Find("showerBtn"));
		GameObject.Find("showerBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",3.73f,"y",2.54f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","showerEnabledBtn","oncompletetarget",gameObject));
	}
	
	private void showerEnabledBtn()
	{
		GameObject.Find("shower").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("shower").AddComponent<ScaleBtnEffect>();
	}
	
	/// <summary>
	/// Disables the shower's own button, plays the water particles and only then makes the shower
	/// draggable; nothing in this class calls it.
	/// </summary>
	private void showerPlayWater()
	{
		GameObject.Find("shower").GetComponent<tk2dButton>().enabled=false;
		if(!GameObject.Find("waterParticles").particleSystem.isPlaying){
			GameObject.Find("waterParticles").particleSystem.Play();
		}
		GameObject.Find("shower").AddComponent<Drag>();
	}
	
	/// <summary>
	/// Stops the shower's tweens and runs delayFun, which finishes the washing step.
	/// </summary>
	public void shower()
	{
		iTween.Stop(GameObject.Find("shower"));
				
		delay();
		
	}
	
	private void delay()
	{
		StartCoroutine(delayFun());
	}

	/// <summary>
	/// Swaps the wet look for drops: it hides waterOnCar and surfBubble, shows every drop at alpha
	/// 1 for towel to fade, and destroys surfObj. After 0.5 s it plays the reward and sends the
	/// shower away toward funBtn5.
	/// </summary>
	IEnumerator delayFun()
	{
		GameObject.Find("waterOnCar").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		GameObject.Find("surfBubble").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);
		
		for(int i=0;i<GameObject.Find("dropObj").transform.childCount;i++)
			GameObject.Find("dropObj").transform.GetChild(i).GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,1f);
		Destroy(GameObject.Find("surfObj"));
		yield return new WaitForSeconds(0.5f);
		if(!GameObject.Find("star4").particleSystem.isPlaying){
			GameObject.Find("star4").particleSystem.Play();
		}
		if(!GameObject.Find("taskSound").audio.isPlaying){
			GameObject.Find("taskSound").audio.Play();
		}
		iTween.MoveTo(GameObject.Find("shower"),iTween.Hash("x",10f,"y",2.54f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","funBtn5","oncompletetarget",gameObject));
	}
	
	private void funBtn5()
	{
		delayTowelBtn();
		
	}
	
	private void delayTowelBtn()
	{
		StartCoroutine(delayTowelBtnFun());
	}
	
	IEnumerator delayTowelBtnFun()
	{
		// Yielding, even for zero seconds, hands control back to Unity before towelBtn is enabled,
		// so the enabling does not happen inside the iTween callback.
		yield return new WaitForSeconds(0);
		GameObject.Find("towelBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("towelBtn").AddComponent<ScaleBtnEffect>();
	}
	private void towelBtn()
	{
		iTween.Stop(GameObject.Find("towelBtn"));
		GameObject.Find("towelBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","towelDragAdd","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Makes the towel draggable while keeping towelBtn off.
	/// </summary>
	private void towelDragAdd(){
		GameObject.Find("towelBtn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("towel").AddComponent<Drag>();
		GameObject.Find("towel").AddComponent<ScaleBtnEffect>();
	}
	
	/// <summary>
	/// Each call removes 0.006 alpha from each drop in order and finishes as soon as one falls
	/// below 0. The drops start at 1 from delayFun and fall together, so the first child crosses 0
	/// on call 167 (1 − 167 × 0.006 = −0.002). The break leaves the later drops at their previous
	/// value. If the drops were still at Start's alpha 0, the first call would finish at once.
	/// </summary>
	public void towel()
	{
		
		iTween.Stop(GameObject.Find("towel"));
		GameObject.Find("towelBtn").GetComponent<tk2dButton>().enabled=false;
		for(int i=0;i<GameObject.Find("dropObj").transform.childCount;i++){
			GameObject.Find("dropObj").transform.GetChild(i).GetComponent<tk2dSprite>().color =
				new Color(1f,1f,1f,GameObject.Find("dropObj").transform.GetChild(i).GetComponent<tk2dSprite>().color.a-0.006f);
			if(GameObject.Find("dropObj").transform.GetChild(i).GetComponent<tk2dSprite>().color.a<0){
				// Turns all five icons to z 150 with the same stagger as fun3; delayFun2 later
				// fits the second set of tool buttons onto these icons.
				iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("z",150,"speed",100,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
				iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("z",150,"speed",100,"delay",0.8f,"easeType",iTween.EaseType.easeInOutBounce));
				iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("z",150,"speed",100,"delay",1.3f,"easeType",iTween.EaseType.easeInOutBounce));
				iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("z",150,"speed",100,"delay",1.7f,"easeType",iTween.EaseType.easeInOutBounce));
				iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("z",150,"speed",100,"delay",2f,"easeType",iTween.EaseType.easeInOutBounce));
				
				// The exit waits 1 s and lasts 1 s, then delay2 starts the 3.1 s pause in
				// delayFun2.
				iTween.MoveTo(GameObject.Find("towel"),iTween.Hash("x",10f,"y",-5.769552f,"time",1,"delay",1,"oncomplete","delay2","oncompletetarget",gameObject));
				if(!GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(!GameObject.Find("star5").particleSystem.isPlaying){
					GameObject.Find("star5").particleSystem.Play();
				}
				GameManager.Instance.towel=true;
				if(!GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
				if(!GameObject.Find("yeeSound").audio.isPlaying){
					GameObject.Find("yeeSound").audio.Play();
				}
				Destroy(GameObject.Find("towel").GetComponent<Drag>());
				break;
			}
		}
	}

	private void delay2()
	{
		StartCoroutine(delayFun2());
	}

	/// <summary>
	/// Ends the first phase about 5.1 s after the icons began turning to z 150 (1 s delay + 1 s
	/// move + 3.1 s wait). The five first-phase buttons are reparented to WashingCar1 and parked.
	/// The five second-phase buttons go under icon1 to icon5 at fixed local offsets, so the same
	/// icons now carry the new tools. After 0.2 s, nextBtn slides in.
	/// </summary>
	IEnumerator delayFun2()
	{
		yield return new WaitForSeconds(3.1f);
		
		GameObject.Find("brush1Btn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("WashingCar1").transform;
		GameObject.Find("brush2Btn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("WashingCar1").transform;
		GameObject.Find("soapBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("WashingCar1").transform;
		GameObject.Find("showerBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("WashingCar1").transform;
		GameObject.Find("towelBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("WashingCar1").transform;
		
		
		
		// transform.position is world space, so every old button lands on the same point (8.79, 1)
		// whatever its new parent's offset.
		GameObject.Find("brush1Btn").transform.position=new Vector2(8.79f,1f);
		GameObject.Find("brush2Btn").transform.position=new Vector2(8.79f,1f);
		GameObject.Find("soapBtn").transform.position=new Vector2(8.79f,1f);
		GameObject.Find("showerBtn").transform.position=new Vector2(8.79f,1f);
		GameObject.Find("towelBtn").transform.position=new Vector2(8.79f,1f);

		// From here each button is a child of an icon, so later spins of that icon also turn its
		// button.
		GameObject.Find("weldingMacBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("icon1").transform;
		GameObject.Find("brush3Btn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("icon2").transform;
		GameObject.Find("blowerBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("icon3").transform;
		GameObject.Find("airMacBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("icon4").transform;
		GameObject.Find("petrolFillBtn").GetComponent<tk2dSprite>().transform.parent=GameObject.Find("icon5").transform;
		
		GameObject.Find("weldingMacBtn").transform.localPosition=new Vector2(1.060145f,-0.02398955f);
		GameObject.Find("brush3Btn").transform.localPosition=new Vector2(1.014763f,-0.02957502f);
		GameObject.Find("blowerBtn").transform.localPosition=new Vector2(1.007832f,0.02144481f);
		GameObject.Find("airMacBtn").transform.localPosition=new Vector2(1.010221f,0.04811956f);
		GameObject.Find("petrolFillBtn").transform.localPosition=new Vector2(0.9694707f,-0.2707929f);
		
		yield return new WaitForSeconds(0.2f);
		
		// Brings nextBtn in at local (1.94, 1.95); its first press runs the next == 0 branch of
		// nextBtn.
		iTween.MoveTo(GameObject.Find("nextBtn"),iTween.Hash("x",1.942252f,"y",1.95f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.easeInOutElastic));

		if(!GameObject.Find("star6").particleSystem.isPlaying){
			GameObject.Find("star6").particleSystem.Play();
		}
		if(!GameObject.Find("GoodJobSound").audio.isPlaying){
			GameObject.Find("GoodJobSound").audio.Play();
		}
		if(!GameObject.Find("taskSound").audio.isPlaying){
			GameObject.Find("taskSound").audio.Play();
		}
	}
	/// <summary>
	/// GameManager.Instance.next counts presses across the two phases. At 0 the handler hides
	/// itself, turns the icons back to z 0, hands on to fun5 for the second phase and increments
	/// next. At 1 it loads level 4. Any other value does nothing. The first branch disables the
	/// button, and only nextBtn2 enables it again.
	/// </summary>
	private void nextBtn(){
		if(GameManager.Instance.next==0){
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
			iTween.MoveTo(GameObject.Find("nextBtn"),iTween.Hash("x",6.53f,"y",1.95f,"time",1,"delay",0,"islocal",true));
			iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("z",0,"speed",100,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
			iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("z",0,"speed",100,"delay",0.8f,"easeType",iTween.EaseType.easeInOutBounce));
			iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("z",0,"speed",100,"delay",1.3f,"easeType",iTween.EaseType.easeInOutBounce));
			iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("z",0,"speed",100,"delay",1.7f,"easeType",iTween.EaseType.easeInOutBounce));
			iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("z",0,"speed",100,"delay",2f,"easeType",iTween.EaseType.easeInOutBounce,"oncomplete","fun5","oncompletetarget",gameObject));
			GameManager.Instance.next ++;
		}
		else if(GameManager.Instance.next==1){
			// LoadLevel takes a build index here, so the scene order in the build settings decides
			// which scene this opens.
			Application.LoadLevel(4);
			GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=false;
		}
	}
	
	/// <summary>
	/// Starts the second phase: marks icon1, turns the four later buttons to z 0 and unlocks
	/// weldingMacBtn.
	/// </summary>
	private void fun5()
	{
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		iTween.RotateTo(GameObject.Find("brush3Btn"),iTween.Hash("z",0,"speed",100,"delay",0));
		iTween.RotateTo(GameObject.Find("blowerBtn"),iTween.Hash("z",0,"speed",100,"delay",0));
		iTween.RotateTo(GameObject.Find("airMacBtn"),iTween.Hash("z",0,"speed",100,"delay",0));
		iTween.RotateTo(GameObject.Find("petrolFillBtn"),iTween.Hash("z",0,"speed",100,"delay",0));
		GameObject.Find("weldingMacBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("weldingMacBtn").AddComponent<ScaleBtnEffect>();
	}
	
	private void weldingMacBtn()
	{
		GameObject.Find("weldingMacBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.Stop(GameObject.Find("weldingMacBtn"));
		iTween.MoveTo(GameObject.Find("weldingMac"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","weldingMacDragAdd","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Places the guide arrow at world point (0.32, 0.64) through arrow, which already shows it at
	/// alpha 1.
	/// </summary>
	private void weldingMacDragAdd(){
		GameObject.Find("weldingMac").AddComponent<Drag>();
		GameObject.Find("weldingMac").AddComponent<ScaleBtnEffect>();
		arrow(0.3213243f,0.6413829f);
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Public, and nothing in this class calls it; it is the only code here that unlocks brush3Btn.
	/// </summary>
	public void weldingMacFunCompleted()
	{
		GameObject.Find("brush3Btn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("brush3Btn").AddComponent<ScaleBtnEffect>();
	}
	
	private void brush3Btn()
	{
		iTween.Stop(GameObject.Find("brush3Btn"));
		GameObject.Find("brush3Btn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("brush3"),iTween.Hash("x",3.932303f,"y",-2.043195f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","brush3DragAdd","oncompletetarget",gameObject));
	}
	
	private void brush3DragAdd(){
		GameObject.Find("brush3").AddComponent<Drag>();
		GameObject.Find("brush3").AddComponent<ScaleBtnEffect>();
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Acts only while CrackDust alpha is above 0. Start sets that alpha to 0 and nothing in this
	/// class raises it, so brush3 does nothing until other code does. Each call removes 0.006, so
	/// from alpha 1 the 167th call reaches −0.002; that call hides the arrow and sends the brush to
	/// funBtn6. After that, alpha stays at or below 0 and further calls change nothing.
	/// </summary>
	public void brush3()
	{
				
		iTween.Stop(GameObject.Find("brush3"));
		if(GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color.a>0){
			GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color=new Color(1f,1f,1f,GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color.a-0.006f);
			if(GameObject.Find("CrackDust").GetComponent<tk2dSprite>().color.a<=0){
				GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
				iTween.MoveTo(GameObject.Find("brush3"),iTween.Hash("x",10f,"y",-5.769552f,"time",1,"delay",1,"oncomplete","funBtn6","oncompletetarget",gameObject));
				if(!GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				
				GameManager.Instance.brush3=true;
				if(!GameObject.Find("taskSound").audio.isPlaying){
					GameObject.Find("taskSound").audio.Play();
				}
				if(!GameObject.Find("vNiceSound").audio.isPlaying){
					GameObject.Find("vNiceSound").audio.Play();
				}
				if(!GameObject.Find("star8").particleSystem.isPlaying){
					GameObject.Find("star8").particleSystem.Play();
				}
				Destroy(GameObject.Find("brush3").GetComponent<Drag>());
				Destroy(GameObject.Find("brush3").GetComponent<BoxCollider>());
			}
		}
	}
	
	/// <summary>
	/// Marks icon3 and unlocks blowerBtn.
	/// </summary>
	private void funBtn6()
	{
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("blowerBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("blowerBtn").AddComponent<ScaleBtnEffect>();
	}
	
	private void blowerBtn()
	{
		iTween.Stop(GameObject.Find("blowerBtn"));
		GameObject.Find("blowerBtn").GetComponent<tk2dButton>().enabled=false;
		// The blower's drop point (2.56, −1.88) differs from the (3.93, −2.04) shared by the
		// brushes, soap, towel and welding machine.
		iTween.MoveTo(GameObject.Find("blower"),iTween.Hash("x",2.563566f,"y",-1.879411f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","blowerDragAdd","oncompletetarget",gameObject));
	}
	
	private void blowerDragAdd(){
		
		GameObject.Find("blower").AddComponent<Drag>();
		GameObject.Find("blower").AddComponent<ScaleBtnEffect>();
	}
	
	/// <summary>
	/// Snaps the blower to world point (2.95, 1.32), then sways it in local space toward (2.38,
	/// 1.29) and back over 6 s each way, with no end. At the same time it tilts the blower to z
	/// 8.77, and the end of the tilt starts the particles. Only the iTween.Stop in delayFun3 ends
	/// the sway.
	/// </summary>
	public void blower()
	{
		
		iTween.Stop(GameObject.Find("blower"));
		GameObject.Find("blower").transform.position=new Vector2(2.94838f,1.322831f);
		iTween.MoveTo(GameObject.Find("blower"),iTween.Hash("x",2.38f,"y",1.29f,"time",6,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong));
		iTween.RotateTo(GameObject.Find("blower"),iTween.Hash("z",8.76814f,"speed",30,"easeType", iTween.EaseType.linear,"oncomplete","playParticles","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Starts the blower particles and the timer that ends the blowing.
	/// </summary>
	private void playParticles(){
		if(!GameObject.Find("blowerParticle").particleSystem.isPlaying){
			GameObject.Find("blowerParticle").particleSystem.Play();
		}
		delay3();
	}
	
	private void delay3()
	{
		StartCoroutine(delayFun3());
	}

	/// <summary>
	/// After 8 s it stops the particles and every tween on the blower, including the endless sway.
	/// One second later it sends the blower away toward funBtn7.
	/// </summary>
	IEnumerator delayFun3()
	{
		yield return new WaitForSeconds(8f);
		if(GameObject.Find("blowerParticle").particleSystem.isPlaying){
			GameObject.Find("blowerParticle").particleSystem.Stop();
		}
		iTween.Stop(GameObject.Find("blower"));
		if(!GameObject.Find("star9").particleSystem.isPlaying){
			GameObject.Find("star9").particleSystem.Play();
		}
		yield return new WaitForSeconds(1f);
		iTween.MoveTo(GameObject.Find("blower"),iTween.Hash("x",10f,"y",2.54f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","funBtn7","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Marks icon4 and unlocks airMacBtn.
	/// </summary>
	private void funBtn7()
	{
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("airMacBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("airMacBtn").AddComponent<ScaleBtnEffect>();
	}
	
	private void airMacBtn()
	{
		iTween.Stop(GameObject.Find("airMacBtn"));
		GameObject.Find("airMacBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",3.16f,"y",-1.53f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","airPipeDragAdd","oncompletetarget",gameObject));
	}
	
	/// <summary>
	/// Puts the guide arrow at world point (1.61, 0.03) for the air pipe.
	/// </summary>
	private void airPipeDragAdd(){
		GameObject.Find("airPipe").AddComponent<Drag>();
		GameObject.Find("airPipe").AddComponent<ScaleBtnEffect>();
		arrow(1.607742f,0.02880311f);
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Hides the arrow and snaps the pipe to a world point chosen by carNum; for a carNum outside 1
	/// to 4 the pipe stays where it was dropped. delayFun4 then runs the fixed timeline.
	/// </summary>
	public void airPipe()
	{
		
		iTween.Stop(GameObject.Find("airPipe"));
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
		if(GameManager.Instance.carNum==1){
			GameObject.Find("airPipe").transform.position=new Vector2(1.710368f,-0.5704901f);
		}
		else if(GameManager.Instance.carNum==2){
			GameObject.Find("airPipe").transform.position=new Vector2(1.56f,-0.51f);
		}
		else if(GameManager.Instance.carNum==3){
			GameObject.Find("airPipe").transform.position=new Vector2(1.58f,-0.53f);
		}
		else if(GameManager.Instance.carNum==4){
			GameObject.Find("airPipe").transform.position=new Vector2(1.611266f,-0.5257488f);
		}
		delay4();
	}
	
	private void delay4()
	{
		StartCoroutine(delayFun4());
	}

	/// <summary>
	/// The pipe holds 4 s at the snap point, then takes a 1 s move to a per-car local point. After
	/// another 4 s it exits to funBtnLast, with the rewards starting as the exit begins. If carNum
	/// is outside 1 to 4, the middle move is skipped but the exit still happens.
	/// </summary>
	IEnumerator delayFun4()
	{
		yield return new WaitForSeconds(4f);
		if(GameManager.Instance.carNum==1){
			iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",-2.35f,"y",-0.5704901f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.carNum==2){
			iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",-2.67f,"y",-0.7879537f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.carNum==3){
			iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",-2.16f,"y",-0.53f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear));
		}
		else if(GameManager.Instance.carNum==4){
			iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",-2.22f,"y",-0.5257488f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear));
		}
		yield return new WaitForSeconds(4f);
		iTween.MoveTo(GameObject.Find("airPipe"),iTween.Hash("x",7.84f,"y",-2.7f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","funBtnLast","oncompletetarget",gameObject));
		if(!GameObject.Find("star10").particleSystem.isPlaying){
			GameObject.Find("star10").particleSystem.Play();
		}
		if(!GameObject.Find("taskSound").audio.isPlaying){
			GameObject.Find("taskSound").audio.Play();
		}
		
	}
	
	/// <summary>
	/// Marks icon5 and unlocks petrolFillBtn.
	/// </summary>
	private void funBtnLast()
	{
		iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("x",-15000f,"speed",750f,"easeType", iTween.EaseType.linear));
		iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("x",0f,"IsRunning",false,"delay", 1));
		GameObject.Find("petrolFillBtn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("petrolFillBtn").AddComponent<ScaleBtnEffect>();
	}
	
	private void petrolFillBtn()
	{
		iTween.Stop(GameObject.Find("petrolFillBtn"));
		GameObject.Find("petrolFillBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.MoveTo(GameObject.Find("petrolFill"),iTween.Hash("x",3.278878f,"y",-2.317616f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","petrolFillDragAdd","oncompletetarget",gameObject));
	}
	
	private void petrolFillDragAdd(){
		GameObject.Find("petrolFill").AddComponent<Drag>();
		GameObject.Find("petrolFill").AddComponent<ScaleBtnEffect>();
		// Puts the guide arrow at world point (2.36, 0.90) for the fuel step.
		arrow(2.363569f,0.9035503f);
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Snaps the fuel tool to a per-car world point. Car 4's point is about 0.5 further right in x
	/// than car 1's (4.02 vs 3.52), matching its petrolLid offset in changingSprite (5.91 vs 5.41).
	/// It then opens the lid sprite and runs delayFun6.
	/// </summary>
	public void petrolFill()
	{
		iTween.Stop(GameObject.Find("petrolFill"));
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
		if(GameManager.Instance.carNum==1){
			GameObject.Find("petrolFill").transform.position=new Vector2(3.524395f,-0.1186745f);
		}
		else if(GameManager.Instance.carNum==2){
			GameObject.Find("petrolFill").transform.position=new Vector2(3.51493f,-0.3432873f);
		}
		else if(GameManager.Instance.carNum==3){
			GameObject.Find("petrolFill").transform.position=new Vector2(3.522382f,0.131513f);
		}
		else if(GameManager.Instance.carNum==4){
			GameObject.Find("petrolFill").transform.position=new Vector2(4.01999f,-0.1611974f);
		}
		GameObject.Find("petrolLid").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("petrolLid").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("petrol lid open"));
		delay6();
	}
	
	private void delay6()
	{
		StartCoroutine(delayFun6());
	}

	/// <summary>
	/// The zero-second yield starts the animation only after this call returns. The fill animation
	/// then plays for 4 s, after which the lid closes and the tool leaves toward nextBtn2.
	/// </summary>
	IEnumerator delayFun6()
	{
		yield return new WaitForSeconds(0f);
		GameObject.Find("petrolFill").GetComponent<tk2dSpriteAnimator>().Play();
		yield return new WaitForSeconds(4f);
		GameObject.Find("petrolFill").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("petrolLid").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("petrolLid").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("petrol lid closed"));
		iTween.MoveTo(GameObject.Find("petrolFill"),iTween.Hash("x",10f,"y",-2.642601f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.linear,"oncomplete","nextBtn2","oncompletetarget",gameObject));
		if(!GameObject.Find("star11").particleSystem.isPlaying){
			GameObject.Find("star11").particleSystem.Play();
		}
		if(!GameObject.Find("taskSound").audio.isPlaying){
			GameObject.Find("taskSound").audio.Play();
		}
		if(!GameObject.Find("GreatWorkSound").audio.isPlaying){
			GameObject.Find("GreatWorkSound").audio.Play();
		}
		if(!GameObject.Find("yeeSound").audio.isPlaying){
			GameObject.Find("yeeSound").audio.Play();
		}
	}
	
	/// <summary>
	/// Closes the second phase the way towel closed the first: it turns the icons to z 150, slides
	/// nextBtn back in and enables it. fun5 runs only from the next == 0 branch, so next is 1 by
	/// now and this press loads level 4.
	/// </summary>
	private void nextBtn2()
	{
		iTween.RotateTo(GameObject.Find("icon1"),iTween.Hash("z",150,"speed",100,"delay",0,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon2"),iTween.Hash("z",150,"speed",100,"delay",0.8f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon3"),iTween.Hash("z",150,"speed",100,"delay",1.3f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon4"),iTween.Hash("z",150,"speed",100,"delay",1.7f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.RotateTo(GameObject.Find("icon5"),iTween.Hash("z",150,"speed",100,"delay",2f,"easeType",iTween.EaseType.easeInOutBounce));
		iTween.MoveTo(GameObject.Find("nextBtn"),iTween.Hash("x",1.942252f,"y",1.95f,"time",1,"delay",0,"islocal",true,"easeType", iTween.EaseType.easeInOutElastic));
		if(!GameObject.Find("star12").particleSystem.isPlaying){
			GameObject.Find("star12").particleSystem.Play();
		}
		if(!GameObject.Find("star6").particleSystem.isPlaying){
			GameObject.Find("star6").particleSystem.Play();
		}
		
		GameObject.Find("nextBtn").GetComponent<tk2dButton>().enabled=true;
	}
	
	/// <summary>
	/// Moves the guide arrow to world point (pX, pY) and restarts its effect. It hides the arrow
	/// and stops every tween on it so none keeps moving it from the old spot. Then it swaps in a
	/// fresh DownArrowEffect and shows the arrow again. Destroy takes effect at the end of the
	/// frame, so for that frame the old and the new effect are both attached.
	/// </summary>
	public void arrow(float pX,float pY){
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0);
		iTween.Stop(GameObject.Find("arrow"));
		Destroy(GameObject.Find("arrow").GetComponent<DownArrowEffect>());
		GameObject.Find("arrow").transform.position=new Vector2(pX, pY);
		GameObject.Find("arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("arrow").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	/// <summary>
	/// Loads build index 1; nothing in this class calls it.
	/// </summary>
	void backBtn(){
		
		Application.LoadLevel(1);
	}
	
	void Update()
	{
		
	}
	
}
