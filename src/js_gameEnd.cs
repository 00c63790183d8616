/*
 * Runs the end-of-stage result panel. setView resets the stars and reads the saved stage record,
 * isWin picks the clear or fail art, and popup scores the round. setView clears isClear, so
 * isWin(1) must come after it and before popup, or no stars or coins are given. popup runs at once
 * through viewResult and overMotion, or one second after delay() through the countdown in Update.
 * On a clear it rates the round, pays coins only when the record shows no earlier clear, and saves
 * the result. It then starts a chain of tween callbacks that fills one star after another, up to
 * starCount.
 */
using UnityEngine;

[System.Serializable]
public class js_gameEnd : MonoBehaviour
{
	public GameObject result;
	public GameObject game;
	public GameObject over;
	public UIButton Button1;
	public UIButton Button2;
	public UIButton Button3;
	public GameObject star_1;
	public GameObject star_2;
	public GameObject star_3;
	public GameObject star_1_fillEff;
	public GameObject star_2_fillEff;
	public GameObject star_3_fillEff;
	public UILabel score;
	public UILabel bestScore;
	public UISprite completeImg;
	public UILabel completeCoinTxt;
	/// <summary>
	/// Bonus coins taken from the level and stage tables in popup. It is added to
	/// js_gamePlay.getCoinCountNum before being shown and sent to GameManager.
	/// </summary>
	public int clearCoinCount;
	public int scoreCount;
	public int bestScoreCount;
	/// <summary>
	/// Seconds left before popup, set to 1.0 by delay(). While isMotion is true, Update subtracts
	/// frame time until the value is no longer positive.
	/// </summary>
	public float delayTime;
	public bool isMotion;
	/// <summary>
	/// Stored clear flags from fields 2 to 4 of the stage record. popup treats a sum of zero as a
	/// first clear.
	/// </summary>
	public int isClear_1;
	public int isClear_2;
	public int isClear_3;
	public GameObject newHighScore;
	public UISprite header_result_top;
	/// <summary>
	/// Stars earned, from 1 to 3, set only on a clear. It decides how far the star fill chain
	/// continues.
	/// </summary>
	public int starCount;
	/// <summary>
	/// Set by isWin(1) and reset to false by setView. popup reads it to choose between the reward
	/// path and the fail layout.
	/// </summary>
	public bool isClear;

	public js_gameEnd()
	{
	}

	public virtual void Start()
	{
	}

	/// <summary>
	/// Prepares the panel before each result. All three stars are visible with their fill effects
	/// hidden, the coin text is 0, and the score fields are reloaded.
	/// </summary>
	public virtual void setView()
	{
		// Removes TweenPosition components left from the previous result, so that popup and the
		// star callbacks can add fresh ones.
		Destroy((TweenPosition)star_1.gameObject.GetComponent(typeof(TweenPosition)));
		Destroy((TweenPosition)star_2.gameObject.GetComponent(typeof(TweenPosition)));
		Destroy((TweenPosition)star_3.gameObject.GetComponent(typeof(TweenPosition)));
		star_1_fillEff.SetActive(false);
		star_2_fillEff.SetActive(false);
		star_3_fillEff.SetActive(false);
		star_1.SetActive(true);
		star_2.SetActive(true);
		star_3.SetActive(true);
		star_1.SendMessage("reset", null, SendMessageOptions.DontRequireReceiver);
		star_2.SendMessage("reset", null, SendMessageOptions.DontRequireReceiver);
		star_3.SendMessage("reset", null, SendMessageOptions.DontRequireReceiver);
		star_1_fillEff.SetActive(false);
		star_2_fillEff.SetActive(false);
		star_3_fillEff.SetActive(false);
		completeCoinTxt.text = "0";
		isClear = false;
		GameObject dataObj = GameObject.Find("DataManager");
		// Takes the final score from the static js_gamePlay.score. This must run after play has
		// set that score.
		scoreCount = js_gamePlay.score;
		string stageData = (string)((jsDataManager)dataObj.GetComponent(typeof(jsDataManager))).getStageData();
		// The stage record is split on underscores. Field 1 is parsed as the best score and fields
		// 2 to 4 as the clear flags, so a record with fewer than five fields throws here. For
		// example, a record of x_1500_1_1_0 gives best 1500 and flags 1, 1, 0.
		bestScoreCount = System.Int32.Parse(stageData.Split("_"[0])[1]);
		isClear_1 = System.Int32.Parse(stageData.Split("_"[0])[2]);
		isClear_2 = System.Int32.Parse(stageData.Split("_"[0])[3]);
		isClear_3 = System.Int32.Parse(stageData.Split("_"[0])[4]);
		// The buttons are parked at x 900 and y -360 until viewResult or popup places them.
		Button1.transform.localPosition = new Vector3(900, Button1.transform.localPosition.y, Button1.transform.localPosition.z);
		Button2.transform.localPosition = new Vector3(900, Button2.transform.localPosition.y, Button2.transform.localPosition.z);
		Button3.transform.localPosition = new Vector3(900, Button3.transform.localPosition.y, Button3.transform.localPosition.z);
		Button1.transform.localPosition = new Vector3(Button1.transform.localPosition.x, -360, Button1.transform.localPosition.z);
		Button2.transform.localPosition = new Vector3(Button2.transform.localPosition.x, -360, Button2.transform.localPosition.z);
		Button3.transform.localPosition = new Vector3(Button3.transform.localPosition.x, -360, Button3.transform.localPosition.z);
	}

