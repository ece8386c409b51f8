/*
 * Shows the one-time tutorial tip for a newly unlocked tool. The isItm flags come from
 * BottomShopLogic, isAnimationOver and isPast are set from outside this class, and Update reads
 * them each frame together with the PlayerPrefs keys s1 to s4. The first tool whose flag is set,
 * whose stored state is not 5 and whose animation is over gets the dark overlay, tip sprite, tip
 * dialog and hand pointer. When isPast comes true, that tool's state is saved as 5 so its tip does
 * not show again. With no tip to show, the overlay and its collider are moved far out along x and
 * the tip object up along y.
 */
using UnityEngine;

public class BottonShowTeach : MonoBehaviour {
	
	/// <summary>
	/// As BottomShopLogic leaves them, at most one of these four is true.
	/// </summary>
	public static bool isItm1 ;
	public static bool isItm2;
	public static bool isItm3;
	public static bool isItm4;
		
	/// <summary>
	/// Loaded from PlayerPrefs each frame; a value of 5 marks that tool's tip as done.
	/// </summary>
	private int itemTipState1 ;
	private int itemTipState2 ;
	private int itemTipState3 ;
	private int itemTipState4 ;
	public static  bool isAnimationOver ;
	public GameObject BlackCollider_OBj;
	public UISprite Black_Obj;		
	public GameObject Tips_Obj;
	public UILabel score;
	 
