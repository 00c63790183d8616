/*
 * Drives an eight-button level-select screen: it reads stage stars, scores and clear values from
 * jsDataManager to label each button and lock or unlock it, lays the buttons out for puzzle or
 * arcade mode, and scrolls them vertically while the pointer is dragged. Start runs the setup
 * once, then Update tracks each press in firstPoint, posY, isButtonDown and isMove. changeLevel
 * reads isMove, so a press that became a drag picks no level. Navigation goes out as SendMessage
 * calls to the GameManager object.
 */
using UnityEngine;

[System.Serializable]
public class js_levelSelect : MonoBehaviour {
	
	/// <summary>
	/// Each number is one level slot: lockN is its top sprite, switched between the locked sprite
	/// and the numbered one, and btnN, starN and scoreN are its button and labels.
	/// </summary>
	public UISprite lock1,lock2,lock3,lock4,lock5,lock6,lock7,lock8;
	public UIButton btn1,btn2,btn3,btn4,btn5,btn6,btn7,btn8;
	public UILabel star1,star2,star3,star4,star5,star6,star7,star8;
	public UILabel score1,score2,score3,score4,score5,score6,score7,score8;
	public GameObject comingSoon;
	/// <summary>
	/// Raw screen y in pixels at press time, used only for the 10-pixel drag threshold.
	/// </summary>
	private float firstPoint;
	public bool isButtonDown = false;
	public bool isMove = false;
	/// <summary>
	/// Pointer y at the last handled frame, in the same UI units as button positions, so a frame's
	/// difference can be applied straight to localPosition.y.
	/// </summary>
	public float posY = 0;
	
	
	void Start () {
		initLevelSelect();
		
	}

