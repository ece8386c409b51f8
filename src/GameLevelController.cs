/*
 * Runs one level of a grid-based bun puzzle scene. At start it fits the cameras to the screen's
 * aspect ratio, loads the current level's board from a JSON resource and passes its size to
 * BunTableController, then polls an outside coin balance every second. Each frame, Update fades
 * the dark overlays and maps Menu/Escape to the pause button. Once LoadingController reports no
 * buns moving, Update picks stage clear, an offer to buy three extra steps for 100 coins, or game
 * over. Those outcomes show animated panels, save scores in PlayerPrefs and call methods on the
 * Android activity, with state shared through LoadingController's static fields and the private
 * gameOver and isBuyStep flags.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using UnityEngine;

public class GameLevelController : MonoBehaviour
{

    /// <summary>
    /// Overwritten with LoadingController.gameStatus.currentLevel each time EnterGameNextLevel
    /// runs; NowGridLevel exposes it.
    /// </summary>
    public int nowGridIndex = 1;
    /// <summary>
    /// Reference layout: a 640-pixel-wide screen with a 5-pixel board margin on each side and buns
    /// drawn 82 pixels wide; grid cell width and bun scale are derived from these.
    /// </summary>
    public int normalBunWidth = 82;
    public int normalScreenWidth = 640;
    public int normalBoardWidth = 5;
    public GameObject starLabel;
    public GameObject starText;
    public GameObject coinLabel;
    public GameObject coinText;
    public GameObject highscoreLable;
    public GameObject highscoreText;
    public GameObject google;
	public UIButton firstBtn;
	public UIButton secondBtn;
	public UIButton thirdBtn;
    public UIFilledSprite _filledsprite;
    public UIFilledSprite _filledaprite2;
	public UIFilledSprite _filledsprite3;
    /// <summary>
    /// Alpha values of the three dark overlays, each raised by Update toward 0.75 at its own
    /// per-frame rate; nothing here lowers them again.
    /// </summary>
    private float _colourtint;
    private float _colourtint2;
    private float _colourtint3;

    public int normalBoardBottomPos;
    public Camera gameCamera2D;
    public Animation stepAni;
    public GameObject panelStageClear;
    public GameObject panelGameMenu;
    public GameObject panelGameOver;
    public GameObject panelStepTip;
    public GameObject bottomShop;
    private GameObject goBtnMenu;
    private UILabel bombText;
    private UILabel crossText;
    private UILabel colourText;
    private UILabel bulldozerText;

	public UIWidget firstStar;
	public UIWidget secondStar;
	public UIWidget thirdStar;
	
	/// <summary>
	/// Raised one after another by StarEffect after stage clear; nothing in this class clears them.
	/// </summary>
	public static bool isFirstStar;
	public static bool isSecondStar;
	public static bool isThirdStar;

    /// <summary>
    /// Local coin store; getCoins adds to it, and both step-purchase methods check for or spend 100
    /// coins from it.
    /// </summary>
    private CoinDbo dbo = new CoinDbo();

    /// <summary>
    /// Per-layout sizes with columns first and rows second, matching the argument order
    /// EnterGameNextLevel uses; Awake replaces the third and fourth values (cell width and bun
    /// scale) from the reference layout.
    /// </summary>
    public static GameSizeItem[] gsItems = {
		new GameSizeItem(8,9,100f,0.390625f,7),
		  new GameSizeItem(8,9,100f,0.390625f,7),
		  new GameSizeItem(8,16,100f,0.390625f,7),

		  new GameSizeItem(5, 5, 85.71429f, 0.33482143f, 5), 
		  new GameSizeItem(7, 7, 85.71429f, 0.33482143f, 7),
		  new GameSizeItem(5, 5, 85.71429f, 0.33482143f, 6),
		  new GameSizeItem(6, 6, 85.71429f, 0.33482143f, 7), 
         
    };

    private static GameLevelController instance = null;
    public static GameLevelController Instance
    {
        get { return instance; }
    }

    public Camera GameCamera
    {
        get { return gameCamera2D; }
    }

    public int NowGridLevel
    {
        get { return nowGridIndex; }
    }

    /// <summary>
    /// Keeps a single controller: a second instance removes only its own component, not its
    /// GameObject, and leaves the existing instance in place.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this);
            return;
        }
        instance = this;

        // gsItems is static, so every controller that wakes recomputes the same shared entries
        // from its own inspector values.
        for (int i = 0; i < gsItems.Length; ++i)
        {
            // Integer division: gridWidth comes out whole. With the defaults, 8 columns give
            // (640 - 5*2) / 8 = 78 pixels, and bunScale is 78 / 82.
            gsItems[i].gridWidth = (normalScreenWidth - normalBoardWidth * 2) / gsItems[i].columns;
            gsItems[i].bunScale = gsItems[i].gridWidth / normalBunWidth;
        }
        // Update's fade steps are fixed per frame, so this rate sets how fast the overlays darken.
        Application.targetFrameRate = 60;
    }

    // Use this for initialization
	void Start ()
    {
      // Optional debug label; each aspect-ratio branch writes the detected ratio and resolution
      // into it only when it exists.
      GameObject goInfoLabel = GameObject.Find("TestNumberC");
	  UILabel	infoLabel =null;
		
		
		// The four shop price labels are located by child name under bottomShop; a missing child
		// stops Start at this point.
		bombText=bottomShop.transform.FindChild("Price1").GetComponent<UILabel>();
		crossText=bottomShop.transform.FindChild("Price2").GetComponent<UILabel>();
		colourText=bottomShop.transform.FindChild("Price3").GetComponent<UILabel>();
		bulldozerText=bottomShop.transform.FindChild("Price4").GetComponent<UILabel>();
		
     
	  shadeBackGround.enabled = false;
      if (null != goInfoLabel)
      {
          infoLabel = goInfoLabel.GetComponent<UILabel>();
      }

        // Defaults used for any ratio without its own case: a 60-degree field of view and a camera
        // z of 0.
        float fieldOfView=60f;
        float zAdd=0f;
        
        ScreenAspectRatio ratio = SyvolinHelper.GetScreenAspectRatio();
        switch(ratio)
        {
        case ScreenAspectRatio.AR_16_10_1920x1200:
            if (null != infoLabel)
            {
               infoLabel.text = "Android 16:10 W="+Screen.width+" H="+Screen.height;
            }
            fieldOfView=63.25f;
            zAdd=-30.6f;
            break;
        case ScreenAspectRatio.AR_16_9_1024x600:
                if (null != infoLabel)
                {
                   infoLabel.text = "Android 1024x600 W="+Screen.width+" H="+Screen.height;
                }
                fieldOfView=66.5f;
                zAdd=-62f;
            break;
		case  ScreenAspectRatio.AR_3_2_1184x720:
			fieldOfView=68.8f;
			zAdd=-42f;
		break;
        case ScreenAspectRatio.AR_16_9_854x480_960x540_1280x720_1920x1080_1024x576:
                if (null != infoLabel)
                {
                   infoLabel.text = "Android 16:9 W="+Screen.width+" H="+Screen.height;
                }
                fieldOfView=68.8f;
                zAdd=-84f;
        break;
        case ScreenAspectRatio.AR_3_2_480x320_960x640:
                if (null != infoLabel)
                {
                   infoLabel.text = "Android 3:2 W="+Screen.width+" H="+Screen.height;
                }
            break;
        case ScreenAspectRatio.AR_4_3_640x480_1024x768:
                if (null != infoLabel)
                {
                   infoLabel.text = "Android 4:3 W="+Screen.width+" H="+Screen.height;
                }
            break;
        case ScreenAspectRatio.AR_5_4_1280x1024:
                if (null != infoLabel)
                {
                   infoLabel.text = "Android 5:4 W="+Screen.width+" H="+Screen.height;
                }
            break;
		case  ScreenAspectRatio.AR_5_3_800x480:
			if (null != infoLabel)
			{
   			 	infoLabel.text = "Android 5:3 W="+Screen.width+" H="+Screen.height;
			}
			fieldOfView=68.4f;
			zAdd=-52f;
			break;	
        case ScreenAspectRatio.AR_Unknown:
        default:
                if (null != infoLabel)
                {
                    infoLabel.text = "Android Unknown W=" + Screen.width + " H=" + Screen.height;
                }
                break;
        }        
        Debug.Log("info:"+zAdd);
        Camera[] cameras = Camera.allCameras;
        // The two named 3D cameras are moved along z and keep their field of view; every other
        // camera, including UI cameras, gets the new field of view instead.
        foreach (Camera cam in cameras)
        {
            if (cam.name.Equals("Camera-Game-3D") ||cam.name.Equals("Camera-Game-Frame"))
            {
                Vector3 vc = cam.transform.position;
                cam.transform.position = new Vector3(vc.x,vc.y,zAdd);
            }
            else
            {
                cam.fieldOfView=fieldOfView;
            }
        }

        // Loads and shows the board before coin polling starts; the first poll runs 2 seconds
        // later and then once per second.
        EnterGameNextLevel();
        Debug.Log("begin,getCoins");
            InvokeRepeating("getCoins", 2.0f, 1.0f);
	}

    /// <summary>
    /// Moves any positive balance reported by MainMenuController into the local store and then
    /// consumes that same amount there, so each coin is counted once.
    /// </summary>
    public void getCoins()
    {
        int num = MainMenuController.GetInstance().queryCoin();
        if (num > 0)
        {
            dbo.AddCoin(num);
            MainMenuController.GetInstance().consumeCoin(num);
        }
    }
    bool _isDark;
    bool isBuyStep;
	float shadeAlpha=0f;
    // Update is called once per frame
    void Update()
    {
        // Each fade climbs by a fixed step per frame and clamps at 0.75; at 0.02 per frame that
        // takes 38 frames, about 0.6 s at 60 fps.
        if (_isDark)
        {
            _colourtint += 0.02F;
            if (_colourtint > 0.75f)
            {

                _colourtint = 0.75f;
            }
            _filledsprite.color = new Vector4(0, 0, 0, _colourtint);
        }
        if (shadeBackGround.enabled == true)
        {
            _colourtint2 += 0.01F;
            if (_colourtint2 > 0.75f)
            {

                _colourtint2 = 0.75f;
            }
            _filledaprite2.color = new Vector4(0, 0, 0, _colourtint2);

        }
        // This overlay fades only while an active object with this name exists, since
        // GameObject.Find returns only active objects.
        if (GameObject.Find("DarkLayer-FullScreen1") != null)
        {
            _colourtint3 += 0.015F;
            if (_colourtint3 > 0.75F)
            {

                _colourtint3 = 0.75F;
            }
            _filledsprite3.color = new Vector4(0, 0, 0, _colourtint3);
        }
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            // The Menu key works only after SetEnableMenuButton has found the button group; Escape
            // has no such check.
            if (goBtnMenu != null && LoadingController.gameStatus.playStatus == PlayStatus.Play)
            {
                SyvolinHelper.CallAnimationOnClickWithUIButton("Button_ShowMenu");
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LoadingController.gameStatus.playStatus == PlayStatus.Play)
            {
                SyvolinHelper.CallAnimationOnClickWithUIButton("Button_ShowMenu");
            }
        }
        // A death is acted on only after all buns have stopped; setting Failed straight after
        // keeps OnGameOver from running again on the next frame.
        if (LoadingController.gameStatus.playStatus == PlayStatus.Die && LoadingController.runningBunCount == 0)
        {
            OnGameOver();
            LoadingController.gameStatus.playStatus = PlayStatus.Failed;
        }
        // A settled board in Play state is judged once per level: gameOver is a one-shot latch
        // cleared here and re-armed by EnterGameNextLevel and OnBuyStep.
        if (LoadingController.gameStatus.playStatus == PlayStatus.Play && LoadingController.runningBunCount == 0)
        {
            bool isAllDone = true;
            foreach (TargetValue tv in LoadingController.gameTarget.List)
            {
                // A target counts as done only when its Rest is not below its Total; one unmet
                // target blocks the clear.
                if (tv.Total - tv.Rest > 0)
                {
                    isAllDone = false;
                }
            }

            // Out of steps with targets met gives a clear; out of steps with targets unmet offers
            // the step purchase; with steps left, only met targets end the level.
            if (LoadingController.gameTarget.Rest <= 0)
            {
                Debug.Log("<=0");
                if (isAllDone && gameOver)
                {
                    gameOver = false;
                    OnGameStageClear();
                }
                else if (gameOver)
                {
                    Debug.Log("Buy step");
                    OnShowPayForStepDialog();
                    gameOver = false;
                }

            }
            else
            {
                if (isAllDone && gameOver)
                {
                    gameOver = false;
                    OnGameStageClear();
                }
            }

        }

		// Fades the shade in 0.02 per frame until the threshold is passed, so the last step can
		// overshoot it slightly.
		if(shadeBackGround.enabled == true && shadeAlpha<=0.78431f)
		{
			shadeAlpha+=0.02f;
			shadeBackGround.alpha = shadeAlpha;
		}


    }

    /// <summary>
    /// Turns the front UI camera on or off by name; does nothing if the object or its Camera
    /// component is absent.
    /// </summary>
    public void SetEnableFontCamera(bool isEnabled)
    {
        Debug.Log("SetEnableFontCamera" + isEnabled);
        GameObject camera = GameObject.Find("Camera-UIRoot3D-Front");
        if (null != camera)
        {
            Camera uiCamera = camera.GetComponent<Camera>();
            if (null != uiCamera)
            {
                uiCamera.enabled = isEnabled;
            }
        }
    }

    public bool GetFontCameraEnable()
    {
        GameObject camera = GameObject.Find("Camera-UIRoot3D-Front");
        if (null != camera)
        {
            Camera uiCamera = camera.GetComponent<Camera>();
            if (null != uiCamera)
            {
                return uiCamera.enabled;
            }
        }
        return false;
    }



    #region Level Handle

    /// <summary>
    /// The group is cached on first lookup because GameObject.Find cannot find it again once it has
    /// been deactivated; after that, hiding and showing it keeps working.
    /// </summary>
    public void SetEnableMenuButton(bool isEnable)
    {
        if (null == goBtnMenu)
        {
            goBtnMenu = GameObject.Find("Group-GameButtonSuspend");
        }
        if (null != goBtnMenu)
        {
            goBtnMenu.SetActive(isEnable);
        }
    }

    /// <summary>
    /// Rates by remaining steps. With Total 20: Rest 5 gives 2 stars (5 &gt;= 4 but not &gt;= 10),
    /// Rest 10 gives 3. A negative Rest matches no branch and leaves stars as it was.
    /// </summary>
    public void SetGameStars()
    {
        int now = LoadingController.gameTarget.Rest;
        int total = LoadingController.gameTarget.Total;
        if (now >= 0)
        {
            LoadingController.gameStatus.stars = 1;
        }
        if (now >= total * 0.2)
        {
            LoadingController.gameStatus.stars = 2;
        }
        if (now >= total * 0.5)
        {
            LoadingController.gameStatus.stars = 3;
        }
    }

    /// <summary>
    /// Stars must be set before StarEffect starts, because the coroutine reads them to choose its
    /// timing.
    /// </summary>
    public void OnGameStageClear()
    {
        SetGameStars();
        shadeBackGround.enabled = true;
        if (!panelStageClear.activeSelf)
        {
            StartCoroutine(StarEffect());
            SetEnableFontCamera(true);
            SetEnableMenuButton(true);
            SyvolinHelper.CallAnimationOnClickWithUIButton("Button-StageClear_Show");
        }
        // currentGameCount is shared with OnGameOver, so every third finished game, won or lost,
        // shows the table screen.
        LoadingController.currentGameCount++;
        onGamePause();

        ulong nowScore = LoadingController.gameStatus.totalScore;
        // Scores are kept in PlayerPrefs as decimal strings and parsed as ulong; the top score is
        // replaced only when beaten, while the total always accumulates and is then uploaded.
        ulong topScore = ulong.Parse(PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0"));
        if (nowScore > topScore)
        {
            PlayerPrefs.SetString(Const.KEY_TOP_SCORE, "" + nowScore);
        }
        ulong totalScore = ulong.Parse(PlayerPrefs.GetString(Const.KEY_TOTAL_SCORE, "0"));
        totalScore += nowScore;
        PlayerPrefs.SetString(Const.KEY_TOTAL_SCORE, totalScore + "");
        GameWinHighScore.text = PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0");
        UploadTotalScore(PlayerPrefs.GetString(Const.KEY_TOTAL_SCORE, "0"));

        if (LoadingController.currentGameCount % 3 == 0)
        {
            showTableScreen(4.0f);
        }

        Debug.Log("OnGameStageClear" + LoadingController.currentGameCount + "  " + LoadingController.currentGameStopCount + "  " + LoadingController.gameStatus.currentLevel + "  " + LoadingController.gameStatus.totalLevel);
    }

    /// <summary>
    /// Reveals stars by setting the static flags after staged waits: the first at 1.55 s, then each
    /// later one 0.35 s or 0.4 s apart, depending on the star count.
    /// </summary>
    private IEnumerator StarEffect()
    {
        if (LoadingController.gameStatus.stars == 1)
        {
            yield return new WaitForSeconds(1.55f);
			isFirstStar=true;
        }
        else if (LoadingController.gameStatus.stars == 2)
        {
			yield return new WaitForSeconds(1.55f);
			isFirstStar=true;
			yield return new WaitForSeconds(0.35f);
			isSecondStar=true;
			yield return new WaitForSeconds(0.35f);
        }
        else if (LoadingController.gameStatus.stars == 3)
        {
			yield return new WaitForSeconds(1.55f);
			isFirstStar=true;
			yield return new WaitForSeconds(0.4f);
			isSecondStar=true;
			yield return new WaitForSeconds(0.4f);
			isThirdStar=true;
			yield return new WaitForSeconds(0.85f);
        }
    }

    /// <summary>
    /// Hides the front UI camera right away, but shows the menu button only after a 2-second delay.
    /// </summary>
    public void OnGameTableLoaded()
    {
        SetEnableFontCamera(false);
        StartCoroutine(SetEnableMainButtonByDelay(true, 2.0f));
    }

    private IEnumerator SetEnableMainButtonByDelay(bool enabled, float delay)
    {
        yield return new WaitForSeconds(delay);
        SetEnableMenuButton(enabled);

    }

    public void OnGameTableUnloaded()
    {
    }

    /// <summary>
    /// Called when the clear panel has finished showing; the Clear status keeps Update from judging
    /// the board again.
    /// </summary>
    public void OnStageClearShowed()
    {
        LoadingController.gameStatus.playStatus = PlayStatus.Clear;
        iTween.Stop();
        DialogStageClearController.Instance.OnDialogAnimationStop();
    }

    public void OnFreeCoinClose()
    {
    }

    /// <summary>
    /// Only one purchase is allowed per level: isBuyStep stays true after an offer, so running out
    /// again goes straight to Die, and Update then turns that into game over.
    /// </summary>
    public void OnShowPayForStepDialog()
    {
        Debug.Log("OnShowPayForStepDialog");
        if (!isBuyStep && dbo.CoinNum() >= 100)
        {
                isBuyStep = true;
                Animation ani2 = panelStepTip.GetComponent<Animation>();

                panelStepTip.gameObject.SetActive(true);

                // A purchase left the speed negative; the show plays forward.
                ani2["ShowDialogs"].speed = 1f;
                ani2.Play("ShowDialogs");
                _isDark = true;

                // Buying matches neither Update check, so the board is not judged while the dialog
                // is open.
                LoadingController.gameStatus.playStatus = PlayStatus.Buying;
                Debug.Log("OnBuyStep:" + LoadingController.gameStatus.playStatus);
        }
        else
        {
                isBuyStep = false;
                LoadingController.gameStatus.playStatus = PlayStatus.Die;
        }
    }

    /// <summary>
    /// On success the hide animation plays, three steps are added to both Total and Rest so later
    /// star ratios stay consistent, and gameOver is re-armed so Update judges the board again.
    /// Without 100 coins the player dies.
    /// </summary>
    public void OnBuyStep()
    {
        Debug.Log("OnBuyStep");
        if (dbo.ConsumeCoin(100))
        {
            Animation ani2 = panelStepTip.GetComponent<Animation>();
            // Negating the speed plays the same show animation backwards to hide the dialog.
            ani2["ShowDialogs"].speed = ani2["ShowDialogs"].speed * -1;
            ani2.Play();

            LoadingController.gameTarget.Total += 3;
            LoadingController.gameTarget.Rest += 3;
            gameOver = true;
            print("1212121212");
            LoadingController.gameStatus.playStatus = PlayStatus.Play;
        }
        else
        {
            LoadingController.gameStatus.playStatus = PlayStatus.Die;
        }
    }

    public void OnPopupMenuHided()
    {
        onGameAgain();
        SetEnableFontCamera(true);
    }

    /// <summary>
    /// Parks the tip panel far off-screen and sets Die after 0.2 s, which lets Update run the
    /// game-over path.
    /// </summary>
    public void OnPayForStepTipClosed()
    {
        SetEnableFontCamera(false);
        panelStepTip.transform.position = new Vector3(-4000, 0, 831);
        StartCoroutine(PayStepTipDelay());
    }

    public IEnumerator PayStepTipDelay()
    {
        Debug.Log("PayStepTipDelay");
        yield return new WaitForSeconds(0.2f);
        LoadingController.gameStatus.playStatus = PlayStatus.Die;

    }

    #endregion


    #region Menu Handle

    /// <summary>
    /// Fills in the final score and shows the game-over panel only if it is not already active; the
    /// counting, ad and score steps below run on every call.
    /// </summary>
    public void OnGameOver()
    {
        shadeBackGround.enabled = true;
        if (!panelGameOver.activeSelf)
        {
            GameObject scoreValue = panelGameOver.transform.Find("DialogBox").transform.Find("TotalStarNumber").gameObject;
            scoreValue.GetComponent<UILabel>().text = LoadingController.gameStatus.totalScore.ToString();
            SetEnableFontCamera(true);

            SetEnableMenuButton(true);
            SyvolinHelper.CallAnimationOnClickWithUIButton("Button-GameOver_Show");
        }

		LoadingController.currentGameCount++;
        if (LoadingController.currentGameCount % 3==0)
        {
                showTableScreen(1.0f);
        }
		onGamePause();

        ulong nowScore = LoadingController.gameStatus.totalScore;
        ulong topScore = ulong.Parse(PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0"));
        if (nowScore > topScore)
        {
            PlayerPrefs.SetString(Const.KEY_TOP_SCORE, "" + nowScore);
        }
        GameOverHighScore.text = PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0");
        Debug.Log("gameOver");
    }

	public void OnGameOverShowed()
	{
		LoadingController.gameStatus.playStatus = PlayStatus.Failed;
		iTween.Stop();
	}

	public void OnGameOverHided()
	{
	}

    public void OnPopupMenuShowed()
	{
	}

    public void OnButtonClick_GetOneTip()
    {
    }

    /// <summary>
    /// Pauses use their own counter, so every third pause also shows the table screen after 1 s.
    /// </summary>
    public void OnButtonClick_ShowMenu()
    {
        Debug.Log("OnButtonClick_ShowMenu");
        GameObject pauseMenu = GameObject.Find("Panel-PopupMenu");
        if (null != pauseMenu)
        {
            pauseMenu.SetActive(true);
        }
        LoadingController.currentGameStopCount++;
        if (LoadingController.currentGameStopCount % 3==0)
        {
                showTableScreen(1.0f);
        }
        onGamePause();

        PauseHighScore.text = PlayerPrefs.GetString(Const.KEY_TOP_SCORE, "0");
    }

    #endregion


    #region Time Event



    public void OnGameTimeOut()
    {
    }

    #endregion



    #region Other Handle

    private void OnSliderChange(float val)
    {
    }



    #endregion

    /// <summary>
    /// Called from Start and after each clear. In Next state it advances the level first, then
    /// records the 1-based level reached for analytics and loads board/board.N with N =
    /// currentLevel + 1, so level 0 reads board/board.1.
    /// </summary>
    public void EnterGameNextLevel()
    {
        if (LoadingController.gameStatus.playStatus == PlayStatus.Next)
        {
            LoadingController.gameStatus.currentLevel++;
            LoadingController.isTargetBarShow = false;
            BunTableController.Instance.gameAnimation();
        }

        // The stored top level and the logged events use the 1-based number; the top-level event
        // is sent only the first time a level is reached.
        int current_top_level = PlayerPrefs.GetInt("Current_Top_Level", -1);
        int current_level = LoadingController.gameStatus.currentLevel + 1;
        if (current_level > current_top_level)
        {
            PlayerPrefs.SetInt("Current_Top_Level", current_level);
            MainMenuController.GetInstance().logEvent("current_top_level_" + current_level);
        }
        MainMenuController.GetInstance().logEvent("current_level_" + current_level);
        Debug.Log("current:" + current_level);

        LoadingController.gameStatus.playStatus = PlayStatus.Loading;
        nowGridIndex = LoadingController.gameStatus.currentLevel;            
        string strPath = "board/board." + (nowGridIndex + 1);
        Debug.Log("Path:" + strPath);
        TextAsset ta = (TextAsset)Resources.Load(strPath);
        // The board JSON must contain integer "row" and "col" entries.
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(ta.text);
        int rowsC = (int)jd["row"];
        int colmC = (int)jd["col"];

	    	// The division is integer before the float conversion: 8 columns give 630 / 8 = 78,
	    	// not 78.75, and bunScale is then 78 / 82, about 0.95.
	    	float gridWidth = (normalScreenWidth - normalBoardWidth * 2) / colmC;
	        float bunScale = gridWidth / normalBunWidth;
        GameSizeItem gsItem = new GameSizeItem(colmC, rowsC, gridWidth, bunScale, 5);
        LoadingController.gameSize = gsItem;
        BunTableController.Instance.SetGameTableSize(gsItem);
        UserDataController.Instance.BeginNewGame();
        BunTableController.Instance.ShowGameTable();
        BunTableController.Instance.StartGameTable();

        // Resetting the counters before the scroll-down check matters: Update treats
        // runningBunCount 0 as settled.
        LoadingController.runningBunCount = 0;
        LoadingController.curRowIndex = 0;
        gameOver = true;
        isBuyStep = false;
        // Tall boards start scrolled: the table is moved down by one row height per row beyond the
        // visible count over 3 seconds. For example, if rows were 16 and the visible count 9, it
        // would move 7 rows, with curRowIndex 6.
        if (gsItem.rows > Const.SCREEN_ROWS_COUNT)
        {
            GameObject bunTable = GameObject.Find("BunTable");
            Vector3 prePos = bunTable.transform.position;

            GridCell lc = BunTableController.Instance.GetGridCellByXY(0, 0);
            GridCell lc2 = BunTableController.Instance.GetGridCellByXY(0, 1);
            // Row height is measured from the live positions of the first two cells in column 0,
            // so the table must be shown before this point.
            LoadingController.bunHeight = lc2.Bun.transform.position.y - lc.Bun.transform.position.y;
            Debug.Log("bunHeight" + LoadingController.bunHeight);
            float posLength = LoadingController.bunHeight * (gsItem.rows - Const.SCREEN_ROWS_COUNT);




            Vector3 nowPos = new Vector3(prePos.x, prePos.y - posLength, prePos.z);
            LoadingController.gameStatus.playStatus = PlayStatus.Moving;
            LoadingController.curRowIndex = gsItem.rows - Const.SCREEN_ROWS_COUNT - 1;

            BunTableController.Instance.MoveToPosition(bunTable, nowPos, 3.0f);
        }

        SetEnableMenuButton(true);
    }

    /// <summary>
    /// Leaving goes through the Loading scene, which then opens the scene named in targetSceneName.
    /// </summary>
    private void SaveAndQuitGameWithPlaying()
    {
        iTween.Stop();
        LoadingController.targetSceneName = "LevelMain";
        Application.LoadLevel("Loading");
    }

    private void SaveAndQuitGame()
    {
        LevelsStore levelsStore = new LevelsStore();
        levelsStore.SaveGameStar();
        iTween.Stop();

        LoadingController.targetSceneName = "Levels";
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// One-shot latch for Update's end-of-level check; starts true and is re-armed for each level.
    /// </summary>
    private bool gameOver = true;
    /// <summary>
    /// The next level starts after a 0.2 s delay, while the shade is hidden and the native side is
    /// resumed at once.
    /// </summary>
    public void OnStageClearHided()
    {
        StartCoroutine(StartNextLevelGame());
		shadeBackGround.enabled = false;
        onGameAgain();
		BottonShowTeach.isAnimationOver = false;
		StartCoroutine(setShadeBackGround());
    }
    public IEnumerator StartNextLevelGame()
    {
        yield return new WaitForSeconds(0.2f);
        UserDataController.Instance.SaveGameStar();
        LoadingController.gameStatus.playStatus = PlayStatus.Next;
        EnterGameNextLevel();
    }

    /// <summary>
    /// Application.LoadLevel runs at the end of the frame, so the lines after it still run in this
    /// scene.
    /// </summary>
    private IEnumerator SaveAndQuitGameStageClear()
    {
        yield return new WaitForSeconds(0f);
        UserDataController.Instance.SaveGameStar();  
		SaveAndQuitGame();
		StartCoroutine(setShadeBackGround());
		PlayerPrefs.SetString("game_tips", "false");
		onGameAgain();
    }
    private IEnumerator QuitGame()
    {
        yield return new WaitForSeconds(0f);
        LoadingController.gameStatus.playStatus = PlayStatus.Retry;
        LoadingController.targetSceneName = "EasyClixClassic";
        Application.LoadLevel("Loading");
		StartCoroutine(setShadeBackGround());
		PlayerPrefs.SetString("game_tips", "false");
		onGameAgain();
    }

	/// <summary>
	/// Waits one frame, then hides the shade.
	/// </summary>
	public IEnumerator setShadeBackGround()
	{
		yield return new WaitForSeconds(0f);
		shadeBackGround.enabled = false;
	}

    void OnApplicationPause(bool pause)
    {
    }

    

	public UISprite shadeBackGround;
    public GameObject _filledsprite3father;
    public UILabel GameWinHighScore;
    public UILabel GameOverHighScore;
    public UILabel PauseHighScore;

    public void ButtonQuitApp()
    {
    }
    #region Android Activity





    public void showTableScreen(float s)
    {
        StartCoroutine(tableScreen(s));
    }
    /// <summary>
    /// Calls a method on the current Android activity through UnityPlayer, so it works only in an
    /// Android player.
    /// </summary>
    public IEnumerator tableScreen(float s)
    {
        yield return new WaitForSeconds(s);
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showTableScreen", "");
    }

    public void onGameAgain()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("onGameResume", "");
    }

    /// <summary>
    /// Shows MainMenuController's animation page; the Java handles fetched here are not used.
    /// </summary>
    public void onGamePause()
    {
        Debug.Log("onGamePause");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        MainMenuController.GetInstance().showAnimPage();
    }

	/// <summary>
	/// Sends the accumulated total score string to the activity method named by the constant.
	/// </summary>
	public void UploadTotalScore(string score)
	{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call(Const.ANDROID_CALL_GOOGLE_PLUS_TotalScore, score);
	}
	
	public void UploadTotalTopScore(string score)
	{
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call(Const.ANDROID_CALL_GOOGLE_PLUS_TotalHighScore, score);
    }

    private void OnOpenGPlus()
    {
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call(Const.ANDROID_CALL_GOOGLE_PLUS_RANK, "");
    }


    #endregion

}
