/*
 * Acts as the central screen and economy controller. Inspector-assigned panel objects are shown,
 * hidden and tweened here in response to menu, game and store events. Progress, coins, settings
 * and the current mode, level and stage live in static fields that every script can read. The
 * screen flow runs from menu to level select, stage select and item select, then through
 * gameReady, gamePlay and gameEndView to one of the GameEnd_ handlers. The buy-coin overlay hides
 * whichever panel `state` names, and buyCoinClose uses the same unchanged `state` to reopen it.
 * Most cross-object calls use SendMessage with DontRequireReceiver, so a receiver without the
 * method is silently skipped, but an object that GameObject.Find does not find still fails the
 * call.
 */
using System;

[System.Serializable]
public class jsGameManager : UnityEngine.MonoBehaviour
{
	
	/// <summary>
	/// Start repositions or deactivates every panel field except the GPGS pair, so each of those
	/// must be assigned before the scene starts.
	/// </summary>
	public  UnityEngine.GameObject ui;
	public  UnityEngine.GameObject menu;
	public  UnityEngine.GameObject option;
	public  UnityEngine.GameObject level;
	public  UnityEngine.GameObject stage;
	public  UnityEngine.GameObject item;
	public  UnityEngine.GameObject gameready;
	public  UnityEngine.GameObject gameplay;
	public  UnityEngine.GameObject gamepause;
	public  UnityEngine.GameObject gameEnd;
	public  UnityEngine.GameObject buycoin;
	public  UnityEngine.GameObject loader;
	
	public  UnityEngine.GameObject gameBg;
	public  UnityEngine.GameObject gameExitPop;
	public  UnityEngine.GameObject gameAgreeperson;
	public  UnityEngine.GameObject gameAgreeuse;
	
	/// <summary>
	/// Only ever activated, in Awake, when Util.GetLanguage returns "ko".
	/// </summary>
	public  UnityEngine.GameObject Commission;
	public  UnityEngine.GameObject MoreGames;
	
	/// <summary>
	/// SetLogin shows exactly one of this pair: the login object while not logged in, the other one
	/// otherwise.
	/// </summary>
	public  UnityEngine.GameObject GPGSlogin;
	public  UnityEngine.GameObject GPGSalready;
	
	[System.NonSerialized]
	public static int myCoin;
	
	[System.NonSerialized]
	public static int myScore;
	
	[System.NonSerialized]
	public static int bestScore;
	
	[System.NonSerialized]
	public static int item1Price = 200;
	
	[System.NonSerialized]
	public static int item2Price = 200;
	
	[System.NonSerialized]
	public static int item3Price = 300;
	
	[System.NonSerialized]
	public static int item4Price = 300;
	
	[System.NonSerialized]
	public static int item1PriceIngame = 300;
	
	[System.NonSerialized]
	public static int item2PriceIngame = 400;
	
	[System.NonSerialized]
	public static int item3PriceIngame = 400;
	
	[System.NonSerialized]
	public static int item4PriceIngame = 300;
	
	[System.NonSerialized]
	public static bool isBuyCoin;
	
	[System.NonSerialized]
	public static STATE state = STATE.LOAD;

	[System.NonSerialized]
	public static bool isBgm = true;
	
	[System.NonSerialized]
	public static bool isSound = true;
	
	[System.NonSerialized]
	public static bool isBlind = true;
	
	[System.NonSerialized]
	public static bool isTest = false;
	
	/// <summary>
	/// Kept equal to helpPanel's active state by viewHelp.
	/// </summary>
	[System.NonSerialized]
	public static bool isHelp = false;
	public  UnityEngine.GameObject helpPanel;
	
	[System.NonSerialized]
	public static string selectedMode = "puzzle";
	
	[System.NonSerialized]
	public static string selectedLevel = "1";
	
	[System.NonSerialized]
	public static string selectedStage = "1";
	
	[System.NonSerialized]
	public static int h = 1066;
	
	[System.NonSerialized]
	public static float size = 1.0f;
	
	[System.NonSerialized]
	public static int bubblePoint = 200;
	
	[System.NonSerialized]
	public static int NonConnectbubblePoint = 500;
	
	[System.NonSerialized]
	public static int _bubbleShotPoint = 50;
	
	[System.NonSerialized]
	public static int lastPoint = 100;
	
	[System.NonSerialized]
	public static int comboPoint = 500;
	
	[System.NonSerialized]
	public static bool useItem_1;
	
	[System.NonSerialized]
	public static bool useItem_2;
	
	[System.NonSerialized]
	public static bool useItem_3;
	
	[System.NonSerialized]
	public static bool useItem_4;
	
	[System.NonSerialized]
	public static bool isStart;

