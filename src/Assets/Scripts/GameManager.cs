/*
 * Keeps the game's shared state in one lazily created object reached through Instance, so scripts
 * in any scene read and write the same fields. Drag reads the tool flags such as soap, shower and
 * airMac to decide whether a washing step still runs, and it sets some of them when a step
 * finishes. The class is not a component, so its fields last as long as the static reference,
 * across scene loads.
 */
using UnityEngine;

public class GameManager
{
	public Vector3 v_LastPosition = Vector3.zero;
	public Vector3 v_CurrentPosition = Vector3.zero;
	public int carCounter = 1;
	public bool brush1;
	public bool brush2;
	public bool shower;
	public bool towel;
	public bool soap;
	public bool brush3;
	public bool blower;
	public bool airMac;
	public bool petrolFill;
	public bool food8;
	public bool food9;
	public bool food10;
	public bool food11;
	public bool food12;
	public bool food13;
	public bool food14;
	public bool food15;
	public bool checkfood;
	public bool drill_machine;
	public int subCat;
	/// <summary>
	/// Count of drag frames the soap has spent inside the work zone; Drag adds a bubble only when
	/// it is a multiple of 4.
	/// </summary>
	public int soapDragFrames;
	public int mainCat = 3;
	public int i_TruckNo = 1;
	public int i_ColorNum;
	public int i_TruckColorNo = 3;
	public int i_TyreNo;
	public int i_SelectedLogo;
	public int i_SelectedCar = 1;
	public int i_SelectedColor = 1;
	public int i_SelectedTyre = 1;
	public int carNum;
	public int next;
	public int i_SelectedSticker;
	public int i_SelectedAddon;
	public int i_SelectedLight;
	public int i_SelectedSmiley;
	public int i_SelectedBg;
	public float f_StickerX;
	public float f_StickerY;
	public float f_SmileyX;
	public float f_SmileyY;
	public float f_AddonX;
	public float f_AddonY;
	public float f_SoapDummyValue;
	public float f_ShowerDummyValue;
	public bool b_FirstTimeGame;
	public bool b_IsFirstTime;
	public bool b_ratingDialogShown;
	public bool b_ExitDialogEnable;

	public bool b_OneDirtDone;
	public bool b_TwoDirtDone;
	public bool b_ThreeDirtDone;
	public bool b_FourDirtDone;
	public bool b_FiveDirtDone;
	public bool b_SixDirtDone;
	public bool b_DirstCompleted;

	public bool b_SecondTyreDone;
	public bool b_ThirdTyreDone;
	public bool b_FirstTyreDone;
	public bool b_AllTyreDone;

	public bool b_SoapFirstPos;
	public bool b_SoapCompleted;
	public bool b_SoapUpdateStopper;

	public bool b_WaterShowerDone;
	public bool b_WaterShowerFirst;
	public bool b_WaterCompleted;

	public bool b_TowelDone;
	public bool b_TowelCompleted;


	public bool b_ShinerDone;
	public bool b_ShinerCompleted;


	public bool b_CrackFirstDone;
	public bool b_CrackSecondDone;
	public bool b_AllCrackDone;

	public string s_DialogObjectName = string.Empty;


	public bool b_BtnEnabled;

	public int next1;
	public bool isCarrotEnabled;
	public GameObject HandObject;
	
	/// <summary>
	/// Starts out null; the first read of Instance creates the object, and the private constructor
	/// makes that getter the only way to get one.
	/// </summary>
	private static GameManager instance;

	private GameManager()
	{

	}

	public static GameManager Instance{
		get{
			if(instance == null){
				instance = new GameManager();
			}
			return instance;
		}
	}
}
