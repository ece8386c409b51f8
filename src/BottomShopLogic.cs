/*
 * Drives the four tool slots of the bottom shop bar. Each frame Update derives a one-based level
 * from LoadingController.gameStatus. cornerButtonInit then locks or unlocks every slot against its
 * ItemLimit, shows either the Add button or the owned count, and tells BottonShowTeach which
 * slot's tip may show through its static flags. StageProperty then adds one tool at fixed levels,
 * with PlayerPrefs flags keeping each grant to one time. Start only hides every element so nothing
 * flashes before the first Update sets the real state.
 */
using UnityEngine;

public class BottomShopLogic : MonoBehaviour {
	public UILabel ItemPrice1;
	public UILabel ItemPrice2;
	public UILabel ItemPrice3;
	public UILabel ItemPrice4;
	//item数量
	public UISprite ItemNum1;
	public UISprite ItemNum2;
	public UISprite ItemNum3;	
	public UISprite ItemNum4;
	//item遮罩
	public UISprite Lock1;
	public UISprite Lock2;
	public UISprite Lock3;	
	public UISprite Lock4;	
	//金币
	public TweenScale Tween1,Tween2,Tween3,Tween4;	
	public GameObject Add1,Add2,Add3,Add4;
	public GameObject BuyCoin1 ,BuyCoin2 ,BuyCoin3 ,BuyCoin4;
	//锁
	public static int ItemLimit1 = 2;
	public static int ItemLimit2 = 11;
	public static int ItemLimit3 = 13;
	public static int ItemLimit4 = 15;
	