	[System.NonSerialized]
	public static int nStartGameTime = 0;
	
	[System.NonSerialized]
	public static int nStartAcadeGameTime = 0;
	
	[System.NonSerialized]
	public static int nGPGSLogin = 0;
	
	
	/// <summary>
	/// 0 means not logged in and shows the login object; any other value, including negatives,
	/// shows the other object.
	/// </summary>
	public virtual void  SetLogin ( int loginState  ) 
	{
		nGPGSLogin = loginState;
		
		if (nGPGSLogin == 0)
		{
			GPGSlogin.SetActive(true);
			GPGSalready.SetActive(false);
		}
		else
		{
			GPGSlogin.SetActive(false);
			GPGSalready.SetActive(true);
		}
	}
	
	
	public virtual void  pauseBgm ( ) 
	{
		jsAudioManager.stopBgm ( ) ;
	}
	
	
	public virtual void  resumeBgm ( ) 
	{
		jsAudioManager.Play_Music ( 0 ) ;
	}
	
	
	public virtual void  appQuit ( ) 
	{
		System.Diagnostics.Process.GetCurrentProcess ( ).Kill ( ) ;
		UnityEngine.Application.Quit ( ) ;
	}
	
	
	public virtual void  debugLog ( string message  ) 
	{
		// The Boo runtime helper joins the prefix and the message into one string before logging.
		UnityEngine.Debug.Log ( Boo.Lang.Runtime.RuntimeServices.op_Addition ( "debugLog : ", message ) ) ;
	}
	
	
	/// <summary>
	/// Set to true by the AdMob callback; admobHeight is not written in this class.
	/// </summary>
	[System.NonSerialized]
	public  static bool admobCheck;
	
	[System.NonSerialized]
	public  static int admobHeight;
	
