// Does the engine's part for the game screen: builds in code the objects that its scene holds,
// with the game's components, and sets their fields by name as the scene's loader does.
using UnityEngine;

public static class GameScreen
{
	/// <summary>
	/// Hidden objects are made active and then turned off, so components added to them afterwards
	/// stay unawoken until the object is shown.
	/// </summary>
	public static GameObject New(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		return go;
	}

	/// <summary>
	/// T needs a public parameterless constructor. The result is the component, so callers reach
	/// the object through its gameObject.
	/// </summary>
	public static T New<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
	{
		return New(name, parent, active).AddComponent<T>();
	}

	/// <summary>
	/// Sets a public instance field found by name through reflection, so the names built in Build
	/// must match the component's fields exactly. A name with no such field leaves GetField null,
	/// and the call throws.
	/// </summary>
	public static void Wire(object target, string field, object value)
	{
		target.GetType().GetField(field).SetValue(target, value);
	}

	// A button that plays its target's clip, then tells the receiver.
	static void Button(string name, GameObject parent, GameObject target, bool reverse, GameObject receiver, string message)
	{
		// The target should be made by Panel: its Animation is looked up once, here, and the clip
		// name is the one Panel sets as the default.
		UIButtonPlayAnimation button = New<UIButtonPlayAnimation>(name, parent);
		button.target = target.GetComponent<Animation>();
		button.clipName = "ShowDialogs";
		button.reverse = reverse;
		button.eventReceiver = receiver;
		button.callWhenFinished = message;
	}

	/// <summary>
	/// Panels start hidden at the root, so GameObject.Find misses them and their children until a
	/// button shows them.
	/// </summary>
	static GameObject Panel(string name)
	{
		GameObject panel = New(name, null, false);
		panel.AddComponent<Animation>().clip = "ShowDialogs";
		return panel;
	}

	public static void Build()
	{
		foreach (string name in new[] { "Camera-Game-3D", "Camera-Game-Frame", "Camera-UIRoot3D-Front", "Camera-UI" })
		{
			New<Camera>(name);
		}
		GameObject levelObject = New("GameLevel");
		GameLevelController level = levelObject.AddComponent<GameLevelController>();
		level.shadeBackGround = New<UISprite>("Shade");
		level._filledaprite2 = New<UIFilledSprite>("DarkLayer-FullScreen2");

		// The controller sits on the inactive panel, so its Awake waits until the panel is first
		// shown.
		level.panelStageClear = Panel("Panel-StageClear");
		level.panelStageClear.AddComponent<DialogStageClearController>();
		level.firstStar = New<UISprite>("Star1", level.panelStageClear);
		level.secondStar = New<UISprite>("Star2", level.panelStageClear);
		level.thirdStar = New<UISprite>("Star3", level.panelStageClear);
		level.GameWinHighScore = New<UILabel>("HighScore", level.panelStageClear);
		// The Next button lives inside the panel it hides, so it can be found by name only while
		// the stage-clear dialog is open. Reverse hides the panel before OnStageClearHided reaches
		// GameLevel.
		Button("Button-StageClear_Next", level.panelStageClear, level.panelStageClear, true, levelObject, "OnStageClearHided");
		Button("Button-StageClear_Show", null, level.panelStageClear, false, levelObject, "OnStageClearShowed");

		level.panelGameOver = Panel("Panel-GameOver");
		level.GameOverHighScore = New<UILabel>("HighScore", level.panelGameOver);
		// No field keeps this label; only its place under DialogBox names it.
		New<UILabel>("TotalStarNumber", New("DialogBox", level.panelGameOver));
		Button("Button-GameOver_Show", null, level.panelGameOver, false, levelObject, "OnGameOverShowed");

		level.panelGameMenu = Panel("Panel-PopupMenu");
		level.PauseHighScore = New<UILabel>("HighScore", level.panelGameMenu);
		level._filledsprite3 = New<UIFilledSprite>("DarkLayer-FullScreen1", level.panelGameMenu);
		Button("Button_ShowMenu", New("Group-GameButtonSuspend"), level.panelGameMenu, false, levelObject, "OnButtonClick_ShowMenu");

		level.panelStepTip = Panel("Panel-StepTip");
		level._filledsprite = New<UIFilledSprite>("DarkLayer-FullScreen", level.panelStepTip);

		// ShowTable becomes the default clip, which the table's Play() with no name plays.
		New<BunTableController>("BunTable").gameObject.AddComponent<Animation>().clip = "ShowTable";
		New<UserDataController>("UserData").scoreLabel = New<UILabel>("Score");
		New<GUIText>("FPS").gameObject.AddComponent<ShowFPS>();

		level.bottomShop = New("BottomShop");
		BottomShopLogic shop = level.bottomShop.AddComponent<BottomShopLogic>();
		// For i = 2, say, this wires ItemPrice2 to label Price2 under BottomShop, and Tween2,
		// ItemNum2, Lock2, Add2 and BuyCoin2 to ShopItem2 and its children. Program.Print finds
		// the slots by these same names.
		for (int i = 1; i <= 4; i++)
		{
			Wire(shop, "ItemPrice" + i, New<UILabel>("Price" + i, level.bottomShop));
			GameObject slot = New("ShopItem" + i, level.bottomShop);
			Wire(shop, "Tween" + i, slot.AddComponent<TweenScale>());
			Wire(shop, "ItemNum" + i, New<UISprite>("Num", slot));
			Wire(shop, "Lock" + i, New<UISprite>("Lock", slot));
			// Add takes the button's GameObject, not the component.
			Wire(shop, "Add" + i, New<UIButtonPlayAnimation>("Add", slot).gameObject);
			Wire(shop, "BuyCoin" + i, New("BuyCoin", slot));
		}

		New<UISprite>("Spritehei");
		BottonShowTeach teach = New<BottonShowTeach>("Teach");
		teach.BlackCollider_OBj = New("BlackCollider", teach.gameObject);
		teach.Tips_Obj = New("Tips", teach.gameObject, false);
		teach.Tips_Obj.AddComponent<Animation>();
		New<UISprite>("Sprite (tips)", teach.Tips_Obj);
		for (int i = 1; i <= 4; i++)
		{
			Wire(teach, "HandMoveObj" + i, New("Hand" + i, teach.gameObject, false));
			// The Colliders fields start at 2, so for i = 1 only Hand1 is made.
			if (i > 1) Wire(teach, "Colliders" + i, New("Colliders" + i, teach.gameObject, false));
		}

		UIAnchor anchor = New<UIAnchor>("Anchor");
		// Find returns only active objects, so the Camera-UI made at the start must still be
		// active here.
		anchor.uiCamera = GameObject.Find("Camera-UI").GetComponent<Camera>();
		BunLabelBarController bar = New<BunLabelBarController>("LabelBar", anchor.gameObject);
		bar.labelFontWithScore = New<UILabel>("LabelScore", null, false).gameObject;
		bar.labelFontWithScore.AddComponent<NGUIFadeTween>();
		bar.petPrefab = New<PetFlyingLogic>("Pet", null, false).gameObject;
		bar.petTarget = New("PetTarget", anchor.gameObject);
	}
}