	public GameObject HandMoveObj1;
	public GameObject HandMoveObj2;
	public GameObject HandMoveObj3;
	public GameObject HandMoveObj4;
	public static bool isPast;
	public GameObject Colliders2;
	public GameObject Colliders3;
	public GameObject Colliders4;
	/// <summary>
	/// Resets the shared statics each time this component loads, since statics keep their values
	/// across instances and scene loads. Black_Obj is then looked up by object name, replacing any
	/// inspector value.
	/// </summary>
	void Awake()
	{
		isAnimationOver = false;
		Black_Obj = GameObject.Find("Spritehei").GetComponent<UISprite>();
		isPast = false;
	}
	void Start () {
	}
	/// <summary>
	/// These counters keep the dialog animation to one play per tool for the lifetime of this
	/// component, even though the branch runs every frame.
	/// </summary>
	int tipCount1 = 0;
	int tipCount2 = 0;
	int tipCount3 = 0;
	int tipCount4 = 0;
	void Update () {
	
		itemTipState1 = PlayerPrefs.GetInt("s1",0);
		itemTipState2 = PlayerPrefs.GetInt("s2",0);
		itemTipState3 = PlayerPrefs.GetInt("s3",0);
		itemTipState4 = PlayerPrefs.GetInt("s4",0);
		// Tools are checked in order 1 to 4, and only the first match is shown.
		if(isItm1  &&  itemTipState1 != 5 && isAnimationOver){
			Black_Obj.spriteName = "4";				
			Tips_Obj.transform.FindChild("Sprite (tips)").GetComponent<UISprite>().spriteName = "Move_it_to_get_a_line_blast";
			Tips_Obj.gameObject.SetActive(true);
			if(tipCount1 == 0)
			{
				Animation ani = Tips_Obj.GetComponent<Animation>();
				ani.Play("ShowTipsDialogs"); 
				tipCount1 = 1;
			}

			BlackCollider_OBj.transform.localPosition = new Vector3(-0.02751691f,-0.02833418f,0);
			Black_Obj.transform.localPosition = new Vector3(-1.8f,1,676);
			Black_Obj.transform.localScale = new Vector3(1153,2058,1);

			HandMoveObj1.gameObject.SetActive(true);
			HandMoveObj2.gameObject.SetActive(false);
			HandMoveObj3.gameObject.SetActive(false);
			HandMoveObj4.gameObject.SetActive(false);

			// isPast is consumed here. Storing 5 makes the next frame skip this branch, and
			// clearing the flag keeps it from completing another tool's tip.
			if(isPast)
			{
				itemTipState1 = 5;
				PlayerPrefs.SetInt("s1",itemTipState1);
				
				isPast = false;
			}
		}else if(isItm2 &&  itemTipState2 != 5 && isAnimationOver){
			Colliders2.gameObject.SetActive(true);
			Colliders3.gameObject.SetActive(false);
			Colliders4.gameObject.SetActive(false);
			Black_Obj.spriteName = "3";				
			Tips_Obj.transform.FindChild("Sprite (tips)").GetComponent<UISprite>().spriteName = "Move_it_to_get_a_cross_blast";	
			Tips_Obj.gameObject.SetActive(true);
			if(tipCount2 == 0)
			{
				Animation ani = Tips_Obj.GetComponent<Animation>();
				ani.Play("ShowTipsDialogs");
				tipCount2 = 1;
			}

			BlackCollider_OBj.transform.localPosition = new Vector3(-0.02751691f,-0.02833418f,0);
			Black_Obj.transform.localPosition = new Vector3(-1.8f,1,676);
			Black_Obj.transform.localScale = new Vector3(1153,2058,1);
			HandMoveObj1.gameObject.SetActive(false);
			HandMoveObj2.gameObject.SetActive(true);
			HandMoveObj3.gameObject.SetActive(false);
			HandMoveObj4.gameObject.SetActive(false);
			if(isPast)
			{
				itemTipState2 = 5;
				PlayerPrefs.SetInt("s2",itemTipState2);
				isPast = false;
			}
		}else if(isItm3 &&  itemTipState3 != 5 && isAnimationOver){
			Colliders2.gameObject.SetActive(false);
			Colliders3.gameObject.SetActive(true);
			Colliders4.gameObject.SetActive(false);
			Black_Obj.spriteName = "2";				
			Tips_Obj.transform.FindChild("Sprite (tips)").GetComponent<UISprite>().spriteName = "Move_it_to_clear_lots_of_candy";	
			Tips_Obj.gameObject.SetActive(true);
			if(tipCount3 == 0)
			{
				Animation ani = Tips_Obj.GetComponent<Animation>();
				ani.Play("ShowTipsDialogs");
				tipCount3 = 1;
			}
			
			BlackCollider_OBj.transform.localPosition = new Vector3(-0.02751691f,-0.02833418f,0);
			Black_Obj.transform.localPosition = new Vector3(-1.8f,1,676);
			Black_Obj.transform.localScale = new Vector3(1153,2058,1);
			HandMoveObj1.gameObject.SetActive(false);
			HandMoveObj2.gameObject.SetActive(false);
			HandMoveObj3.gameObject.SetActive(true);
			HandMoveObj4.gameObject.SetActive(false);
			if(isPast)
			{
				itemTipState3 = 5;
				PlayerPrefs.SetInt("s3",itemTipState3);
				isPast = false;
			}
		}else if(isItm4 && itemTipState4 != 5&& isAnimationOver){
			Colliders2.gameObject.SetActive(false);
			Colliders3.gameObject.SetActive(false);
			Colliders4.gameObject.SetActive(true);
			Black_Obj.spriteName = "1";				
			Tips_Obj.transform.FindChild("Sprite (tips)").GetComponent<UISprite>().spriteName = "Move_it_to_get_two_line_blast";	
			Tips_Obj.gameObject.SetActive(true);
			if(tipCount4 == 0)
			{
				Animation ani = Tips_Obj.GetComponent<Animation>();
				ani.Play("ShowTipsDialogs");	
				tipCount4 = 1;
			}
			
			BlackCollider_OBj.transform.localPosition = new Vector3(-0.02751691f,-0.02833418f,0);
			Black_Obj.transform.localPosition = new Vector3(-1.8f,1,676);
			Black_Obj.transform.localScale = new Vector3(1153,2058,1);
			HandMoveObj1.gameObject.SetActive(false);
			HandMoveObj2.gameObject.SetActive(false);
			HandMoveObj3.gameObject.SetActive(false);
			HandMoveObj4.gameObject.SetActive(true);
			if(isPast)
			{
				itemTipState4 = 5;
				PlayerPrefs.SetInt("s4",itemTipState4);
				isPast = false;
			}
		}else{
			Colliders2.gameObject.SetActive(false);
			Colliders3.gameObject.SetActive(false);
			Colliders4.gameObject.SetActive(false);
			HandMoveObj1.gameObject.SetActive(false);
			HandMoveObj2.gameObject.SetActive(false);
			HandMoveObj3.gameObject.SetActive(false);
			HandMoveObj4.gameObject.SetActive(false);
			BlackCollider_OBj.transform.localPosition = new Vector3(-111110.03f,-0.02833418f,0);
			Black_Obj.transform.localPosition = new Vector3( -11114.155f ,-1.261846f,900.866f);			
			Tips_Obj.transform.localPosition =new Vector3(  0  ,2500,831);
		}
		
		
		
	}	
		
}