	/// <summary>
	/// Carries the chosen product from buyCoinIAPConfirm to PurchasingComplete. Only the values 1
	/// to 5 add coins; any other value completes the purchase with no coins added.
	/// </summary>
	public  int buyCoinProductNum;
	
	
	/// <summary>
	/// Converts the native purchase result string into a handler call. "failed" and "consumeAsync
	/// error" both lead to PurchasingFail, "cancel" leads to PurchasingCancel, and "successful"
	/// leads to PurchasingComplete. Any other string is ignored, which leaves the loader shown and
	/// isPurchase true.
	/// </summary>
	public virtual void  JavaMessage ( string message  ) 
	{
		if (message == "failed")
		{
			PurchasingFail ( ) ;
		}
		else
		{
			if (message == "cancel")
			{
				PurchasingCancel ( ) ;
			}
			else
			{
				if (message == "consumeAsync error")
				{
					PurchasingFail ( ) ;
				}
				else
				{
					if (message == "successful")
					{
						PurchasingComplete ( ) ;
					}
				}
			}
		}
	}
	
	
	public virtual void  Awake ( ) 
	{
		if (Util.GetLanguage ( ) == "ko")
		{
			Commission.SetActive ( true ) ;
		}
		
		// Sets a fixed 640x1066 windowed resolution. The background then starts at x = 90, the
		// resting position that gameBgMoveTo later moves between 90 and -90.
		UnityEngine.Screen.SetResolution ( 640, 1066, false ) ;
		UnityEngine.Vector3 bgPos = gameBg.transform.localPosition;
		bgPos.x = 90;
		gameBg.transform.localPosition = bgPos;
		// DontRequireReceiver only covers a missing method. A StoreManager or ADManager object
		// that is absent or inactive makes Find return null, and the call then throws.
		UnityEngine.GameObject.Find ( "StoreManager" ).SendMessage ( "InitADManager", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.GameObject.Find ( "ADManager" ).SendMessage ( "InitBanner", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Slides the background horizontally to pox over 0.2 s with ease-out, keeping y and z. Any
	/// tween already on the background is destroyed first, so only one tween drives it. For
	/// example, gameReady calls this with -90 and the background moves from 90 to -90; bgMoveEnd
	/// removes the tween when it finishes.
	/// </summary>
	public virtual void  gameBgMoveTo ( int pox  ) 
	{
		UnityEngine.Object.Destroy ( (( TweenPosition ) (gameBg.gameObject.GetComponent ( typeof( TweenPosition ) ))) ) ;
		TweenPosition tp = (( TweenPosition ) (gameBg.gameObject.AddComponent ( typeof( TweenPosition ) ))) ;
		tp.method = UITweener.Method.EaseOut ;
		tp.style = UITweener.Style.Once ;
		tp.eventReceiver = gameObject ;
		tp.from = new UnityEngine.Vector3 ( gameBg.transform.localPosition.x, gameBg.transform.localPosition.y, gameBg.transform.localPosition.z ) ;
		tp.to = new UnityEngine.Vector3 ( pox, gameBg.transform.localPosition.y, gameBg.transform.localPosition.z ) ;
		tp.callWhenFinished = "bgMoveEnd" ;
		tp.duration = 0.2f ;
		tp.enabled = true ;
	}
	
	
	/// <summary>
	/// Removes the finished tween, so the next gameBgMoveTo starts on an object with no
	/// TweenPosition.
	/// </summary>
	public virtual void  bgMoveEnd ( ) 
	{
		UnityEngine.Object.Destroy ( (( TweenPosition ) (gameBg.gameObject.GetComponent ( typeof( TweenPosition ) ))) ) ;
	}

	
	/// <summary>
	/// Flips one flag, so two calls with the same number restore it. Numbers outside 1 to 4 change
	/// nothing.
	/// </summary>
	public virtual void  setUseItem ( int itemNum  ) 
	{
		if (itemNum == 1)
		{
			useItem_1 = !useItem_1;
		}
		
		if (itemNum == 2)
		{
			useItem_2 = !useItem_2;
		}
		
		if (itemNum == 3)
		{
			useItem_3 = !useItem_3;
		}
		
		if (itemNum == 4)
		{
			useItem_4 = !useItem_4;
		}
	}
	
	
	public virtual void  resetUseItem ( ) 
	{
		useItem_1 = false ;
		useItem_2 = false ;
		useItem_3 = false ;
		useItem_4 = false ;
	}
	
	
	/// <summary>
	/// Switching to "arcade" resets the level to "100". Switching to any other mode keeps the
	/// current selectedLevel.
	/// </summary>
	public virtual void  changeMode ( string str  ) 
	{
		selectedMode = str;
		if (str == "arcade")
		{
			selectedLevel = "100";
		}
	}
	
	
	/// <summary>
	/// In arcade mode "1" becomes "100", "2" becomes "101", and any other text is stored unchanged,
	/// so "101" stays "101". Other modes always store the argument unchanged.
	/// </summary>
	public virtual void  changeLevel ( string str  ) 
	{
		if (selectedMode == "arcade")
		{
			selectedLevel = str;
			if (str == "1")
			{
				selectedLevel = "100";
			}
			
			if (str == "2")
			{
				selectedLevel = "101";
			}
		}
		else
		{
			selectedLevel = str;
		}
	}
	
	
	public virtual void  changeStage ( string str  ) 
	{
		selectedStage = str;
	}
	
	
	/// <summary>
	/// Differs from resetBgm: this method also stops or starts music track 0, while resetBgm only
	/// updates the flag and the button image.
	/// </summary>
	public virtual void  setBgm ( int on  ) 
	{
		if (on == 0)
		{
			isBgm = false;
			jsAudioManager.stopBgm ( ) ;
		}
		else
		{
			isBgm = true;
			jsAudioManager.Play_Music ( 0 ) ;
		}
	}
	
	
	public virtual void  resetBgm ( int on  ) 
	{
		if (on == 0)
		{
			isBgm = false;
		}
		else
		{
			isBgm = true;
		}
		// GameObject.Find returns only active objects, so the option buttons must be active when
		// resetBgm, setSound or setBlind is called.
		UnityEngine.GameObject.Find ( "optionBtn1" ).SendMessage ( "setBgmImg", on, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  setSound ( int on  ) 
	{
		if (on == 0)
		{
			isSound = false;
		}
		else
		{
			isSound = true;
		}
		UnityEngine.GameObject.Find ( "optionBtn2" ).SendMessage ( "setSndImg", on, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  setBlind ( int on  ) 
	{
		if (on == 0)
		{
			isBlind = false;
		}
		else
		{
			isBlind = true;
		}
		UnityEngine.GameObject.Find ( "optionBtn3" ).SendMessage ( "setBlindImg", on, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  viewHelp ( int yn  ) 
	{
		if (yn == 1)
		{
			helpPanel.SetActive ( true ) ;
			isHelp = true;
		}
		else
		{
			helpPanel.SetActive ( false ) ;
			isHelp = false;
		}
	}
	
	
	/// <summary>
	/// Adds a signed amount, so a negative count spends coins. For example, with myCoin at 500,
	/// setCoin(-200) leaves 300, refreshes the display and sends 300 to DataManager to be saved.
	/// </summary>
	public virtual void  setCoin ( int count  ) 
	{
		myCoin += count;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.GameObject.Find ( "DataManager" ).SendMessage ( "saveUserDataFile", myCoin, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Overwrites the stored value without comparing it to the current best.
	/// </summary>
	public virtual void  setBestScore ( int score  ) 
	{
		bestScore = score;
	}
	
	
	/// <summary>
	/// Runs after Awake. It moves each panel to world x = 0 and y = 0, setting one axis at a time
	/// and keeping z, and then deactivates everything except the menu and the loader.
	/// </summary>
	public virtual void  Start ( ) 
	{
		UnityEngine.Vector3 pos = loader.transform.position;
		pos.x = 0;
		loader.transform.position = pos;
		pos = loader.transform.position;
		pos.y = 0;
		loader.transform.position = pos;
		pos = menu.transform.position;
		pos.x = 0;
		menu.transform.position = pos;
		pos = menu.transform.position;
		pos.y = 0;
		menu.transform.position = pos;
		pos = ui.transform.position;
		pos.x = 0;
		ui.transform.position = pos;
		pos = ui.transform.position;
		pos.y = 0;
		ui.transform.position = pos;
		pos = option.transform.position;
		pos.x = 0;
		option.transform.position = pos;
		pos = option.transform.position;
		pos.y = 0;
		option.transform.position = pos;
		pos = level.transform.position;
		pos.x = 0;
		level.transform.position = pos;
		pos = level.transform.position;
		pos.y = 0;
		level.transform.position = pos;
		pos = stage.transform.position;
		pos.x = 0;
		stage.transform.position = pos;
		pos = stage.transform.position;
		pos.y = 0;
		stage.transform.position = pos;
		pos = item.transform.position;
		pos.x = 0;
		item.transform.position = pos;
		pos = item.transform.position;
		pos.y = 0;
		item.transform.position = pos;
		pos = buycoin.transform.position;
		pos.x = 0;
		buycoin.transform.position = pos;
		pos = buycoin.transform.position;
		pos.y = 0;
		buycoin.transform.position = pos;
		pos = gameready.transform.position;
		pos.x = 0;
		gameready.transform.position = pos;
		pos = gameready.transform.position;
		pos.y = 0;
		gameready.transform.position = pos;
		pos = gamepause.transform.position;
		pos.x = 0;
		gamepause.transform.position = pos;
		pos = gamepause.transform.position;
		pos.y = 0;
		gamepause.transform.position = pos;
		pos = gameEnd.transform.position;
		pos.x = 0;
		gameEnd.transform.position = pos;
		pos = gameEnd.transform.position;
		pos.y = 0;
		gameEnd.transform.position = pos;
		ui.SetActive ( false ) ;
		option.SetActive ( false ) ;
		level.SetActive ( false ) ;
		stage.SetActive ( false ) ;
		item.SetActive ( false ) ;
		buycoin.SetActive ( false ) ;
		gameready.SetActive ( false ) ;
		gameplay.SetActive ( false ) ;
		gamepause.SetActive ( false ) ;
		gameEnd.SetActive ( false ) ;
		gameExitPop.SetActive ( false ) ;
		gameAgreeperson.SetActive ( false ) ;
		gameAgreeuse.SetActive ( false ) ;
		MoreGames.SetActive ( false ) ;
	}
	
	
	/// <summary>
	/// The AdMob callback only records that it was called.
	/// </summary>
	public virtual void  AdMob ( ) 
	{
		admobCheck = true;
	}
	
	
	public virtual void  noAdMob ( ) 
	{
	}
	
	
	[System.NonSerialized]
	public  static bool isPurchase;
	
	
	public virtual void  Update ( ) 
	{
	}
	
	
	/// <summary>
	/// Marks the game as started, asks the loader to preload, pushes the loader out of view and
	/// starts music track 0.
	/// </summary>
	public virtual void  deleteLoader ( ) 
	{
		isStart = true;
		loader.SendMessage ( "preloading", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		LoaderHide ( ) ;
		jsAudioManager.Play_Music ( 0 ) ;
	}
	
	
	public virtual void  viewExit ( ) 
	{
		// If an agreement panel is showing, the back action quits at once instead of opening the
		// exit popup.
		if (gameAgreeuse.active||gameAgreeperson.active)
		{
			UnityEngine.Application.Quit ( ) ;
		}
		else
		{
			gameExitPop.SetActive ( true ) ;
			gameExitPop.SendMessage ( "Show", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
	}
	
	
	/// <summary>
	/// Refreshes the coin display every time the bar is shown, so it reflects changes made while it
	/// was hidden.
	/// </summary>
	public virtual void  viewUI ( ) 
	{
		ui.SetActive ( true ) ;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  hideUI ( ) 
	{
		ui.SetActive ( false ) ;
	}
	
	
	public virtual void  changeUi ( string str  ) 
	{
	}
	
	
	public virtual void  viewMenu ( ) 
	{
		state = STATE.MENU;
		menu.SetActive ( true ) ;
		menu.SendMessage ( "checkAd", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		hideUI ( ) ;
		// For Korean locales, the agreement files in jsDataManager.fileName are checked in order:
		// the use agreement first, then the personal agreement only once the use file exists. At
		// most one agreement panel appears per call, with the banner hidden, and nothing extra is
		// shown when both files exist.
		if (Util.GetLanguage ( ) == "ko")
		{
			if (!System.IO.File.Exists ( jsDataManager.fileName + "/Agreeuse.txt" ) )
			{
				UnityEngine.GameObject.Find ( "ADManager" ).SendMessage ( "HideBanner", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
				gameAgreeuse.SetActive ( true ) ;
			}
			else
			{
				if (!System.IO.File.Exists ( jsDataManager.fileName + "/Agreeperson.txt" ) )
				{
					UnityEngine.GameObject.Find ( "ADManager" ).SendMessage ( "HideBanner", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
					gameAgreeperson.SetActive ( true ) ;
				}
			}
		}
	}
	
	
	public virtual void  hideMenu ( ) 
	{
		menu.SetActive ( false ) ;
	}


	/// <summary>
	/// Replays the level panel's scale tween without activating the panel or changing state.
	/// </summary>
	public virtual void  viewBounceMenu ( ) 
	{
		// level view에 과도 효과 주기
		TweenScale component = (( TweenScale ) (level.GetComponent ( typeof(TweenScale) )));
		// Reset followed by enabled = true restarts the scale tween from its start value; every
		// panel opener below uses this pattern.
		component.Reset ( ) ;
		component.enabled = true;
	}
	

	public virtual void  viewOption ( ) 
	{
		TweenScale component = (( TweenScale ) (option.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		UnityEngine.Debug.Log ( "optionBtn1" ) ;
		state = STATE.OPTION;
		option.SetActive ( true ) ;
	}
	
	
	public virtual void  hideOption ( ) 
	{
		UnityEngine.Debug.Log ( "hideOption" ) ;
		state = STATE.MENU;
		option.SetActive ( false ) ;
	}
	
	
	/// <summary>
	/// Unlike viewSelectLevelFromStage, this method also sends the current mode to the level panel.
	/// </summary>
	public virtual void  viewSelectLevel ( ) 
	{
		//level view에 과도 효과 주기
		TweenScale component = (( TweenScale ) (level.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		viewUI ( ) ;
		state = STATE.LEVEL_SELECT;
		level.SetActive ( true ) ;
		level.SendMessage ( "initLevelSelect", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		level.SendMessage ( "setMode", selectedMode, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  viewSelectLevelFromStage ( ) 
	{
		//level view에 과도 효과 주기
		TweenScale component = (( TweenScale ) (level.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		viewUI ( ) ;
		state = STATE.LEVEL_SELECT;
		level.SetActive ( true ) ;
		level.SendMessage ( "initLevelSelect", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  hideSelectLevel ( ) 
	{
		level.SetActive ( false ) ;
	}
	
	
	/// <summary>
	/// The stage panel is activated before stageList is looked up, because GameObject.Find cannot
	/// see inactive objects.
	/// </summary>
	public virtual void  viewSelectStage ( ) 
	{
		viewUI ( ) ;
		state = STATE.STAGE_SELECT;
		stage.SetActive ( true ) ;
		UnityEngine.GameObject.Find ( "stageList" ).SendMessage ( "initStageSelect", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  hideSelectStage ( ) 
	{
		stage.SetActive ( false ) ;
	}
	
	
	public virtual void  viewItemSelect ( ) 
	{
		//item view에 과도 효과 주기
		TweenScale component = (( TweenScale ) (item.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		viewUI ( ) ;
		state = STATE.ITEM_SELECT;
		item.SetActive ( true ) ;
		item.SendMessage ( "initItemSelect", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  hideItemSelect ( ) 
	{
		item.SetActive ( false ) ;
	}
	
	
	public virtual void  viewmoreGames ( ) 
	{
		
		MoreGames.SetActive ( true ) ;
	}
	
	
	public virtual void  hidemoreGames ( ) 
	{
		
		MoreGames.SetActive ( false ) ;
	}
	
	
	/// <summary>
	/// Hides the coin bar and the item panel, starts the ready animation and slides the background
	/// to -90.
	/// </summary>
	public virtual void  gameReady ( ) 
	{
		hideUI ( ) ;
		state = STATE.GAME_READY;
		gameready.SetActive ( true ) ;
		gameready.SendMessage ( "startAni", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		hideItemSelect ( ) ;
		gameBgMoveTo ( -90 ) ;
	}
	
	
	/// <summary>
	/// Swaps the ready panel for the play panel, then sends setBg before setGame.
	/// </summary>
	public virtual void  gamePlay ( ) 
	{
		state = STATE.GAME_PLAY;
		gameready.SetActive ( false ) ;
		gameplay.SetActive ( true ) ;
		gameplay.SendMessage ( "setBg", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		gameplay.SendMessage ( "setGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Restarts the pause panel's tween, asks the play panel to pause and then shows the pause
	/// panel.
	/// </summary>
	public virtual void  gamePause ( ) 
	{
		TweenScale component = (( TweenScale ) (gamepause.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		state = STATE.GAME_PLAY;
		gameplay.SendMessage ( "pauseGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		gamepause.SetActive ( true ) ;
	}
	
	
	public virtual void  resumeGame ( ) 
	{
		gamepause.SetActive ( false ) ;
		gameplay.SendMessage ( "resumeGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Returns to item select with the same stage and slides the background back to 90.
	/// </summary>
	public virtual void  restartGame ( ) 
	{
		gamepause.SetActive ( false ) ;
		gameplay.SetActive ( false ) ;
		viewItemSelect ( ) ;
		gameBgMoveTo ( 90 ) ;
	}
	
	
	/// <summary>
	/// Asks the play panel to remove its bubbles before deactivating it, then opens stage select
	/// and slides the background back to 90.
	/// </summary>
	public virtual void  backGame ( ) 
	{
		gamepause.SetActive ( false ) ;
		gameplay.SendMessage ( "removeBubble", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		gameplay.SetActive ( false ) ;
		viewSelectStage ( ) ;
		gameBgMoveTo ( 90 ) ;
	}
	
	
	/// <summary>
	/// Holds the result from gameEndView until the delayed gameEndResultview runs.
	/// </summary>
	bool gameEndIsWin;
	
	
	/// <summary>
	/// Adds a TweenPosition to this manager's own object with identical from and to values, so
	/// nothing moves. The tween works only as a timer that calls gameEndResultview after 0.5 s on a
	/// win or 1 s on a loss, once the result sound has been played.
	/// </summary>
	public virtual void  gameEndView ( bool isWin  ) 
	{
		gameEndIsWin = isWin;
		TweenPosition component = (( TweenPosition ) (gameObject.AddComponent ( typeof(TweenPosition) ))) ;
		component.method = UITweener.Method.Linear ;
		component.style = UITweener.Style.Once ;
		component.eventReceiver = gameObject ;
		component.from = new UnityEngine.Vector3 ( transform.localPosition.x, transform.localPosition.y, transform.localPosition.z ) ;
		component.to = new UnityEngine.Vector3 ( transform.localPosition.x, transform.localPosition.y, transform.localPosition.z ) ;
		component.callWhenFinished = "gameEndResultview" ;
		if (isWin)
		{
			jsAudioManager.playEff ( 8 ) ;
			component.duration = 0.5f;
		}
		else
		{
			jsAudioManager.playEff ( 19 ) ;
			component.duration = 1;
		}
		component.enabled = true;
	}
	
	
	public virtual void  gameEndResultview ( ) 
	{
		// Destroys the timer tween that gameEndView added, then shows the result panel with its
		// scale tween restarted. A win sends isWin 1 and viewResult; a loss sends isWin 0 and
		// overMotion.
		UnityEngine.Object.Destroy ( (( TweenPosition ) (gameObject.GetComponent ( typeof( TweenPosition ) ))) ) ;
		TweenScale component = (( TweenScale ) (gameEnd.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		state = STATE.GAME_END;
		if (gameEndIsWin)
		{
			jsAudioManager.playEff ( 21 ) ;
			gameEnd.SetActive ( true ) ;
			gameEnd.SendMessage ( "setView", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
			gameEnd.SendMessage ( "isWin", 1, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
			gameEnd.SendMessage ( "viewResult", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		else
		{
			jsAudioManager.playEff ( 9 ) ;
			gameEnd.SetActive ( true ) ;
			gameEnd.SendMessage ( "setView", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
			gameEnd.SendMessage ( "isWin", 0, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
			gameEnd.SendMessage ( "overMotion", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
	}
	
	
	/// <summary>
	/// Moves to the next stage, and past stage 100 wraps to stage 1 of the next level. For example,
	/// level "3" stage "100" becomes level "4" stage "1". In arcade, level "100" becomes "101",
	/// because changeLevel only remaps "1" and "2".
	/// </summary>
	public virtual void  GameEnd_nextStage ( ) 
	{
		jsAudioManager.Play_Music ( 0 ) ;
		int stageNum = int.Parse ( selectedStage );
		stageNum++;
		changeStage ( stageNum.ToString ( ) ) ;
		if (stageNum > 100)
		{
			int levelNum = int.Parse ( selectedLevel );
			levelNum++;
			stageNum = 1;
			changeLevel ( levelNum.ToString ( ) ) ;
			changeStage ( stageNum.ToString ( ) ) ;
		}
		gameEnd.SetActive ( false ) ;
		gameplay.SetActive ( false ) ;
		viewItemSelect ( ) ;
	}
	
	
	/// <summary>
	/// Keeps the current mode, level and stage and returns to item select.
	/// </summary>
	public virtual void  GameEnd_replay ( ) 
	{
		jsAudioManager.Play_Music ( 0 ) ;
		gameEnd.SetActive ( false ) ;
		gameplay.SetActive ( false ) ;
		viewItemSelect ( ) ;
	}
	
	
	/// <summary>
	/// Clears the bubbles, opens stage select and sends "back" to the coin bar's viewAddCoin.
	/// </summary>
	public virtual void  GameEnd_backToMenuBtn ( ) 
	{
		jsAudioManager.Play_Music ( 0 ) ;
		gameEnd.SetActive ( false ) ;
		gameplay.SendMessage ( "removeBubble", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		gameplay.SetActive ( false ) ;
		viewSelectStage ( ) ;
		ui.SendMessage ( "viewAddCoin", "back", UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Sets an absolute count and refreshes the display but does not send a save to DataManager.
	/// </summary>
	public virtual void  setCoinCount ( int coinCount  ) 
	{
		myCoin = coinCount;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Opens the coin shop over the current screen. The panel named by `state` is hidden, or
	/// gameplay is paused in GAME_PLAY. `state` itself is left unchanged so that buyCoinClose can
	/// restore the same screen. The overlay receives init before buyCoin.
	/// </summary>
	public virtual void  buyCoin ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		isBuyCoin = true;
		if (state == STATE.LEVEL_SELECT)
		{
			hideSelectLevel ( ) ;
		}
		
		if (state == STATE.STAGE_SELECT)
		{
			hideSelectStage ( ) ;
		}
		
		if (state == STATE.ITEM_SELECT)
		{
			hideItemSelect ( ) ;
		}
		
		if (state == STATE.MENU)
		{
			hideMenu ( ) ;
		}
		
		if (state == STATE.GAME_PLAY)
		{
			gameplay.SendMessage ( "pauseGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		buycoin.SetActive ( true ) ;
		buycoin.SendMessage ( "init", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "buyCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Opens the overlay in item purchase mode and passes it the item number.
	/// </summary>
	public virtual void  buyItem ( int itemNum  ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		isBuyCoin = true;
		if (state == STATE.LEVEL_SELECT)
		{
			hideSelectLevel ( ) ;
		}
		
		if (state == STATE.STAGE_SELECT)
		{
			hideSelectStage ( ) ;
		}
		
		if (state == STATE.ITEM_SELECT)
		{
			hideItemSelect ( ) ;
		}
		
		if (state == STATE.GAME_PLAY)
		{
			gameplay.SendMessage ( "pauseGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		buycoin.SetActive ( true ) ;
		buycoin.SendMessage ( "buyItem", itemNum, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Opens the overlay and sends confirmOK to it.
	/// </summary>
	public virtual void  notEnoughCoin ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		isBuyCoin = true;
		if (state == STATE.LEVEL_SELECT)
		{
			hideSelectLevel ( ) ;
		}
		
		if (state == STATE.STAGE_SELECT)
		{
			hideSelectStage ( ) ;
		}
		
		if (state == STATE.ITEM_SELECT)
		{
			hideItemSelect ( ) ;
		}
		
		if (state == STATE.GAME_PLAY)
		{
			gameplay.SendMessage ( "pauseGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		buycoin.SetActive ( true ) ;
		buycoin.SendMessage ( "confirmOK", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Opens the overlay and sends fullItem to it.
	/// </summary>
	public virtual void  notEnoughItemSlot ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		isBuyCoin = true;
		if (state == STATE.LEVEL_SELECT)
		{
			hideSelectLevel ( ) ;
		}
		
		if (state == STATE.STAGE_SELECT)
		{
			hideSelectStage ( ) ;
		}
		
		if (state == STATE.ITEM_SELECT)
		{
			hideItemSelect ( ) ;
		}
		
		if (state == STATE.GAME_PLAY)
		{
			gameplay.SendMessage ( "pauseGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		buycoin.SetActive ( true ) ;
		buycoin.SendMessage ( "fullItem", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// Reopens the screen recorded in `state`, resumes gameplay, or re-shows the result panel for
	/// GAME_END, which nextLevelOpen had hidden. Each view method sets `state` back to the same
	/// value, and viewMenu repeats the agreement check.
	/// </summary>
	public virtual void  buyCoinClose ( ) 
	{
		isBuyCoin = false;
		if (state == STATE.LEVEL_SELECT)
		{
			viewSelectLevel ( ) ;
		}
		
		if (state == STATE.STAGE_SELECT)
		{
			viewSelectStage ( ) ;
		}
		
		if (state == STATE.ITEM_SELECT)
		{
			viewItemSelect ( ) ;
		}
		
		if (state == STATE.MENU)
		{
			viewMenu ( ) ;
		}
		
		if (state == STATE.GAME_PLAY)
		{
			gameplay.SendMessage ( "resumeGame", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		}
		
		if (state == STATE.GAME_END)
		{
			gameEnd.SetActive ( true ) ;
		}
		buycoin.SetActive ( false ) ;
	}
	
	
	/// <summary>
	/// Stores the product number and starts the purchase with it.
	/// </summary>
	public virtual void  buyCoinIAPConfirm ( int num  ) 
	{
		buyCoinProductNum = num;
		buyCoinIAP ( ) ;
	}
	
	
	/// <summary>
	/// Shows the loader and marks a purchase as pending. The result arrives later through
	/// JavaMessage, not as a return value.
	/// </summary>
	public virtual void  buyCoinIAP ( ) 
	{
		LoaderShow ( ) ;
		isPurchase = true;
		UnityEngine.GameObject.Find ( "StoreManager" ).SendMessage ( "buyCoin", buyCoinProductNum, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	public virtual void  PurchasingComplete ( ) 
	{
		LoaderHide ( ) ;
		isPurchase = false;
		// Product amounts are 1 → 65000, 2 → 25000, 3 → 11000, 4 → 5500 and 5 → 1000. For example,
		// 300 coins plus product 3 gives 11300, which is displayed and then saved.
		if (buyCoinProductNum == 1)
		{
			myCoin += 65000;
		}
		if (buyCoinProductNum == 2)
		{
			myCoin += 25000;
		}
		if (buyCoinProductNum == 3)
		{
			myCoin += 11000;
		}
		if (buyCoinProductNum == 4)
		{
			myCoin += 5500;
		}
		if (buyCoinProductNum == 5)
		{
			myCoin += 1000;
		}
		UnityEngine.Debug.Log ( Boo.Lang.Runtime.RuntimeServices.op_Addition ( "myCoin = ", myCoin ) ) ;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "confirmOK", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "buyComplete", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.GameObject.Find ( "DataManager" ).SendMessage ( "saveUserDataFile", myCoin, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.Debug.Log ( "purchase complete" ) ;
	}
	
	
	/// <summary>
	/// Restarts the overlay tween, hides the loader, clears the pending flag and refreshes the coin
	/// display without changing coins, then shows the cancel message.
	/// </summary>
	public virtual void  PurchasingCancel ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		LoaderHide ( ) ;
		isPurchase = false;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "confirmOK", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "buyCancel", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.Debug.Log ( "purchase cancel" ) ;
	}
	
	
	/// <summary>
	/// Takes the same steps as cancel but shows the failure message; both "failed" and
	/// "consumeAsync error" arrive here.
	/// </summary>
	public virtual void  PurchasingFail ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		LoaderHide ( ) ;
		isPurchase = false;
		ui.SendMessage ( "setCoin", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "confirmOK", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		buycoin.SendMessage ( "buyFail", null, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
		UnityEngine.Debug.Log ( "purchase fail" ) ;
	}


	/// <summary>
	/// Hides the result panel and offers the next level in the overlay. For example, selectedLevel
	/// "4" sends 5. `state` stays GAME_END, so buyCoinClose re-shows the result panel.
	/// </summary>
	public virtual void  nextLevelOpen ( ) 
	{
		TweenScale component = (( TweenScale ) (buycoin.GetComponent ( typeof(TweenScale) )));
		component.Reset ( ) ;
		component.enabled = true;
		gameEnd.SetActive ( false ) ;
		buycoin.SetActive ( true ) ;
		buycoin.SendMessage ( "nextLevelOpen", int.Parse ( selectedLevel ) + 1, UnityEngine.SendMessageOptions.DontRequireReceiver ) ;
	}
	
	
	/// <summary>
	/// LoaderShow and LoaderHide move the loader along z only, to -200 when shown and to 1000 when
	/// hidden, keeping x and y.
	/// </summary>
	public virtual void  LoaderShow ( ) 
	{
		UnityEngine.Vector3 loaderPos = loader.transform.localPosition;
		loaderPos.z = -200;
		loader.transform.localPosition = loaderPos;
	}
	
	
	public virtual void  LoaderHide ( ) 
	{
		UnityEngine.Vector3 loaderPos = loader.transform.localPosition;
		loaderPos.z = 1000;
		loader.transform.localPosition = loaderPos;
	}
}
