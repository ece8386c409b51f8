/*
 * Checks the smaller screen parts one at a time, some inside a started level and some on bare
 * objects built with new GameObject or GameScreen.New, stepping frames with Host and reading
 * labels, sprites, flags and PlayerPrefs back.
 */
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void FpsCounterShowsTheRateEveryHalfSecond()
	{
		// Frames of an eighth of a second: after three (0.375 s) no rate shows, and the fourth
		// reaches half a second, so 4 frames over 0.5 s give 8.
		new GameObject("FPS").AddComponent<GUIText>().gameObject.AddComponent<ShowFPS>();
		for (int i = 0; i < 3; i++)
		{
			Host.RunFrame(1f / 8f);
		}
		Assert.Null(GameObject.Find("FPS").guiText.text);
		Host.RunFrame(1f / 8f);
		Assert.Equal("FPS 8.00", GameObject.Find("FPS").guiText.text);
	}

	[Fact]
	public void ToolBarLocksSlotsBelowTheirLevelAndShowsOwnedCountsOrTheAddButton()
	{
		// At level 3 with two bombs owned, the first slot is open and shows the count, while the
		// second stays locked and its click gives a toast naming level 11.
		PlayerPrefs.SetInt(CoinDbo.KEY_TOOL_BOMB, 2);
		StartLevel(3, 10);
		Transform bar = Level.bottomShop.transform;

		Assert.False(bar.Find("ShopItem1").Find("Lock").gameObject.activeSelf);
		Assert.Equal("2", Text(bar.gameObject, "Price1"));
		Assert.True(bar.Find("ShopItem2").Find("Lock").gameObject.activeSelf);
		Assert.True(BottonShowTeach.isItm1);
		// With none owned, the count hides and the add button shows on the next frame.
		PlayerPrefs.SetInt(CoinDbo.KEY_TOOL_BOMB, 0);
		Host.RunFrame(1f / 60f);
		Assert.True(bar.Find("ShopItem1").Find("Add").gameObject.activeSelf);
		Assert.False(bar.Find("Price1").gameObject.activeSelf);

		bar.Find("ShopItem2").gameObject.SendMessage("OnClick");
		Assert.Contains("showToast(This item will be useable after level 11)", AndroidJavaObject.calls);
	}

	[Fact]
	public void EachToolIsGrantedOnceOnTopOfWhatIsOwnedAndItsTutorialFlagged()
	{
		StartLevel(3, 10);
		string[] tools = { CoinDbo.KEY_TOOL_BOMB, CoinDbo.KEY_TOOL_THUNDER, CoinDbo.KEY_TOOL_BALLOON, CoinDbo.KEY_TOOL_BULLDOZER };
		// Each tool has its own level, where one is added to the three owned and only its tutorial
		// is flagged; returning to level index 7 grants no second bomb.
		int[] levels = { 8, 12, 14, 16 };
		for (int i = 0; i < 4; i++)
		{
			PlayerPrefs.SetInt(tools[i], 3);
			LoadingController.gameStatus.currentLevel = levels[i] - 1;
			Run(0.05f);
			Assert.Equal(4, PlayerPrefs.GetInt(tools[i], 0));
			Assert.Equal(new[] { i == 0, i == 1, i == 2, i == 3 }, new[] { BottonShowTeach.isItm1, BottonShowTeach.isItm2, BottonShowTeach.isItm3, BottonShowTeach.isItm4 });
		}
		LoadingController.gameStatus.currentLevel = 7;
		Host.RunFrame(1f / 60f);
		Assert.Equal(4, PlayerPrefs.GetInt(CoinDbo.KEY_TOOL_BOMB, 0));
	}

	[Fact]
	public void ToolTutorialShowsOnceTheStartIsOverAndNeverAgainOncePassed()
	{
		StartLevel(3, 10);
		BottonShowTeach teach = GameObject.Find("Teach").GetComponent<BottonShowTeach>();
		Assert.False(teach.HandMoveObj1.activeSelf);
		// Three frames after the start the tips dialog, its animation and the hand appear.
		Run(0.05f);

		Assert.True(teach.Tips_Obj.activeSelf);
		Assert.Equal("Move_it_to_get_a_line_blast", teach.Tips_Obj.transform.Find("Sprite (tips)").GetComponent<UISprite>().spriteName);
		Assert.Equal("ShowTipsDialogs", teach.Tips_Obj.GetComponent<Animation>().playing);
		Assert.True(teach.HandMoveObj1.activeSelf);
		Assert.Equal("4", GameObject.Find("Spritehei").GetComponent<UISprite>().spriteName);

		// Once isPast is set, 5 is saved under s1, the hand hides and the tips move to y 2500.
		BottonShowTeach.isPast = true;
		Run(0.05f);
		Assert.Equal(5, PlayerPrefs.GetInt("s1", 0));
		Assert.False(teach.HandMoveObj1.activeSelf);
		Assert.Equal(2500f, teach.Tips_Obj.transform.localPosition.y);
	}

	[Fact]
	public void BubbleShowsItsChildrenThenGoesWhenChildless()
	{
		GameObject bubble = new GameObject("Bubble");
		bubble.AddComponent<BubbleAutoDestroyScript>();
		// Both children start inactive; startBubble shows them and leaves the bubble at scale
		// 0.001.
		GameObject[] children = { GameScreen.New("A", bubble, false), GameScreen.New("B", bubble, false) };
		bubble.SendMessage("startBubble");
		Run(0.25f);
		Assert.True(children[0].activeSelf && children[1].activeSelf);
		Assert.Equal(0.001f, bubble.transform.localScale.x);

		// Destroying the children removes the bubble on the next frame, not at once.
		Object.Destroy(children[0]);
		Object.Destroy(children[1]);
		Assert.True(bubble != null);
		Host.RunFrame(1f / 60f);
		Assert.True(bubble == null);
	}

	[Fact]
	public void PieceIconCountsBlinksItsFrameAtOneAndShowsItsPiece()
	{
		GameObject icon = new GameObject("Icon");
		BunIconController controller = icon.AddComponent<BunIconController>();
		UILabel label = GameScreen.New<UILabel>("LabelNumber", icon);
		UISlicedSprite frame = GameScreen.New<UISlicedSprite>("SlicedSpritePanel", icon);
		UISprite face = GameScreen.New<UISprite>("SpriteFace", icon);
		UISprite expression = GameScreen.New<UISprite>("SpriteExp", icon);
		Run(0.05f);

		// A count of 1 writes the label and starts a blink that changes the frame's green channel;
		// a count of 2 stops it and restores 1.
		controller.NumberCount = 1;
		Assert.Equal("1", label.text);
		Run(0.1f);
		Assert.True(controller.IsBlink);
		Assert.NotEqual(1f, frame.color.g);
		controller.NumberCount = 2;
		Assert.False(controller.IsBlink);
		Assert.Equal(1f, frame.color.g);

		// Type 2 uses bun sprites by default; with imageType 1, type 3 uses a shape sprite tinted
		// with red 0.863.
		controller.SetBunType(2);
		Assert.Equal("bun-C", face.spriteName);
		Assert.Equal("expression-L-0", expression.spriteName);
		controller.imageType = 1;
		controller.SetBunType(3);
		Assert.Equal("shape3", face.spriteName);
		Assert.Equal(0.863f, face.color.r);
	}

	[Fact]
	public void ScoreLabelsPunchFadeAndGoThenTheScoreShowsAndThePetFlies()
	{
		GameScreen.Build();
		BunLabelBarController bar = GameObject.Find("LabelBar").GetComponent<BunLabelBarController>();
		bar.labelFontWithScore.GetComponent<UILabel>().text = "+0";
		Run(0.05f);
		LoadingController.gameStatus.totalScore = 70;

		// With the flag set 40 points show as +20X2, without it 30 shows as +30; both labels
		// punch, fade by 0.8 s and are gone by 1.4 s, when the score shows 70.
		bar.AddScoreLabel(new Vector3(320, 480, 0), 40, 1, true);
		bar.AddScoreLabel(new Vector3(320, 480, 0), 30, 1, false);
		UILabel doubled = bar.transform.GetChild(0).GetComponent<UILabel>();
		Assert.Equal("+20X2", doubled.text);
		Assert.Equal("+30", bar.transform.GetChild(1).GetComponent<UILabel>().text);
		Run(0.1f);
		Assert.NotEqual(25f, doubled.transform.localScale.x);
		Run(0.7f);
		Assert.True(doubled.alpha < 1f);
		Run(0.6f);
		Assert.Equal(0, bar.transform.childCount);
		Assert.Equal("70", GameObject.Find("Score").GetComponent<UILabel>().text);

		// The pet reaches the target's height within a second and is then hidden.
		bar.PetFlyToTarget(new Vector3(0, 0, 0));
		GameObject pet = bar.transform.GetChild(0).gameObject;
		Run(1f);
		Assert.Equal(bar.petTarget.transform.position.y, pet.transform.position.y);
		Assert.False(pet.activeSelf);
	}
}