	public virtual void Update()
	{
		// When the countdown from delay() reaches zero or below, isMotion is cleared before
		// calling popup. This makes popup fire only once per delay() call.
		if (isMotion == true) {
			if (delayTime > 0) {
				delayTime -= Time.deltaTime;
			}
			else {
				isMotion = false;
				delayTime = 0;
				popup();
			}
		}
		
		// Escape on the result panel sends GameEnd_backToMenuBtn to GameManager and ShowBanner to
		// ADManager. It then resets input, so other handlers do not react to the same press this
		// frame.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			print("GameEnd game esc key");
			GameObject.Find("GameManager").SendMessage("GameEnd_backToMenuBtn", null, SendMessageOptions.DontRequireReceiver);
			GameObject.Find("ADManager").SendMessage("ShowBanner", null, SendMessageOptions.DontRequireReceiver);
			Input.ResetInputAxes();
		}
	}

	public virtual void overMotion()
	{
		popup();
	}

	public virtual void nextAni()
	{
	}

	/// <summary>
	/// Starts the one-second wait that Update counts down before it calls popup.
	/// </summary>
	public virtual void delay()
	{
		isMotion = true;
		delayTime = 1.0F;
	}

	/// <summary>
	/// Enables the three buttons and spreads them at x -184, -4 and 176. For stage string 100 with
	/// level 5 or 101, only two buttons are laid out, at -118 and 110, and Button3 is pushed to x
	/// 1000. popup then runs at once through overMotion.
	/// </summary>
	public virtual void viewResult()
	{
		Button1.enabled = true;
		Button2.enabled = true;
		Button3.enabled = true;
		Button1.transform.localPosition = new Vector3(-184, Button1.transform.localPosition.y, Button1.transform.localPosition.z);
		Button2.transform.localPosition = new Vector3(-4, Button2.transform.localPosition.y, Button2.transform.localPosition.z);
		Button3.transform.localPosition = new Vector3(176, Button3.transform.localPosition.y, Button3.transform.localPosition.z);
		
		if (jsGameManager.selectedStage == "100" && jsGameManager.selectedLevel == "5") {
			Button1.transform.localPosition = new Vector3(-118, Button1.transform.localPosition.y, Button1.transform.localPosition.z);
			Button2.transform.localPosition = new Vector3(110, Button2.transform.localPosition.y, Button2.transform.localPosition.z);
			Button3.transform.localPosition = new Vector3(1000, Button3.transform.localPosition.y, Button3.transform.localPosition.z);
		}
		
		if (jsGameManager.selectedStage == "100" && jsGameManager.selectedLevel == "101") {
			Button1.transform.localPosition = new Vector3(-118, Button1.transform.localPosition.y, Button1.transform.localPosition.z);
			Button2.transform.localPosition = new Vector3(110, Button2.transform.localPosition.y, Button2.transform.localPosition.z);
			Button3.transform.localPosition = new Vector3(1000, Button3.transform.localPosition.y, Button3.transform.localPosition.z);
		}
		
		overMotion();
	}

	/// <summary>
	/// yn of 1 marks a clear: it sets isClear and picks the completed header and text, scaled to
	/// 226 by 42. Any other value leaves isClear as setView set it and shows the fail art at 100 by
	/// 36.
	/// </summary>
	public virtual void isWin(int yn)
	{
		if (yn == 1) {
			header_result_top.spriteName = "header_result_top_1";
			isClear = true;
			completeImg.spriteName = "completed_text";
			completeImg.transform.localScale = new Vector3(226, completeImg.transform.localScale.y, completeImg.transform.localScale.z);
			completeImg.transform.localScale = new Vector3(completeImg.transform.localScale.x, 42, completeImg.transform.localScale.z);
		}
		else {
			header_result_top.spriteName = "header_result_top_2";
			completeImg.spriteName = "fail_text";
			completeImg.transform.localScale = new Vector3(100, completeImg.transform.localScale.y, completeImg.transform.localScale.z);
			completeImg.transform.localScale = new Vector3(completeImg.transform.localScale.x, 36, completeImg.transform.localScale.z);
		}
	}

	/// <summary>
	/// Finish callback of the best-score scale tween. Destroying the tween lets a later popup add a
	/// new one.
	/// </summary>
	public virtual void newBestScore()
	{
		Destroy((TweenScale)newHighScore.gameObject.GetComponent(typeof(TweenScale)));
	}

	public virtual void popup()
	{
		GameObject manager = GameObject.Find("GameManager");
		GameObject dataObj = GameObject.Find("DataManager");
		// A higher score raises bestScoreCount for the label in any case. It is saved, and the
		// badge shown, only on a clear. An equal or lower score hides the badge.
		if (scoreCount > bestScoreCount) {
			bestScoreCount = scoreCount;
			
			if (isClear == true) {
				dataObj.SendMessage("setBestScore", bestScoreCount, SendMessageOptions.DontRequireReceiver);
				newHighScore.SetActive(true);
				// The badge shrinks from 312 by 310 to 156 by 155 over half a second. When it
				// finishes, it calls newBestScore on this object.
				TweenScale scaleTween = (TweenScale)newHighScore.gameObject.AddComponent(typeof(TweenScale));
				scaleTween.method = UITweener.Method.EaseIn;
				scaleTween.style = UITweener.Style.Once;
				scaleTween.eventReceiver = gameObject;
				scaleTween.from = new Vector3(312, 310, 1);
				scaleTween.to = new Vector3(156, 155, 1);
				scaleTween.callWhenFinished = "newBestScore";
				scaleTween.duration = 0.5F;
				scaleTween.enabled = true;
				
				// The mode picks which extra best-score check DataManager receives. Any other mode
				// sends none.
				if (jsGameManager.selectedMode == "puzzle") {
					dataObj.SendMessage("checkPuzzleBestScore", bestScoreCount, SendMessageOptions.DontRequireReceiver);
				}
				else if (jsGameManager.selectedMode == "arcade") {
					dataObj.SendMessage("checkAcadeBestScore", bestScoreCount, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		else {
			newHighScore.SetActive(false);
		}
		
		score.text = string.Empty + scoreCount;
		bestScore.text = string.Empty + bestScoreCount;
		
		if (isClear == true) {
			int stageNum = int.Parse(jsGameManager.selectedStage);
			int levelNum = int.Parse(jsGameManager.selectedLevel);
			
			// Stars depend on js_gamePlay.totalShotScore, and lower is better. In puzzle mode
			// below level 5, a total of 25 is over 20 but within 30, so it earns two stars. From
			// level 5 up the limits are 40 and 60, and arcade uses 90 and 110. Other modes leave
			// starCount as it was.
			if (jsGameManager.selectedMode == "puzzle") {
				if (levelNum < 5) {
					if (js_gamePlay.totalShotScore <= 20) {
						starCount = 3;
					}
					else if (js_gamePlay.totalShotScore <= 30) {
						starCount = 2;
					}
					else {
						starCount = 1;
					}
				}
				else {
					if (js_gamePlay.totalShotScore <= 40) {
						starCount = 3;
					}
					else if (js_gamePlay.totalShotScore <= 60) {
						starCount = 2;
					}
					else {
						starCount = 1;
					}
				}
			}
			else if (jsGameManager.selectedMode == "arcade") {
				if (js_gamePlay.totalShotScore <= 90) {
					starCount = 3;
				}
				else if (js_gamePlay.totalShotScore <= 110) {
					starCount = 2;
				}
				else {
					starCount = 1;
				}
			}
			
			// Re-reads the clear flags from the stage record. Coins are paid only when all three
			// are zero. For a stage cleared before, no setCoin is sent from here and
			// completeCoinTxt stays at the 0 that setView wrote.
			string stageData = (string)((jsDataManager)dataObj.GetComponent(typeof(jsDataManager))).getStageData();
			isClear_1 = System.Int32.Parse(stageData.Split("_"[0])[2]);
			isClear_2 = System.Int32.Parse(stageData.Split("_"[0])[3]);
			isClear_3 = System.Int32.Parse(stageData.Split("_"[0])[4]);
			
			if (isClear_1 + isClear_2 + isClear_3 == 0) {
				// One star pays only the coins picked up during play, js_gamePlay.getCoinCountNum.
				if (starCount == 1 && isClear_2 == 0 && isClear_3 == 0) {
					clearCoinCount = 0;
					completeCoinTxt.text = string.Empty + (clearCoinCount + js_gamePlay.getCoinCountNum);
					manager.SendMessage("setCoin", (clearCoinCount + js_gamePlay.getCoinCountNum), SendMessageOptions.DontRequireReceiver);
				}
				
				// Levels 1 to 7 pay 5 more for each step, with a split at stage 50; for example,
				// level 3 stage 60 gives 30. Level 100 steps by 5 for every ten stages up to 100,
				// so stage 35 gives 20. Any other level, or level 100 past stage 100, pays 80.
				if (starCount == 2 && isClear_2 == 0 && isClear_3 == 0) {
					if (levelNum == 1 && stageNum <= 50) {
						clearCoinCount = 5;
					}
					else if (levelNum == 1 && stageNum > 50) {
						clearCoinCount = 10;
					}
					else if (levelNum == 2 && stageNum <= 50) {
						clearCoinCount = 15;
					}
					else if (levelNum == 2 && stageNum > 50) {
						clearCoinCount = 20;
					}
					else if (levelNum == 3 && stageNum <= 50) {
						clearCoinCount = 25;
					}
					else if (levelNum == 3 && stageNum > 50) {
						clearCoinCount = 30;
					}
					else if (levelNum == 4 && stageNum <= 50) {
						clearCoinCount = 35;
					}
					else if (levelNum == 4 && stageNum > 50) {
						clearCoinCount = 40;
					}
					else if (levelNum == 5 && stageNum <= 50) {
						clearCoinCount = 45;
					}
					else if (levelNum == 5 && stageNum > 50) {
						clearCoinCount = 50;
					}
					else if (levelNum == 6 && stageNum <= 50) {
						clearCoinCount = 55;
					}
					else if (levelNum == 6 && stageNum > 50) {
						clearCoinCount = 60;
					}
					else if (levelNum == 7 && stageNum <= 50) {
						clearCoinCount = 65;
					}
					else if (levelNum == 7 && stageNum > 50) {
						clearCoinCount = 70;
					}
					else if (levelNum == 100 && stageNum <= 10) {
						clearCoinCount = 5;
					}
					else if (levelNum == 100 && stageNum <= 20) {
						clearCoinCount = 10;
					}
					else if (levelNum == 100 && stageNum <= 30) {
						clearCoinCount = 15;
					}
					else if (levelNum == 100 && stageNum <= 40) {
						clearCoinCount = 20;
					}
					else if (levelNum == 100 && stageNum <= 50) {
						clearCoinCount = 25;
					}
					else if (levelNum == 100 && stageNum <= 60) {
						clearCoinCount = 30;
					}
					else if (levelNum == 100 && stageNum <= 70) {
						clearCoinCount = 35;
					}
					else if (levelNum == 100 && stageNum <= 80) {
						clearCoinCount = 40;
					}
					else if (levelNum == 100 && stageNum <= 90) {
						clearCoinCount = 45;
					}
					else if (levelNum == 100 && stageNum <= 100) {
						clearCoinCount = 50;
					}
					else {
						clearCoinCount = 80;
					}
					
					completeCoinTxt.text = string.Empty + (clearCoinCount + js_gamePlay.getCoinCountNum);
					manager.SendMessage("setCoin", (clearCoinCount + js_gamePlay.getCoinCountNum), SendMessageOptions.DontRequireReceiver);
				}
				
				// For levels 1 to 6 and level 100, this table is 5 above the two-star value. Level
				// 7 matches the two-star values, and the fallback is 75. Dividing by tempNum,
				// which is 1, leaves each value unchanged.
				if (starCount == 3 && isClear_3 == 0) {
					int tempNum = 1;
					
					if (levelNum == 1 && stageNum <= 50) {
						clearCoinCount = 10 / tempNum;
					}
					else if (levelNum == 1 && stageNum > 50) {
						clearCoinCount = 15 / tempNum;
					}
					else if (levelNum == 2 && stageNum <= 50) {
						clearCoinCount = 20 / tempNum;
					}
					else if (levelNum == 2 && stageNum > 50) {
						clearCoinCount = 25 / tempNum;
					}
					else if (levelNum == 3 && stageNum <= 50) {
						clearCoinCount = 30 / tempNum;
					}
					else if (levelNum == 3 && stageNum > 50) {
						clearCoinCount = 35 / tempNum;
					}
					else if (levelNum == 4 && stageNum <= 50) {
						clearCoinCount = 40 / tempNum;
					}
					else if (levelNum == 4 && stageNum > 50) {
						clearCoinCount = 45 / tempNum;
					}
					else if (levelNum == 5 && stageNum <= 50) {
						clearCoinCount = 50 / tempNum;
					}
					else if (levelNum == 5 && stageNum > 50) {
						clearCoinCount = 55 / tempNum;
					}
					else if (levelNum == 6 && stageNum <= 50) {
						clearCoinCount = 60 / tempNum;
					}
					else if (levelNum == 6 && stageNum > 50) {
						clearCoinCount = 65 / tempNum;
					}
					else if (levelNum == 7 && stageNum <= 50) {
						clearCoinCount = 65 / tempNum;
					}
					else if (levelNum == 7 && stageNum > 50) {
						clearCoinCount = 70 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 10) {
						clearCoinCount = 10 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 20) {
						clearCoinCount = 15 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 30) {
						clearCoinCount = 20 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 40) {
						clearCoinCount = 25 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 50) {
						clearCoinCount = 30 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 60) {
						clearCoinCount = 35 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 70) {
						clearCoinCount = 40 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 80) {
						clearCoinCount = 45 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 90) {
						clearCoinCount = 50 / tempNum;
					}
					else if (levelNum == 100 && stageNum <= 100) {
						clearCoinCount = 55 / tempNum;
					}
					else {
						clearCoinCount = 75 / tempNum;
					}
					
					// tempNum is reused as a bonus. Without a stored second clear flag, it adds
					// clearCoinCount minus 5; for example, level 2 stage 60 pays 25 plus 20 plus
					// the coins picked up.
					tempNum = 0;
					
					if (isClear_2 == 0) {
						tempNum = clearCoinCount - 5;
					}
					
					completeCoinTxt.text = string.Empty + (clearCoinCount + tempNum + js_gamePlay.getCoinCountNum);
					manager.SendMessage("setCoin", (clearCoinCount + tempNum + js_gamePlay.getCoinCountNum), SendMessageOptions.DontRequireReceiver);
				}
			}
			
			// setClear stores starCount on every clear, including replays where no coins were
			// paid.
			dataObj.SendMessage("setClear", starCount, SendMessageOptions.DontRequireReceiver);
			star_1.SendMessage("startFill", null, SendMessageOptions.DontRequireReceiver);
			// The tween's from and to are the same position, so it moves nothing. It acts as a
			// half-second timer whose finish calls star_1_end on this object.
			TweenPosition tween = (TweenPosition)star_1.AddComponent(typeof(TweenPosition));
			tween.method = UITweener.Method.EaseIn;
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.from = new Vector3(star_1.transform.localPosition.x, star_1.transform.localPosition.y, star_1.transform.localPosition.z);
			tween.to = new Vector3(star_1.transform.localPosition.x, star_1.transform.localPosition.y, star_1.transform.localPosition.z);
			tween.callWhenFinished = "star_1_end";
			tween.duration = 0.5F;
			tween.enabled = true;
		}
		else {
			// On a failed round, the buttons go to y -360, with two at x -118 and 110 and Button3
			// moved out to x 1000. This overrides the layout from viewResult.
			Button1.transform.localPosition = new Vector3(Button1.transform.localPosition.x, -360, Button1.transform.localPosition.z);
			Button2.transform.localPosition = new Vector3(Button2.transform.localPosition.x, -360, Button2.transform.localPosition.z);
			Button3.transform.localPosition = new Vector3(Button3.transform.localPosition.x, -360, Button3.transform.localPosition.z);
			Button1.transform.localPosition = new Vector3(-118, Button1.transform.localPosition.y, Button1.transform.localPosition.z);
			Button2.transform.localPosition = new Vector3(110, Button2.transform.localPosition.y, Button2.transform.localPosition.z);
			Button3.transform.localPosition = new Vector3(1000, Button3.transform.localPosition.y, Button3.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Finish callback for the first star. It plays effect 20, swaps the star for its fill
	/// animation and removes its tween. The second star's timer starts only when starCount is at
	/// least 2.
	/// </summary>
	public virtual void star_1_end()
	{
		jsAudioManager.playEff(20);
		star_1.SetActive(false);
		star_1_fillEff.SetActive(true);
		((tk2dAnimatedSprite)star_1_fillEff.gameObject.GetComponent(typeof(tk2dAnimatedSprite))).Play("fillStar");
		Destroy((TweenPosition)star_1.gameObject.GetComponent(typeof(TweenPosition)));
		
		if (starCount >= 2) {
			star_2.SendMessage("startFill", null, SendMessageOptions.DontRequireReceiver);
			TweenPosition tween = (TweenPosition)star_2.AddComponent(typeof(TweenPosition));
			tween.method = UITweener.Method.EaseIn;
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.from = new Vector3(star_2.transform.localPosition.x, star_2.transform.localPosition.y, star_2.transform.localPosition.z);
			tween.to = new Vector3(star_2.transform.localPosition.x, star_2.transform.localPosition.y, star_2.transform.localPosition.z);
			tween.callWhenFinished = "star_2_end";
			tween.duration = 0.5F;
			tween.enabled = true;
		}
	}

	/// <summary>
	/// Same steps for the second star. It continues to the third only when starCount is 3.
	/// </summary>
	public virtual void star_2_end()
	{
		jsAudioManager.playEff(20);
		star_2.SetActive(false);
		star_2_fillEff.SetActive(true);
		((tk2dAnimatedSprite)star_2_fillEff.gameObject.GetComponent(typeof(tk2dAnimatedSprite))).Play("fillStar");
		Destroy((TweenPosition)star_2.gameObject.GetComponent(typeof(TweenPosition)));
		
		if (starCount >= 3) {
			star_3.SendMessage("startFill", null, SendMessageOptions.DontRequireReceiver);
			TweenPosition tween = (TweenPosition)star_3.AddComponent(typeof(TweenPosition));
			tween.method = UITweener.Method.EaseIn;
			tween.style = UITweener.Style.Once;
			tween.eventReceiver = gameObject;
			tween.from = new Vector3(star_3.transform.localPosition.x, star_3.transform.localPosition.y, star_3.transform.localPosition.z);
			tween.to = new Vector3(star_3.transform.localPosition.x, star_3.transform.localPosition.y, star_3.transform.localPosition.z);
			tween.callWhenFinished = "star_3_end";
			tween.duration = 0.5F;
			tween.enabled = true;
		}
	}

	/// <summary>
	/// Last link of the fill chain. It shows the third star's fill and starts no further timer.
	/// </summary>
	public virtual void star_3_end()
	{
		jsAudioManager.playEff(20);
		star_3.SetActive(false);
		star_3_fillEff.SetActive(true);
		((tk2dAnimatedSprite)star_3_fillEff.gameObject.GetComponent(typeof(tk2dAnimatedSprite))).Play("fillStar");
		Destroy((TweenPosition)star_3.gameObject.GetComponent(typeof(TweenPosition)));
	}

	public virtual void Main()
	{
	}
}