	/// <summary>
	/// Set on every Update as gameStatus.currentLevel plus one, so a stored value of 11 gives 12.
	/// </summary>
	int currentLevel;	//当前关卡
	private CoinDbo dbo = new CoinDbo();
	void Start () {	
		//锁	
		Lock1.gameObject.SetActive(false);
		Lock2.gameObject.SetActive(false);	
		Lock3.gameObject.SetActive(false);
		Lock4.gameObject.SetActive(false);
		//金币		
		Tween1.enabled = false;	
		Tween2.enabled = false;	
		Tween3.enabled = false;	
		Tween4.enabled = false;	
		BuyCoin1.SetActive(false);
		BuyCoin2.SetActive(false);
		BuyCoin3.SetActive(false);
		BuyCoin4.SetActive(false);		
		Add1.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(false);
		Add2.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(false);
		Add3.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(false);
		Add4.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(false);
		//文字
		ItemPrice1.gameObject.SetActive(false);
		ItemPrice2.gameObject.SetActive(false);
		ItemPrice3.gameObject.SetActive(false);
		ItemPrice4.gameObject.SetActive(false);
		ItemNum1.gameObject.SetActive(false);
		ItemNum2.gameObject.SetActive(false);
		ItemNum3.gameObject.SetActive(false);
		ItemNum4.gameObject.SetActive(false);

	}
	void Update () {
	 	// The +1 gives the value that is compared with both the slot limits and the grant levels
	 	// in StageProperty.
	 	currentLevel = LoadingController.gameStatus.currentLevel+1; 
		cornerButtonInit();
		StageProperty(); 
	}
	/// <summary>
	/// Slots are handled in order 1 to 4, and each unlocked slot clears the other three tip flags,
	/// so the highest unlocked slot wins. At level 12, slot 1 sets isItm1, slot 2 (12 &gt; 11)
	/// replaces it with isItm2, and slots 3 and 4 stay locked, leaving only isItm2 true. A locked
	/// slot clears only its own flag, so at level 1 or 2 all four end false.
	/// </summary>
	public void cornerButtonInit()
	{	
		if (currentLevel > ItemLimit1) {
			
			BottonShowTeach.isItm1 = true;
			BottonShowTeach.isItm2 = false;
			BottonShowTeach.isItm3 = false;
			BottonShowTeach.isItm4 = false;
			
			// With none of this tool left, the slot shows its Add button and hides the count.
			// Otherwise it hides Add and writes the count into ItemPrice1.
			if (dbo.GetToolNumByName (CoinDbo.KEY_TOOL_BOMB) == 0) {
				ItemPrice1.gameObject.SetActive (false);
				ItemNum1.gameObject.SetActive (false);
				Lock1.gameObject.SetActive (false);
				
				Tween1.enabled = true;
				Add1.transform.gameObject.SetActive (true);				
				Add1.GetComponent<UIButtonPlayAnimation> ().transform.gameObject.SetActive (true);					
				BuyCoin1.SetActive (false);				
			} else {
				Add1.SetActive(false);
				BuyCoin1.SetActive (false);	
				Lock1.gameObject.SetActive (false);
				Tween1.enabled = true;
	
	
				ItemPrice1.gameObject.SetActive (true);
				ItemNum1.gameObject.SetActive (true);
				// This label holds the owned count, read again from dbo on every frame.
				ItemPrice1.text =""+dbo.GetToolNumByName (CoinDbo.KEY_TOOL_BOMB);
			}
		}else{
			// A locked slot shows its lock, disables its scale tween and routes clicks on the
			// tween's object to ButtonClick.
			Lock1.gameObject.SetActive (true);
			Tween1.enabled = false;
			BottonShowTeach.isItm1 = false;

			UIEventListener.Get (Tween1.gameObject).onClick = ButtonClick;
		}


		if (currentLevel>ItemLimit2) {
			
			BottonShowTeach.isItm1 = false;
			BottonShowTeach.isItm2 = true;
			BottonShowTeach.isItm3 = false;
			BottonShowTeach.isItm4 = false;

			if(dbo.GetToolNumByName(CoinDbo.KEY_TOOL_THUNDER)==0){
				ItemPrice2.gameObject.SetActive(false);
				ItemNum2.gameObject.SetActive(false);
				Lock2.gameObject.SetActive(false);

				Tween2.enabled = true;
				Add2.transform.gameObject.SetActive(true);	
				Add2.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(true);	
				BuyCoin2.SetActive(false);				
			}else {
				Add2.SetActive(false);
				BuyCoin2.SetActive(false);	
				Lock2.gameObject.SetActive(false);
				Tween2.enabled = true;
				
				
				ItemPrice2.gameObject.SetActive(true);
				ItemNum2.gameObject.SetActive(true);
				ItemPrice2.text =""+dbo.GetToolNumByName(CoinDbo.KEY_TOOL_THUNDER);
			}
		}else{
			Lock2.gameObject.SetActive(true);
			Tween2.enabled = false;
			BottonShowTeach.isItm2 = false;

			UIEventListener.Get (Tween2.gameObject).onClick = ButtonClick;
		}


		if (currentLevel>ItemLimit3) {
			
			BottonShowTeach.isItm1 = false;
			BottonShowTeach.isItm2 = false;
			BottonShowTeach.isItm3 = true;
			BottonShowTeach.isItm4 = false;

			if(dbo.GetToolNumByName(CoinDbo.KEY_TOOL_BALLOON)==0){
				ItemPrice3.gameObject.SetActive(false);
				ItemNum3.gameObject.SetActive(false);
				Lock3.gameObject.SetActive(false);
				
				Tween3.enabled = true;
				Add3.transform.gameObject.SetActive(true);		
				Add3.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(true);	
				BuyCoin3.SetActive(false);				
			}else {
				Add3.SetActive(false);
				BuyCoin3.SetActive(false);				
				Lock3.gameObject.SetActive(false);
				Tween3.enabled = true;
				
				
				ItemPrice3.gameObject.SetActive(true);
				ItemNum3.gameObject.SetActive(true);
				ItemPrice3.text =""+dbo.GetToolNumByName(CoinDbo.KEY_TOOL_BALLOON);
			}
		}else{
			Lock3.gameObject.SetActive(true);
			Tween3.enabled = false;
			BottonShowTeach.isItm3 = false;

			UIEventListener.Get (Tween3.gameObject).onClick = ButtonClick;
		}
		
		
		if (currentLevel>ItemLimit4) {
			
			BottonShowTeach.isItm1 = false;
			BottonShowTeach.isItm2 = false;
			BottonShowTeach.isItm3 = false;
			BottonShowTeach.isItm4 = true;

			if(dbo.GetToolNumByName(CoinDbo.KEY_TOOL_BULLDOZER)==0){
				ItemPrice4.gameObject.SetActive(false);
				ItemNum4.gameObject.SetActive(false);
				Lock4.gameObject.SetActive(false);

				Tween4.enabled = true;
				Add4.transform.gameObject.SetActive(true);		
				Add4.GetComponent<UIButtonPlayAnimation>().transform.gameObject.SetActive(true);		
				BuyCoin4.SetActive(false);							
			}else {
				Add4.SetActive(false);
				BuyCoin4.SetActive(false);				
				Lock4.gameObject.SetActive(false);
				Tween4.enabled = true;
				
				
				ItemPrice4.gameObject.SetActive(true);
				ItemNum4.gameObject.SetActive(true);
				ItemPrice4.text =""+dbo.GetToolNumByName(CoinDbo.KEY_TOOL_BULLDOZER);
			}
		}else{
			Lock4.gameObject.SetActive(true);
			Tween4.enabled = false;	
			BottonShowTeach.isItm4 = false;	

			UIEventListener.Get (Tween4.gameObject).onClick = ButtonClick;
		}							
	}
	/// <summary>
	/// This runs every frame, so the PlayerPrefs flags keep each grant to a single time. They
	/// default to 1 and are set to 0 after the grant, so staying on level 8 adds one bomb only once
	/// until that key is cleared.
	/// </summary>
	public void StageProperty()
	{
		if(currentLevel == 8 && PlayerPrefs.GetInt ("bomb_tool", 1)==1)
		{
			// Adds one to the count dbo reports and writes it back under the same key through
			// PlayerPrefs.
			PlayerPrefs.SetInt (CoinDbo.KEY_TOOL_BOMB, dbo.GetToolNumByName (CoinDbo.KEY_TOOL_BOMB) + 1);
			PlayerPrefs.SetInt ("bomb_tool", 0);
		}
		if(currentLevel == 12 && PlayerPrefs.GetInt ("cross_tool", 1)==1)
		{
			PlayerPrefs.SetInt (CoinDbo.KEY_TOOL_THUNDER, dbo.GetToolNumByName (CoinDbo.KEY_TOOL_THUNDER) + 1); 
			PlayerPrefs.SetInt ("cross_tool", 0);
		}
		if(currentLevel == 14 && PlayerPrefs.GetInt ("color_tool", 1)==1)
		{		
			PlayerPrefs.SetInt (CoinDbo.KEY_TOOL_BALLOON, dbo.GetToolNumByName (CoinDbo.KEY_TOOL_BALLOON) + 1)	;
			PlayerPrefs.SetInt ("color_tool", 0);
		}
		if(currentLevel == 16 && PlayerPrefs.GetInt ("push_tool", 1)==1)
		{			
			PlayerPrefs.SetInt (CoinDbo.KEY_TOOL_BULLDOZER, dbo.GetToolNumByName (CoinDbo.KEY_TOOL_BULLDOZER) + 1);
			PlayerPrefs.SetInt ("push_tool", 0);
		}
	}

	/// <summary>
	/// Tells the player which level a locked slot needs, matching the clicked object's name;
	/// ShopItem1 gives "after level 2" with the default limit. Add1 is hidden after every call,
	/// whichever slot was clicked.
	/// </summary>
	public void ButtonClick(GameObject button){		
		if (button != null) {
			if (button.name.Equals ("ShopItem1")) {
				MainMenuController.GetInstance ().showToast ("This item will be useable after level " + ItemLimit1);	
			}
			if (button.name.Equals ("ShopItem2")) {
				MainMenuController.GetInstance ().showToast ("This item will be useable after level " + ItemLimit2);	
			}
			if (button.name.Equals ("ShopItem3")) {
				MainMenuController.GetInstance ().showToast ("This item will be useable after level " + ItemLimit3);	
			}
			if (button.name.Equals ("ShopItem4")) {
				MainMenuController.GetInstance ().showToast ("This item will be useable after level " + ItemLimit4);	
			}
		}
		Add1.SetActive(false);
		Debug.Log ("button Name : "+button.name);
	}
}