	/// <summary>
	/// Slots 2 to 8 are first locked, then slot N+1 opens only when stage N's clear value is
	/// exactly 100. Each check looks at one stage alone.
	/// </summary>
	void initLevelSelect() {
		btn1.isEnabled = true;
		star1.text = string.Empty + jsDataManager.stageTotalStar1 + "/300";
		score1.text = string.Empty + jsDataManager.stageTotalScore1;
		
		lock2.spriteName = "lock_top";
		btn2.isEnabled = false;
		star2.text = string.Empty + jsDataManager.stageTotalStar2 + "/300";
		score2.text = string.Empty + jsDataManager.stageTotalScore2;
		
		lock3.spriteName = "lock_top";
		btn3.isEnabled = false;
		star3.text = string.Empty + jsDataManager.stageTotalStar3 + "/300";
		score3.text = string.Empty + jsDataManager.stageTotalScore3;
		
		lock4.spriteName = "lock_top";
		btn4.isEnabled = false;
		star4.text = string.Empty + jsDataManager.stageTotalStar4 + "/300";
		score4.text = string.Empty + jsDataManager.stageTotalScore4;
		
		lock5.spriteName = "lock_top";
		btn5.isEnabled = false;
		star5.text = string.Empty + jsDataManager.stageTotalStar5 + "/300";
		score5.text = string.Empty + jsDataManager.stageTotalScore5;
		
		lock6.spriteName = "lock_top";
		btn6.isEnabled = false;
		star6.text = string.Empty + jsDataManager.stageTotalStar6 + "/300";
		score6.text = string.Empty + jsDataManager.stageTotalScore6;
		
		lock7.spriteName = "lock_top";
		btn7.isEnabled = false;
		star7.text = string.Empty + jsDataManager.stageTotalStar7 + "/300";
		score7.text = string.Empty + jsDataManager.stageTotalScore7;
		
		lock8.spriteName = "lock_top";
		btn8.isEnabled = false;
		star8.text = string.Empty + jsDataManager.stageTotalStar8 + "/300";
		score8.text = string.Empty + jsDataManager.stageTotalScore8;
		
		if (jsDataManager.stageClear1 == 100) {
			lock2.spriteName = "select_top_2";
			btn2.isEnabled = true;
		}
		if (jsDataManager.stageClear2 == 100) {
			lock3.spriteName = "select_top_3";
			btn3.isEnabled = true;
		}
		if (jsDataManager.stageClear3 == 100) {
			lock4.spriteName = "select_top_4";
			btn4.isEnabled = true;
		}
		if (jsDataManager.stageClear4 == 100) {
			lock5.spriteName = "select_top_5";
			btn5.isEnabled = true;
		}
		if (jsDataManager.stageClear5 == 100) {
			lock6.spriteName = "select_top_6";
			btn6.isEnabled = true;
		}
		if (jsDataManager.stageClear6 == 100) {
			lock7.spriteName = "select_top_7";
			btn7.isEnabled = true;
		}
		if (jsDataManager.stageClear7 == 100) {
			lock8.spriteName = "select_top_8";
			btn8.isEnabled = true;
		}
		comingSoon.SetActive(false);
		
		if (jsGameManager.isTest) {
			lock2.spriteName = "select_top_2";
			btn2.isEnabled = true;
			lock3.spriteName = "select_top_3";
			btn3.isEnabled = true;
			lock4.spriteName = "select_top_4";
			btn4.isEnabled = true;
			lock5.spriteName = "select_top_5";
			btn5.isEnabled = true;
			lock6.spriteName = "select_top_6";
			btn6.isEnabled = true;
			lock7.spriteName = "select_top_7";
			btn7.isEnabled = true;
			lock8.spriteName = "select_top_8";
			btn8.isEnabled = true;
		}
		
		isMove = false;
		isButtonDown = false;
		
		// Arcade runs last, so it overrides the puzzle labels and the test unlocks for slots 1 to
		// 3: slots 1 and 2 show stages 100 and 101, and slot 3 shows zero and stays locked.
		if (jsGameManager.selectedMode == "arcade") {
			star1.text = string.Empty + jsDataManager.stageTotalStar100 + "/300";
			score1.text = string.Empty + jsDataManager.stageTotalScore100;
			star2.text = string.Empty + jsDataManager.stageTotalStar101 + "/300";
			score2.text = string.Empty + jsDataManager.stageTotalScore101;
			star3.text = "0/300";
			score3.text = "0";
			if(jsDataManager.stageClear100 == 100) {
				lock2.spriteName = "select_top_2";
				btn2.isEnabled = true;
			} else {
				lock2.spriteName = "lock_top";
				btn2.isEnabled = false;
			}
			lock3.spriteName = "lock_top";
			btn3.isEnabled = false;
			comingSoon.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// localScale and localPosition return Vector3 copies, so these helpers read the vector, change
	/// one axis and assign it back; assigning to the axis of the returned value would not compile.
	/// </summary>
	void setScaleX(UIButton btn, float x) {
		Vector3 scale = btn.gameObject.transform.localScale;
		scale.x = x;
		btn.gameObject.transform.localScale = scale;
	}
	
	void setPosX(UIButton btn, float x) {
		Vector3 position = btn.gameObject.transform.localPosition;
		position.x = x;
		btn.gameObject.transform.localPosition = position;
	}
	
	void setPosY(UIButton btn, float y) {
		Vector3 position = btn.gameObject.transform.localPosition;
		position.y = y;
		btn.gameObject.transform.localPosition = position;
	}
	
	/// <summary>
	/// Puzzle uses two columns at x -155 and 155 with rows 293 units apart from y 110 down; arcade
	/// centres buttons 1 to 3 in one column at the same first three heights and moves 4 to 8 to x
	/// 1155.
	/// </summary>
	void setMode(string mode) {
		
		
		if (mode == "puzzle") {
			setScaleX(btn4, 1);
			setScaleX(btn5, 1);
			setScaleX(btn6, 1);
			setPosX(btn1, -155);
			setPosX(btn3, -155);
			setPosX(btn5, -155);
			setPosX(btn7, -155);
			setPosX(btn2, 155);
			setPosX(btn4, 155);
			setPosX(btn6, 155);
			setPosX(btn8, 155);
			setPosY(btn1, 110);
			setPosY(btn2, 110);
			setPosY(btn3, -183);
			setPosY(btn4, -183);
			setPosY(btn5, -476);
			setPosY(btn6, -476);
			setPosY(btn7, -769);
			setPosY(btn8, -769);
			
		} else if (mode == "arcade") {
			setScaleX(btn4, 0);
			setScaleX(btn5, 0);
			setScaleX(btn6, 0);
			setPosX(btn1, 0);
			setPosX(btn2, 0);
			setPosX(btn3, 0);
			setPosX(btn4, 1155);
			setPosX(btn5, 1155);
			setPosX(btn6, 1155);
			setPosX(btn7, 1155);
			setPosX(btn8, 1155);
			setPosY(btn1, 110);
			setPosY(btn2, -183);
			setPosY(btn3, -476);
		}
	}
	
	void changeLevel(string str) {
		// A press that moved 10 pixels or more counts as a scroll and must not also select a
		// level.
		if (isMove) return;
		jsAudioManager.playEff(12);
		GameObject gameManager = GameObject.Find("GameManager");
		// Order matters: pass the level string, hide this screen, then show the stage selector.
		gameManager.SendMessage("changeLevel", str, SendMessageOptions.DontRequireReceiver);
		gameManager.SendMessage("hideSelectLevel", null, SendMessageOptions.DontRequireReceiver);
		gameManager.SendMessage("viewSelectStage", null, SendMessageOptions.DontRequireReceiver);
		
	}
	
	void closeSelectLevel() {
		GameObject gameManager = GameObject.Find("GameManager");
		gameManager.SendMessage("hideSelectLevel", null, SendMessageOptions.DontRequireReceiver);
		gameManager.SendMessage("viewMenu", null, SendMessageOptions.DontRequireReceiver);
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 downPosition = Input.mousePosition;
			firstPoint = downPosition.y;
			// Pixels become UI units scaled to jsGameManager.h, minus half the ad height. For
			// example, y 540 on a 1080-pixel screen with h 1280 and admobHeight 100 gives 640 - 50
			// = 590.
			float pos = downPosition.y /Screen.height*jsGameManager.h - jsGameManager.admobHeight/2;
			isButtonDown = true;
			posY = pos;
		}
		
		if (isButtonDown) {
			Vector3 mousePosition = Input.mousePosition;
			float pos = mousePosition.y /Screen.height*jsGameManager.h - jsGameManager.admobHeight/2;
			GameObject firstItem = btn1.gameObject;
			
			// Subtracting posY - pos moves the buttons with the pointer: dragging up raises pos,
			// makes the difference negative and raises every button.
			if (posY != pos) {
				// This is rechecked on every frame with motion, so coming back within 10 pixels
				// clears isMove again.
				if (mousePosition.y <= firstPoint - 10 || mousePosition.y >= firstPoint + 10) isMove = true; else isMove = false;
				if (jsGameManager.selectedMode == "puzzle") {
					// btn1 stays between 110 and 696; inside that range all eight buttons shift
					// together, keeping the 293-unit spacing. Past a limit the grid snaps to that
					// limit's layout: btn1 at 600 dragged up 150 units would reach 750, so the
					// rows land at 696, 403, 110 and -183.
					if (firstItem.transform.localPosition.y - (posY - pos) <= 696 && firstItem.transform.localPosition.y - (posY - pos) >= 110) {
						setPosY(btn1, btn1.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn2, btn2.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn3, btn3.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn4, btn4.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn5, btn5.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn6, btn6.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn7, btn7.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn8, btn8.gameObject.transform.localPosition.y - (posY - pos));
					} else if (firstItem.transform.localPosition.y - (posY - pos) > 696) {
						setPosY(btn1, 696);
						setPosY(btn2, 696);
						setPosY(btn3, 403);
						setPosY(btn4, 403);
						setPosY(btn5, 110);
						setPosY(btn6, 110);
						setPosY(btn7, -183);
						setPosY(btn8, -183);
					}  else if (firstItem.transform.localPosition.y - (posY - pos) > 403) {
						setPosY(btn1, 403);
						setPosY(btn2, 403);
						setPosY(btn3, 110);
						setPosY(btn4, 110);
						setPosY(btn5, -183);
						setPosY(btn6, -183);
						setPosY(btn7, -476);
						setPosY(btn8, -476);
					} else if (firstItem.transform.localPosition.y - (posY - pos) < 110) {
						setPosY(btn1, 110);
						setPosY(btn2, 110);
						setPosY(btn3, -183);
						setPosY(btn4, -183);
						setPosY(btn5, -476);
						setPosY(btn6, -476);
						setPosY(btn7, -769);
						setPosY(btn8, -769);
					}
				} else if (jsGameManager.selectedMode == "arcade") {
					// With three rows, btn1's range is 110 to 403.
					if (firstItem.transform.localPosition.y - (posY - pos) <= 403 && firstItem.transform.localPosition.y - (posY - pos) >= 110) {
						setPosY(btn1, btn1.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn2, btn2.gameObject.transform.localPosition.y - (posY - pos));
						setPosY(btn3, btn3.gameObject.transform.localPosition.y - (posY - pos));
					} else if (firstItem.transform.localPosition.y - (posY - pos) > 403) {
						setPosY(btn1, 403);
						setPosY(btn2, 110);
						setPosY(btn3, -183);
					} else if (firstItem.transform.localPosition.y - (posY - pos) < 110) {
						setPosY(btn1, 110);
						setPosY(btn2, -183);
						setPosY(btn3, -476);
					}
				}
				
				
				
				// Stored after the move, so the next frame measures only new motion.
				posY = pos;
			}


		}
		
		// Release clears isMove, so the next press starts with clicks allowed.
		if (Input.GetMouseButtonUp(0)) {
			isButtonDown = false;
			isMove = false;
		}
		
		if (Input.GetKeyDown(KeyCode.Escape)) {
			print(" js_levelSelect esc key");
			GameObject.Find("02_Panel_SelectLevel").SendMessage("closeSelectLevel", null, SendMessageOptions.DontRequireReceiver);
			// Clearing input keeps other scripts from also acting on this Escape press this frame.
			Input.ResetInputAxes();
		
		}
	}
}
