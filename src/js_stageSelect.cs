/*
 * Builds and scrolls a grid of 100 stage buttons, four per row, with a draggable scroll thumb kept
 * in step. initStageSelect destroys the old buttons and calls makeStageBtn, which unlocks and
 * marks stages from the level's saved data, after which checkMyStage jumps the list near the first
 * uncleared stage. Each frame Update either drags the buttons directly, syncing the thumb through
 * rePositionScroll, or drags the thumb, moving the buttons through rePositionBtns. The two
 * mappings are inverses over the ranges 220 to maxY for the first row and 222 to -332 for the
 * thumb. Button clicks arrive at selectNum, which ignores them while a drag is in progress.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class js_stageSelect : MonoBehaviour
{
	public GameObject manager;
	public GameObject scroll;
	public GameObject scrollBg;
	public bool isButtonDown;
	public bool isScrolling;
	public bool isMove;
	public float posY;
	public float moveY;
	public float defaultScrollY;
	/// <summary>
	/// Range of the first button row's local y: 220 when the list is at the top, maxY when scrolled
	/// fully down.
	/// </summary>
	private float minY;
	private float maxY;
	private int padding;
	private int scrollPadding;
	private int maxScrollY;
	private int minScrollY;
	public UnityScript.Lang.Array btnList;
	private int resize;
	/// <summary>
	/// Raw screen y at press time, used to tell a tap from a drag.
	/// </summary>
	private float firstPoint;
	/// <summary>
	/// Thumb position (plus padding) and pointer y captured when a thumb drag starts; later frames
	/// move the thumb by the pointer's distance from touchY.
	/// </summary>
	public float startScrollY;
	public float touchY;
	public js_stageSelect()
	{
		minY = 220f;
		maxY = 4841.573f;
		padding = 533;
		scrollPadding = 303;
		// padding shifts thumb positions into the pointer's coordinate space; maxScrollY is 755
		// and minScrollY is 201, so the thumb's own local y runs from 222 down to -332, a span of
		// 554.
		maxScrollY = 222 + padding;
		minScrollY = -332 + padding;
		btnList = new UnityScript.Lang.Array();
	}

	public virtual void Awake()
	{
		// Editor position of the thumb; initStageSelect overwrites it with 222.
		defaultScrollY = scroll.transform.localPosition.y;
	}

	public virtual void Start()
	{
		manager = GameObject.Find("GameManager");
	}

	public virtual void initStageSelect()
	{
		Vector3 scrollPosition = scroll.transform.localPosition;
		scrollPosition.y = 222;
		scroll.transform.localPosition = scrollPosition;
		// defaultScrollY must be 222 before makeStageBtn runs, because rePositionScroll measures
		// thumb offsets from it.
		defaultScrollY = scroll.transform.localPosition.y;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(btnList);
		while (enumerator.MoveNext())
		{
			GameObject btn = (GameObject)enumerator.Current;
			// Old buttons are destroyed here; makeStageBtn then replaces btnList with a fresh
			// array.
			UnityEngine.Object.Destroy(btn);
			UnityRuntimeServices.Update(enumerator, btn);
		}
		isButtonDown = false;
		isMove = false;
		posY = 0;
		moveY = 0;
		makeStageBtn();
	}

	public virtual void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Vector3 mousePosition = Input.mousePosition;
			firstPoint = mousePosition.y;
			// Converts screen pixels to UI units scaled by jsGameManager.h and shifted down by
			// half of admobHeight; x is scaled to 640 times jsGameManager.size.
			float pointerY = mousePosition.y/Screen.height*jsGameManager.h - jsGameManager.admobHeight/2;
			float pointerX = mousePosition.x/Screen.width*(640*jsGameManager.size);
			isButtonDown = true;
			posY = pointerY;
			float scrollY = scroll.transform.localPosition.y + padding;
			// Hit box around the thumb: 30 units wide centred on x = scrollPadding + 320 + resize
			// (623 plus resize) and 40 units tall around the thumb's padded y.
			if (pointerX>(float)scrollPadding + 320.0 - 15.0 + (float)resize && pointerX<(float)scrollPadding + 320.0 + 15.0 + (float)resize && pointerY>scrollY - 20.0 && pointerY<scrollY + 20.0)
			{
				UnityEngine.Debug.Log("scrolling");
				isScrolling = true;
				startScrollY = scroll.transform.localPosition.y + padding;
				touchY = pointerY;
			}
		}
		if (isButtonDown && !isScrolling)
		{
			Vector3 mousePosition = Input.mousePosition;
			float pointerY = mousePosition.y/Screen.height*jsGameManager.h - jsGameManager.admobHeight/2;
			GameObject firstBtn = (GameObject)btnList[0];
			float firstBtnY = firstBtn.transform.localPosition.y;
			// Buttons move only on frames where the pointer moved in UI units.
			if (posY != (double)pointerY)
			{
				// A move within 10 screen pixels of the press point still counts as a tap, so
				// selectNum accepts the click; beyond that, isMove blocks it.
				if (mousePosition.y>firstPoint - 10.0 && mousePosition.y<firstPoint + 10.0)
				{
					isMove = false;
				}
				else
				{
					isMove = true;
				}
				System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(btnList);
				while (enumerator.MoveNext())
				{
					GameObject btn = (GameObject)enumerator.Current;
					// The test uses the first button's y for every button, so the whole grid moves
					// together or not at all: first row at 300 and pointer 100 units up gives 400,
					// allowed, while a move that would put it below 220 or above 4842 leaves the
					// grid in place.
					if (firstBtnY - (posY - pointerY)>=220f && firstBtnY - (posY - pointerY)<=4842f)
					{
						float newBtnY = btn.transform.localPosition.y - (posY - pointerY);
						Vector3 localPosition = btn.transform.localPosition;
						localPosition.y = newBtnY;
						btn.transform.localPosition = localPosition;
						UnityRuntimeServices.Update(enumerator, btn);
					}
				}
				posY = pointerY;
			}
			// Syncs the thumb to the first row's y as read before this frame's move.
			rePositionScroll(firstBtnY);
		}
		else if (isButtonDown && isScrolling)
		{
			Vector3 mousePosition = Input.mousePosition;
			float pointerY = mousePosition.y/Screen.height*jsGameManager.h - jsGameManager.admobHeight/2;
			// Pointer travel since the thumb grab; moving the pointer down by d lowers the thumb
			// by d.
			float dragDelta = touchY - pointerY;
			// Inside the range the thumb follows the pointer; past either end it is pinned to 222
			// or -332, and the buttons are repositioned from the thumb in each case.
			if (startScrollY - dragDelta<=(double)maxScrollY && startScrollY - dragDelta>(double)minScrollY)
			{
				float newScrollY = startScrollY - dragDelta - padding;
				Vector3 localPosition = scroll.transform.localPosition;
				localPosition.y = newScrollY;
				scroll.transform.localPosition = localPosition;
				rePositionBtns(scroll.transform.localPosition.y);
			}
			else if (startScrollY - dragDelta>(double)maxScrollY)
			{
				int newScrollY = maxScrollY - padding;
				Vector3 localPosition = scroll.transform.localPosition;
				localPosition.y = newScrollY;
				scroll.transform.localPosition = localPosition;
				rePositionBtns(scroll.transform.localPosition.y);
			}
			else if (startScrollY - dragDelta<(double)minScrollY)
			{
				int newScrollY = minScrollY - padding;
				Vector3 localPosition = scroll.transform.localPosition;
				localPosition.y = newScrollY;
				scroll.transform.localPosition = localPosition;
				rePositionBtns(scroll.transform.localPosition.y);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			// Releasing ends both drag modes and clears isMove.
			isButtonDown = false;
			isScrolling = false;
			isMove = false;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MonoBehaviour.print(" js_stageSelect esc key");
			closeSelectStage();
			// Clears input for the rest of the frame so other scripts do not also act on this
			// Escape press.
			Input.ResetInputAxes();
		}
	}

	public virtual void rePositionBtns(float yp)
	{
		// Maps the thumb's distance below defaultScrollY to a row offset: a thumb at
		// defaultScrollY - 277 gives ratio 0.5 and offset about 2310.8, putting the first row near
		// 2530.8 and each later row 210 lower.
		float ratio = (defaultScrollY - yp)/((float)maxScrollY - (float)minScrollY);
		float offset = (maxY - minY)*ratio;
		var i = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(btnList);
		while (enumerator.MoveNext())
		{
			GameObject btn = (GameObject)enumerator.Current;
			// i/4 is integer division, so each group of four buttons shares a row.
			float newBtnY = 220f - i/4*210f + offset;
			Vector3 localPosition = btn.transform.localPosition;
			localPosition.y = newBtnY;
			btn.transform.localPosition = localPosition;
			UnityRuntimeServices.Update(enumerator, btn);
			i++;
		}
	}

	public virtual void rePositionScroll(float yp)
	{
		// Inverse of rePositionBtns: a first row at 220 puts the thumb at defaultScrollY, a first
		// row at maxY puts it 554 lower.
		float ratio = (yp - minY)/(maxY - minY);
		float offset = 	((float)maxScrollY - (float)minScrollY)*ratio;
		float newScrollY = defaultScrollY - offset;
		Vector3 localPosition = scroll.transform.localPosition;
		localPosition.y = newScrollY;
		scroll.transform.localPosition = localPosition;
	}

	public virtual void makeStageBtn()
	{
		var i = 0;
		int stage = int.Parse(jsGameManager.selectedStage);
		int level = int.Parse(jsGameManager.selectedLevel);
		GameObject dataManager = GameObject.Find("DataManager");
		// levelData holds one string per stage whose first underscore-separated field is read as
		// the star count; the code treats "0_0_0_0_0" as a stage not yet cleared.
		UnityScript.Lang.Array levelData = ((jsDataManager)dataManager.GetComponent(typeof(jsDataManager))).getLevelData(level);
		btnList = new UnityScript.Lang.Array();
		bool foundCurrent = false;
		var j = 0;
		// Makes exactly 100 buttons, so levelData must have at least 100 entries.
		while (j<100)
		{
			GameObject btn = (UnityEngine.Object.Instantiate(Resources.Load("Prefabs/pfStageBtn")) as GameObject);
			btn.transform.parent = base.transform;
			btn.transform.localScale = new Vector3(1f, 1f, 1f);
			// Four columns at x -240, -88, 64 and 216; row r sits at y 220 - 210r, so button 9 is
			// at (-88, -200).
			btn.transform.localPosition = new Vector3(-240f + (j%4)*152f, 220f - (j/4)*210f, -1f);
			btn.gameObject.name = "btn_" + (float)j;
			int stars = 0;
			string entry = levelData[j] as string;
			if (j == 0)
			{
				stars = int.Parse(entry.Split('_')[0]);
				btn.SendMessage("btnSetting", true, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStageNum", j + 1, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStar", stars, SendMessageOptions.DontRequireReceiver);
			}
			else if (!((string)levelData[j - 1]=="0_0_0_0_0"))
			{
				stars = int.Parse(entry.Split('_')[0]);
				btn.SendMessage("btnSetting", true, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStageNum", j + 1, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStar", stars, SendMessageOptions.DontRequireReceiver);
			}
			else if (jsGameManager.isTest)
			{
				stars = int.Parse(entry.Split('_')[0]);
				btn.SendMessage("btnSetting", true, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStageNum", j + 1, SendMessageOptions.DontRequireReceiver);
				btn.SendMessage("setStar", stars, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				btn.SendMessage("btnSetting", false, SendMessageOptions.DontRequireReceiver);
			}
			// Only the first "0_0_0_0_0" entry is highlighted and remembered; if none exists, i
			// stays 0 and the list keeps its top position.
			if ((string)levelData[j] == "0_0_0_0_0" && !foundCurrent)
			{
				foundCurrent = true;
				btn.SendMessage("currectStage", null, SendMessageOptions.DontRequireReceiver);
				i = j;
			}
			btnList.push(btn);
			j++;
		}
		checkMyStage(i);
	}

	public virtual void checkMyStage(int stageNumber)
	{
		// Scrolls so the row above the current stage's row sits at the top: stage index 13 gives
		// rows 2 and offset 420, putting row 2 at 220 and row 3 at 10.
		int rows = stageNumber/4 - 1;
		// Indexes below 8 leave the list at the top.
		if (rows <= 0)
		{
			return;
		}
		// 22 rows times 210 puts the first row at 4840, about maxY.
		if (rows>22)
		{
			rows = 22;
		}
		int offset = 210*rows;
		int i = 0;
		System.Collections.IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(btnList);
		while (enumerator.MoveNext())
		{
			GameObject btn = (GameObject)enumerator.Current;
			float newBtnY = 220f - i/4*210f + offset;
			Vector3 localPosition = btn.transform.localPosition;
			localPosition.y = newBtnY;
			btn.transform.localPosition = localPosition;
			UnityRuntimeServices.Update(enumerator, btn);
			i++;
		}
		// Moves the thumb to match the new button positions.
		checkMyScroll();
	}

	public virtual void checkMyScroll()
	{
		GameObject firstBtn = (GameObject)btnList[0];
		float firstBtnY = firstBtn.transform.localPosition.y;
		rePositionScroll(firstBtnY);
	}

	public virtual void selectNum(int btnNum)
	{
		// Clicks that end a drag are ignored.
		if (isMove)
		{
			return;
		}
		jsAudioManager.playEff(12);
		// The stage number goes to the manager as a string, before the item select screen is shown
		// and the stage list hidden.
		manager.SendMessage("changeStage", string.Empty + btnNum, SendMessageOptions.DontRequireReceiver);
		manager.SendMessage("viewItemSelect", null, SendMessageOptions.DontRequireReceiver);
		manager.SendMessage("hideSelectStage", null, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void closeSelectStage()
	{
		GameObject gameManager = 	GameObject.Find("GameManager");
		// Both branches send the same hide-then-show pair to GameManager.
		if (jsGameManager.selectedMode == "arcade")
		{
			gameManager.SendMessage("hideSelectStage", null, SendMessageOptions.DontRequireReceiver);
			gameManager.SendMessage("viewSelectLevelFromStage", null, SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			gameManager.SendMessage("hideSelectStage", null, SendMessageOptions.DontRequireReceiver);
			gameManager.SendMessage("viewSelectLevelFromStage", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
