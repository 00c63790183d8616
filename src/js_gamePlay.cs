/*
 * Runs one round of a hex-grid bubble shooter. setGame resets the counters, reads a binary map
 * from Resources into fieldArray and spawns one bubble object per filled cell, each named
 * "bubble_row_col" so later steps can reach it with GameObject.Find. After each landing,
 * addShotBubble snaps the landing point to a cell and blingMotion nudges the neighbours.
 * checkCurrectBubble then queues a same-kind chain of three or more, or applies the bomb or
 * thunder item. removeCurrectBubble drains that queue, then removeNotConnected drops bubbles cut
 * off from the rows above, and the round goes on through shotReset or ends through gameWin or
 * gameOver. Placing an animal bubble raises its kind's count and removing one lowers it; a kind
 * whose count reaches zero leaves ranAnimalArray, so previews only offer kinds still on the board.
 */
using System.IO;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public partial class js_gamePlay : MonoBehaviour {
	public static int getCoinCountNum;
	/// <summary>
	/// Round state shared through a static. setGame, resumeGame, restartGame and closeAddItem set
	/// PLAY; pauseGame and addItem set PAUSE; gameOver and gameWin set END. shotReset does nothing
	/// unless it is PLAY.
	/// </summary>
	public static GAME gameStage = GAME.PAUSE;
	/// <summary>
	/// Running score for the round, reset in setGame and raised by matched, thunder-struck and
	/// dropped bubbles and by combos.
	/// </summary>
	public static int score;
	public bool isStart = false;
	public bool isButtonDown;
	public bool isShot;
	public static GameObject s;
	public GameObject s_preview = null;
	public GameObject s_preview2 = null;
	public GameObject point = null;
	public GameObject touch = null;
	public GameObject arrow = null;
	public GameObject lastBubble = null;
	public GameObject wall = null;
	public GameObject ui;
	GameObject panel_top;
	GameObject panel_bottom;
	GameObject addItemPanel;
	bool isBuyItem;
	public GameObject comboImg;
	public GameObject comboMotion;
	/// <summary>
	/// Each qualifying match sets comboTime back to comboDelay (1.7); a new match counts as a combo
	/// only while comboTime is still above zero.
	/// </summary>
	float comboTime = 0f;
	int comboCount = 0;	
	float comboDelay = 1.7f;
	/// <summary>
	/// Kind number of the next bubble to fire: 1–8 for animals, or 11–13 once useItem sets an item.
	/// changeBubble refuses to swap when it is above 8.
	/// </summary>
	int bubbleNum = 0;
	/// <summary>
	/// Counts bubble objects, item bubbles included; the win check uses getBubbleCount instead,
	/// which sums only the animal counts.
	/// </summary>
	public int bubbleCount = 0;
	/// <summary>
	/// How many loaded bubbles become coin bubbles. setGame does not reset it, so a level with no
	/// table entry keeps the value it already held.
	/// </summary>
	int coinBubbleCount = 0;
	/// <summary>
	/// Set to 15 in setGame; it is the starting value of startConnRow in a match and the row count
	/// restartGame gives fieldArray.
	/// </summary>
	int totalLine = 0;
	/// <summary>
	/// startConnRow and endConnRow bound the rows removeNotConnected checks. The start moves to two
	/// rows above the highest removed bubble, and the end grows to cover the lowest row known to
	/// hold a bubble.
	/// </summary>
	int startConnRow = 0;
	int endConnRow = 0;
	/// <summary>
	/// Length of ranAnimalArray, kept in step by hand after loading and in removeAnimalArray; it is
	/// the exclusive upper bound for every random kind pick.
	/// </summary>
	int totalAnimalKineNum = 0;

	int currectBonus = 100;
	int comboBonus = 300;
	int notConnectBubbleBonus = 150;
	float arcadeBubbleDownTime = 0.0f;
	float bubbleDownTime = 0.0f;

	public static int totalScore;
	public static int totalShotScore;
	public static int lastBonus;
	
	/// <summary>
	/// R is half the column spacing. Even-row centres sit at col·2R + R, and odd rows are shifted
	/// right by another R.
	/// </summary>
	float R = 35.55f;
	/// <summary>
	/// Row spacing R·√3 ≈ 61.57. Row r is centred at the wall's y − 10 − (R + r·D).
	/// </summary>
	float D = 35.55f * Mathf.Sqrt(3);
	/// <summary>
	/// Cell contents by [row, col], with 0 meaning empty. All positions are measured from the
	/// wall's y, so moving the wall and every bubble by the same amount leaves these indices valid.
	/// </summary>
	int[,] fieldArray;
	/// <summary>
	/// Scratch marks for removeNotConnected: 1 marks a cell reached from the seed row.
	/// </summary>
	int[,] connectionArray;
	/// <summary>
	/// "row_col" strings visited by getChain for the current landing.
	/// </summary>
	Array chainArray;
	Array connArray;
	/// <summary>
	/// Distinct kinds currently on the board, without duplicates; both previews draw from it.
	/// </summary>
	Array ranAnimalArray;
	
	/// <summary>
	/// Per-kind bubble counts for kinds 1–8. addAnimalCount ignores any other value.
	/// </summary>
	public int animalCount_1 = 0;
	public int animalCount_2 = 0;
	public int animalCount_3 = 0;
	public int animalCount_4 = 0;
	public int animalCount_5 = 0;
	public int animalCount_6 = 0;
	public int animalCount_7 = 0;
	public int animalCount_8 = 0;
	
	/// <summary>
	/// Reset to 0 by bubbleDown and arcadeBubbleDown; addShotBubble lowers the field when shotCount
	/// equals shotResetCount.
	/// </summary>
	public int shotCount = 0;
	/// <summary>
	/// setGame gives 6 to every level from 1 to 8 and leaves 0 for any other level.
	/// </summary>
	public int shotResetCount = 0;
	/// <summary>
	/// Queue of bubble objects waiting for removeCurrectBubble.
	/// </summary>
	Array currectBubble = new Array();
	/// <summary>
	/// Set by removeCurrectBubble as the pause before its next step: 0.05 between queued bubbles,
	/// 0.3 after the last one, and 1 after a thunder.
	/// </summary>
	float bubbleRemoveDelayTime = 0.0f;
	
	string loadFileName = string.Empty;
	/// <summary>
	/// Set by the thunder branch so that the next removeCurrectBubble clears the whole queue in one
	/// call.
	/// </summary>
	bool isThunder;

	/// <summary>
	/// checkRow, checkCol and checkBubble hold the cell and object of the last landing, and
	/// checkObj holds the kind recorded by thunderCollNum. addShotBubble and thunderCollNum hand
	/// them on to blingMotion and checkCurrectBubble.
	/// </summary>
	public int checkRow = 0;
	public int checkCol = 0;
	public int checkObj = 0;
	public GameObject checkBubble;

	public tk2dAnimatedSprite monkey;
	public int monkeyDegree = 1;

	public GameObject itemUseBg;
	public bool useGuide = false;
	public GameObject guidePanel;

	public static bool isTutorial = false;
	public GameObject tutorialPanel;
	public static int tutorial_num = 0;
	public UIButton changebtn;
	public UIButton buyBtn;

	/// <summary>
	/// Next row blindBubble will darken. It counts down toward row 0.
	/// </summary>
	public int gameOverEndRow = -1;
	public float gameOverBubbleBlindTime = 0.0f;
	public int iphone5size = 0;
	/// <summary>
	/// Horizontal offset added to the item panel and to the item highlight positions, derived from
	/// jsGameManager.size.
	/// </summary>
	public int half = 0;
	public float rot_ori = 0.0f;

	public int buyItemNum = 0;
	
	/// <summary>
	/// Finds scene objects by name, so each named object must exist. addItemPanel is moved to x 0
	/// before the offsets below are added.
	/// </summary>
	public virtual void Awake () {
		isStart = false;
		wall = GameObject.Find("wall_top");
		ui = GameObject.Find("0_Panel_UI");
		panel_top = GameObject.Find("panel_top");
		panel_bottom = GameObject.Find("panel_bottom");
		addItemPanel = GameObject.Find("buyItemPanel");
		addItemPanel.transform.localPosition = new Vector3(0, 0, addItemPanel.transform.localPosition.z);
		itemUseBg.SetActive(false);
		
		// When jsGameManager.h exceeds 1066, the top panel moves up 35 and the bottom and item
		// panels move down 35.
		if(jsGameManager.h > 1066)
		{
			iphone5size = 35;
			panel_top.transform.localPosition = new Vector3(panel_top.transform.localPosition.x, panel_top.transform.localPosition.y + iphone5size, panel_top.transform.localPosition.z);
			panel_bottom.transform.localPosition = new Vector3(panel_bottom.transform.localPosition.x, panel_bottom.transform.localPosition.y - iphone5size, panel_bottom.transform.localPosition.z);
			addItemPanel.transform.localPosition = new Vector3(addItemPanel.transform.localPosition.x, addItemPanel.transform.localPosition.y - iphone5size, addItemPanel.transform.localPosition.z);
		}

		// Example: size 1.25 gives (800 − 640)/2 = 80, and size 1 gives 0.
		half = (int)((640 * jsGameManager.size - 640)/2 );

		addItemPanel.transform.localPosition = new Vector3(addItemPanel.transform.localPosition.x + half, addItemPanel.transform.localPosition.y, addItemPanel.transform.localPosition.z);
	}
	
	public virtual void Start () {
	}
	
	public virtual void setBg () {
	}
	
	/// <summary>
	/// The order matters here. The counters and ranAnimalArray must be cleared before
	/// Load_FileData, which raises the animal counts, totalScore and the kind list as it spawns
	/// bubbles. The preview picks after loading need at least one kind to have loaded.
	/// </summary>
	public virtual void setGame() {
		gameOverBubbleBlindTime = 0;
		// The tutorial runs only for level 1 stage 1, and only while tutorial.txt is absent under
		// jsDataManager.fileName. The file is written at once, so the next play of that stage
		// skips the tutorial.
		if(!File.Exists(jsDataManager.fileName+"/tutorial.txt") && jsGameManager.selectedLevel == "1" && jsGameManager.selectedStage == "1")
		{
			isTutorial = true;
			tutorial();
			StreamWriter sw = new StreamWriter(jsDataManager.fileName+"/tutorial.txt");
			sw.WriteLine("0");
			sw.Flush();
			sw.Close();
			changebtn.isEnabled = false;
			buyBtn.isEnabled = false;
			panel_bottom.SendMessage("btnDisable", false, SendMessageOptions.DontRequireReceiver);
    	}
		else
		{
			isTutorial = false;
			// An x of 2000 puts the tutorial panel off screen; the same value hides it everywhere
			// else in this class.
			tutorialPanel.transform.localPosition = new Vector3(2000, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
		}
		getCoinCountNum = 0;
		
		s_preview2.SetActive(false);	
		isShot = false;
		
		// Point values for matched, combo and dropped bubbles are read from jsGameManager at the
		// start of each round.
		currectBonus = jsGameManager.bubblePoint;
		comboBonus = jsGameManager.comboPoint;
		notConnectBubbleBonus = jsGameManager.NonConnectbubblePoint;
		
		totalScore = 0;
		totalShotScore = 0;
		lastBonus = 0;
		
		panel_top.SendMessage("setStage", jsGameManager.selectedStage, SendMessageOptions.DontRequireReceiver);
		guidePanel.transform.localPosition = new Vector3(guidePanel.transform.localPosition.x, 0, guidePanel.transform.localPosition.z);

		guidePanel.SendMessage("reset", null, SendMessageOptions.DontRequireReceiver);
		
		checkObj = 0;
		
		animalCount_1 = 0;
		animalCount_2 = 0;
		animalCount_3 = 0;
		animalCount_4 = 0;
		animalCount_5 = 0;
		animalCount_6 = 0;
		animalCount_7 = 0;
		animalCount_8 = 0;
		
		score = 0;
		comboTime = 0;
		comboCount = 0;
		
		// The wall goes back to y 1000 before loading, because Load_FileData places every row
		// relative to the wall's current y.
		wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, 1000, wall.transform.localPosition.z);
		gameStage = GAME.PLAY;
		
		panel_bottom.SendMessage("disabledAllItem", null, SendMessageOptions.DontRequireReceiver);
		addItemPanel.SetActive(false);
		
		totalLine = 15;
		
		shotResetCount = 0;
		
		int stage = int.Parse(jsGameManager.selectedStage);
		int level = int.Parse(jsGameManager.selectedLevel);
		
		// Every listed level gets the same value of 6.
		if(level == 1 && stage <=50 ) shotResetCount = 6;
		if(level == 1 && stage > 50 ) shotResetCount = 6;
		if(level == 2 && stage <=50 ) shotResetCount = 6;
		if(level == 2 && stage > 50 ) shotResetCount = 6;
		if(level == 3 && stage <=50 ) shotResetCount = 6;
		if(level == 3 && stage > 50 ) shotResetCount = 6;
		if(level == 4 && stage <=50 ) shotResetCount = 6;
		if(level == 4 && stage > 50 ) shotResetCount = 6;
		if(level == 5 && stage <= 50) shotResetCount = 6;
		if(level == 5 && stage > 50 ) shotResetCount = 6;
		if(level == 6 && stage <=50 ) shotResetCount = 6;
		if(level == 6 && stage > 50 ) shotResetCount = 6;
		if(level == 7 && stage <=50 ) shotResetCount = 6;
		if(level == 7 && stage > 50 ) shotResetCount = 6;
		if(level == 8 && stage <=50 ) shotResetCount = 6;
		if(level == 8 && stage > 50 ) shotResetCount = 6;
		
		// The coin count grows with level and again above stage 50. Levels 7 and 8 have no entry.
		if(level == 1 && stage <=50 ) coinBubbleCount = 3;
		if(level == 1 && stage > 50 ) coinBubbleCount = 4;
		if(level == 2 && stage <=50 ) coinBubbleCount = 4;
		if(level == 2 && stage > 50 ) coinBubbleCount = 5;
		if(level == 3 && stage <=50 ) coinBubbleCount = 5;
		if(level == 3 && stage > 50 ) coinBubbleCount = 6;
		if(level == 4 && stage <=50 ) coinBubbleCount = 6;
		if(level == 4 && stage > 50 ) coinBubbleCount = 7;
		if(level == 5 && stage <=50 ) coinBubbleCount = 7;
		if(level == 5 && stage > 50 ) coinBubbleCount = 7;
		if(level == 6 && stage <=50 ) coinBubbleCount = 7;
		if(level == 6 && stage > 50 ) coinBubbleCount = 7;	
		
		shotCount = 0;
		
		// These checks run in order and the last true one wins. Stage 35 passes >0, >10, >20 and
		// >30, so coinBubbleCount ends at 6.
		if(level == 100 && stage > 0 ) coinBubbleCount = 3;
		if(level == 100 && stage > 10 ) coinBubbleCount = 4;
		if(level == 100 && stage > 20 ) coinBubbleCount = 5;
		if(level == 100 && stage > 30 ) coinBubbleCount = 6;
		if(level == 100 && stage > 40 ) coinBubbleCount = 7;
		if(level == 100 && stage > 50 ) coinBubbleCount = 8;
		if(level == 100 && stage > 60 ) coinBubbleCount = 9;
		if(level == 100 && stage > 70 ) coinBubbleCount = 10;
		if(level == 100 && stage > 80 ) coinBubbleCount = 11;
		if(level == 100 && stage > 90 ) coinBubbleCount = 12;		
		// These checks run from 100 downward, so the smallest bound still met wins. Stage 35 ends
		// at 10.5, because ≤40 holds and ≤30 does not.
		if(level == 100 && stage <= 100 ) arcadeBubbleDownTime = 7.5f;
		if(level == 100 && stage <= 90 ) arcadeBubbleDownTime = 8.0f;
		if(level == 100 && stage <= 80 ) arcadeBubbleDownTime = 8.5f;
		if(level == 100 && stage <= 70 ) arcadeBubbleDownTime = 9.0f;
		if(level == 100 && stage <= 60 ) arcadeBubbleDownTime = 9.5f;
		if(level == 100 && stage <= 50 ) arcadeBubbleDownTime = 10.0f;
		if(level == 100 && stage <= 40 ) arcadeBubbleDownTime = 10.5f;
		if(level == 100 && stage <= 30 ) arcadeBubbleDownTime = 11.0f;
		if(level == 100 && stage <= 20 ) arcadeBubbleDownTime = 11.5f;
		if(level == 100 && stage <= 10 ) arcadeBubbleDownTime = 12.0f;

		if(level == 101 && stage > 0 ) coinBubbleCount = 3;
		if(level == 101 && stage > 10 ) coinBubbleCount = 4;
		if(level == 101 && stage > 20 ) coinBubbleCount = 5;
		if(level == 101 && stage > 30 ) coinBubbleCount = 6;
		if(level == 101 && stage > 40 ) coinBubbleCount = 7;
		if(level == 101 && stage > 50 ) coinBubbleCount = 8;
		if(level == 101 && stage > 60 ) coinBubbleCount = 9;
		if(level == 101 && stage > 70 ) coinBubbleCount = 10;
		if(level == 101 && stage > 80 ) coinBubbleCount = 11;
		if(level == 101 && stage > 90 ) coinBubbleCount = 12;		
		if(level == 101 && stage <= 100 ) arcadeBubbleDownTime = 7.5f;
		if(level == 101 && stage <= 90 ) arcadeBubbleDownTime = 8.0f;
		if(level == 101 && stage <= 80 ) arcadeBubbleDownTime = 8.5f;
		if(level == 101 && stage <= 70 ) arcadeBubbleDownTime = 9.0f;
		if(level == 101 && stage <= 60 ) arcadeBubbleDownTime = 9.5f;
		if(level == 101 && stage <= 50 ) arcadeBubbleDownTime = 10.0f;
		if(level == 101 && stage <= 40 ) arcadeBubbleDownTime = 10.5f;
		if(level == 101 && stage <= 30 ) arcadeBubbleDownTime = 11.0f;
		if(level == 101 && stage <= 20 ) arcadeBubbleDownTime = 11.5f;
		if(level == 101 && stage <= 10 ) arcadeBubbleDownTime = 12.0f;

		// This assignment comes after both tables, so bubbleDownTime starts at 8.0 for every level
		// and stage.
		arcadeBubbleDownTime = 8.0f;
		bubbleDownTime = arcadeBubbleDownTime;
		
		// Puzzle files are numbered per level in blocks of 100: level 2 stage 5 loads
		// "level2/level105".
		loadFileName = "level" + level+ "/level" + ( ( (level-1)*100 ) + (stage)  );
		// Arcade loads "level{stage}", and level 101 adds 100, so level 101 stage 7 loads
		// "level107".
		if(jsGameManager.selectedMode == "arcade"){
			
			loadFileName = "level" + ( stage) ;
			if(level == 101) loadFileName = "level" + ( 100 + stage) ;
		}
		
		
		// Emptied before loading, because Load_FileData refills it through addAnimalArray.
		ranAnimalArray = new Array();

		// removeBubble also sets s_preview to null, so the block below always builds a fresh
		// preview.
		removeBubble();
		Load_FileData();
		// The first random kind goes to the large preview.
		object mAni = ranAnimalArray[ Random.Range(0,totalAnimalKineNum) ];
		
		
		if(s_preview == null)
		{
			s_preview = Instantiate(Resources.Load("Prefabs/pfBubble")) as GameObject;
			s_preview.transform.parent = transform;
			s_preview.transform.localScale = new Vector3(330, 330, 330);
			s_preview.transform.localPosition = new Vector3(50, 183, -2);
			s_preview.gameObject.name = "preview";
			s_preview.gameObject.tag = "PREVIEW";
			s_preview.transform.eulerAngles = new Vector3(0, 0, 0);
			s_preview.SendMessage("hitReset", null, SendMessageOptions.DontRequireReceiver);
		}
		
		s_preview.SendMessage("changeImg", mAni, SendMessageOptions.DontRequireReceiver);
		setUseItem();
		
		// A second random kind becomes bubbleNum and is shown on s_preview2. The two picks may be
		// the same kind.
		mAni = ranAnimalArray[  Random.Range(0,totalAnimalKineNum)  ];
		bubbleNum = (int) mAni;
		
		preview2SetImg(bubbleNum);
		s_preview2.animation.Play("prepareBubble");
		
		// In the tutorial both picks are replaced by fixed kinds, 3 and 5, so the scripted shots
		// play out the same way every time.
		if(isTutorial)
		{
			bubbleNum = 3;
			preview2SetImg(bubbleNum);
			s_preview.SendMessage("changeImg", 5, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Destroys s, the preview and every child tagged BUBBLE; children with other tags, such as
	/// score labels, stay. bubbleCount restarts at 0.
	/// </summary>
	public virtual void removeBubble () {
		if(s != null)
		{
			Destroy(s);
			s = null;
		}
		
		if(s_preview != null)
		{
			Destroy(s_preview);
			s_preview = null;
		}
		
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		
		if(comp == null) return;
		
		
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE")
				Destroy(child.gameObject);
		}
		bubbleCount = 0;
	}
	
	/// <summary>
	/// Builds the field from the map file. It returns "bubble make End" when it meets a fully empty
	/// row, and null when every row held at least one bubble.
	/// </summary>
	public virtual string Load_FileData () {
		
		string stageData = GameObject.Find("DataManager").GetComponent<jsDataManager>().getStageData() as string;
		// nowStage is the number before the first '_' in the saved stage data. Coin bubbles are
		// placed only when it is 0.
		int nowStage = int.Parse(stageData.Split("_"[0])[0]);
		
		Array aniArray = new Array();
		string path = "Map/" + jsGameManager.selectedMode + "/" + loadFileName;
		
		
		// Puzzle maps have 12 rows and other modes 40, always in 9 columns. fieldArray gets 10
		// spare rows so that shots landing below the map still have cells.
		int mRow = (jsGameManager.selectedMode == "puzzle") ? 12 : 40;
		int mCol = 9;
		
		
		fieldArray = new int[mRow+10, mCol];
		
		for(int i = 0; i < mRow+10; i++) {
			for(int j = 0;j < 9;j++)	fieldArray[i, j] = 0;
		}
		
		// Reads up to twice the grid size, but only the first mRow·mCol bytes are used: one byte
		// per cell, in row order.
		int dataCount = mRow * mCol*2 ;
		byte[] mapBytes = new byte[dataCount];
		TextAsset mapAsset = Resources.Load(path, typeof(TextAsset)) as TextAsset;
		MemoryStream ms = new MemoryStream(mapAsset.bytes);
		BinaryReader br = new BinaryReader(ms);
		int readCount = br.Read(mapBytes, 0, dataCount);
		
		
		int nullBubble = 0;
		int i_a = 0;
		int j_a = 0;

		for (i_a = 0; i_a < mRow; i_a++)
		{
			for (j_a = 0; j_a < mCol; j_a++)
			{
				
				// Example: on row 1, byte column 3 gives x = 3·71.1 = 213.3, the same x that
				// addShotBubble computes for odd row 1, column 2.
				float xP = j_a * (R * 2 ) + R - i_a % 2 * R ;
				float yP = wall.transform.localPosition.y - 10 - (R + i_a * D) ;
				// A byte of 99 marks an empty cell.
				byte val = mapBytes[i_a * mCol + j_a];
				GameObject mBubble = null;
				
				if(val == 99) {
					nullBubble ++;
					fieldArray[i_a, j_a] = 0;
					if(i_a %2 ==1 && j_a == 0) fieldArray[i_a, (mCol-1)] = 0;
				} else if(i_a % 2 == 1) {
					// Odd rows are shifted, so byte column j is stored and named as field column j
					// − 1. Stored values are the byte plus one, so byte 0 becomes kind 1 and 0
					// stays free to mean empty.
					val++;
					
					mBubble = Instantiate(Resources.Load("Prefabs/pfBubble")) as GameObject;
					mBubble.transform.parent = transform;
					mBubble.transform.localPosition = new Vector3(xP, yP,-1);
					mBubble.transform.localScale = new Vector3(330, 330, 330);
					
					mBubble.gameObject.name = "bubble_" +i_a+ "_" +(j_a-1);
					mBubble.SendMessage("changeImg", val, SendMessageOptions.DontRequireReceiver);
					fieldArray[i_a, (j_a-1)] = val;
					addAnimalCount(val);
					
					bubbleCount++;
					addAnimalArray(val);
					aniArray.push(i_a + "_" + (j_a-1));	
					// Rows are read top to bottom, so lastBubble ends up as a bubble in the lowest
					// loaded row.
					lastBubble = mBubble;
					totalScore++;
				} else {
					val++;
					mBubble = Instantiate(Resources.Load("Prefabs/pfBubble")) as GameObject;
					mBubble.transform.parent = transform;
					mBubble.transform.localPosition = new Vector3(xP, yP,-1);
					mBubble.transform.localScale = new Vector3(330, 330, 330);
					
					mBubble.gameObject.name = "bubble_" +i_a+ "_" +j_a;
					mBubble.SendMessage("changeImg", val, SendMessageOptions.DontRequireReceiver);
					fieldArray[i_a, j_a] = val;
					addAnimalCount(val);
					bubbleCount++;
					
					addAnimalArray(val);
					aniArray.push(i_a + "_" + j_a);
					lastBubble = mBubble;
					totalScore++;
				}								
			}
			// endConnRow tracks the row just read; on the all-empty end row it is left at that
			// row's index.
			endConnRow = i_a;
			
			// A row of nine 99 bytes ends the map.
			if(nullBubble == mCol )
			{
				br.Close();
				totalAnimalKineNum = ranAnimalArray.length;
				
				if(nowStage == 0)
				{
					// Each pick is spliced out of aniArray, so no bubble is chosen twice.
					for(int i_aa = 0; i_aa < coinBubbleCount; i_aa++)
					{
						
						int coinIndex = Random.Range(0, aniArray.length);
						
						GameObject coinBubbleObj = GameObject.Find("bubble_" + aniArray[coinIndex]);
						coinBubbleObj.SendMessage("setCoinBubble", null, SendMessageOptions.DontRequireReceiver);
						aniArray.Splice(coinIndex,1);
					}
				} 
				// In arcade, when the lowest bubble starts below y 650, the field is raised to put
				// it at 650; in that branch isStart is not set here. Otherwise firstRepositionEnd
				// lets play start at once.
				if(lastBubble.transform.localPosition.y < 650 && jsGameManager.selectedMode == "arcade")
				{
					Debug.Log("firstReposition");
					firstReposition(lastBubble);					
				}else firstRepositionEnd();
				
				return "bubble make End";
			}
			nullBubble = 0;
		}
		
		br.Close();
		totalAnimalKineNum = ranAnimalArray.length;
		
		return null;
		
	}
	
	/// <summary>
	/// Enables the bottom-panel button of each of items 1–4 that jsGameManager marks as in use.
	/// </summary>
	public virtual void setUseItem() {
		if(jsGameManager.useItem_1) panel_bottom.SendMessage("enabledItem", 1, SendMessageOptions.DontRequireReceiver);
		if(jsGameManager.useItem_2) panel_bottom.SendMessage("enabledItem", 2, SendMessageOptions.DontRequireReceiver);
		if(jsGameManager.useItem_3) panel_bottom.SendMessage("enabledItem", 3, SendMessageOptions.DontRequireReceiver);
		if(jsGameManager.useItem_4) panel_bottom.SendMessage("enabledItem", 4, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Swaps the kind in bubbleNum, shown on s, with the preview's kind. Item kinds, above 8,
	/// cannot be swapped. Both s and s_preview must exist.
	/// </summary>
	public virtual void changeBubble() {
		if(bubbleNum > 8) return;
		jsAudioManager.playEff(4);
		
		int sNum = s_preview.GetComponent<js_Bubble>().getAnimalNum();
		
		int mNum = bubbleNum;
		bubbleNum = sNum;
		s.SendMessage("changeImg", bubbleNum, SendMessageOptions.DontRequireReceiver);
		s_preview.SendMessage("changeImg", mNum, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Item 14 turns on the guide and reports item 4 as used at once. Items 11–13 move the
	/// highlight over their button (x 70, 140 or 210, plus half) and make the next shot that item
	/// kind; checkCurrectBubble and addShotBubble act on it after landing.
	/// </summary>
	public virtual void useItem(int num) {
		if(num == 14) {
			useGuide = true;
			guidePanel.SendMessage("use", null, SendMessageOptions.DontRequireReceiver);
			guidePanel.SendMessage("use", null, SendMessageOptions.DontRequireReceiver);
			
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.SendMessage("setUseItem", 4, SendMessageOptions.DontRequireReceiver);
			panel_bottom.SendMessage("useItem", 4, SendMessageOptions.DontRequireReceiver);
			return;
		}		
		itemUseBg.SetActive(true);
		if(num == 11 ) itemUseBg.transform.localPosition = new Vector3(70 + half , itemUseBg.transform.localPosition.y, itemUseBg.transform.localPosition.z);
		if(num == 12 ) itemUseBg.transform.localPosition = new Vector3(140 + half, itemUseBg.transform.localPosition.y, itemUseBg.transform.localPosition.z);
		if(num == 13 ) itemUseBg.transform.localPosition = new Vector3(210 + half, itemUseBg.transform.localPosition.y, itemUseBg.transform.localPosition.z);
		
		bubbleNum = num;
		s.SendMessage("changeImg", num, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Only kinds 1–8 are counted, so item kinds never affect getBubbleCount or the win check.
	/// </summary>
	void addAnimalCount(int num) {
		int mNum = num;

		if(mNum == 1) animalCount_1++;
		else if(mNum == 2 ) animalCount_2++;
		else if(mNum == 3 ) animalCount_3++;
		else if(mNum == 4 ) animalCount_4++;
		else if(mNum == 5 ) animalCount_5++;
		else if(mNum == 6 ) animalCount_6++;
		else if(mNum == 7 ) animalCount_7++;
		else if(mNum == 8 ) animalCount_8++;
	}
	
	/// <summary>
	/// Lowers a kind's count. When it reaches 0, the kind is taken out of ranAnimalArray so the
	/// previews stop offering it.
	/// </summary>
	void removeAnimalCount(int num) {
		int mNum = num;
		
		if(mNum == 1) {
			animalCount_1--;
			if(animalCount_1 == 0) removeAnimalArray(1);
		} else if(mNum == 2 ) {
			animalCount_2--;
			if(animalCount_2 == 0) removeAnimalArray(2);
		} else if(mNum == 3 ) {
			animalCount_3--;
			if(animalCount_3 == 0) removeAnimalArray(3);
		} else if(mNum == 4 ) {
			animalCount_4--;
			if(animalCount_4 == 0) removeAnimalArray(4);
		} else if(mNum == 5 ) {
			animalCount_5--;
			if(animalCount_5 == 0) removeAnimalArray(5);
		} else if(mNum == 6 ) {
			animalCount_6--;
			if(animalCount_6 == 0) removeAnimalArray(6);
		} else if(mNum == 7 ) {
			animalCount_7--;
			if(animalCount_7 == 0) removeAnimalArray(7);
		} else if(mNum == 8 ) {
			animalCount_8--;
			if(animalCount_8 == 0) removeAnimalArray(8);
		}
	}
	
	/// <summary>
	/// Adds the kind only if absent, comparing the boxed values with object.Equals, so the list
	/// stays a set of distinct kinds.
	/// </summary>
	void addAnimalArray(int num) {
		bool found = false;
		for(int i = 0; i < ranAnimalArray.length; i++) {
			if(object.Equals(ranAnimalArray[i], num)) found = true;
		}
		if(!found) ranAnimalArray.push(num);
	}
	
	/// <summary>
	/// Removes the kind and lowers totalAnimalKineNum. If the preview already shows that kind and
	/// some kind remains, the preview is redrawn with a kind still on the board.
	/// </summary>
	void removeAnimalArray(int num) {
		int removedKind = 0;
		for(int i = 0; i < ranAnimalArray.length; i++) {
			if(object.Equals(ranAnimalArray[i], num)) {
				removedKind = (int)ranAnimalArray[i];
				ranAnimalArray.Splice(i, 1);
				totalAnimalKineNum--;
				
				if(totalAnimalKineNum > 0) {
					if( s_preview != null && 
					   removedKind == s_preview.GetComponent<js_Bubble>().getAnimalNum()
					 ) {
						object mAni = ranAnimalArray[  Random.Range(0,totalAnimalKineNum)  ];
						s_preview.SendMessage("changeImg", mAni, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
	
	// 초반 생성될때 재위치 시킨다.
	public virtual void firstReposition(GameObject last) {
		// Example: a lowest bubble at y 500 gives an upward shift of 150, which is sent to every
		// bubble and to the wall.
		float ypos = 650 - last.transform.localPosition.y;
		
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE")child.SendMessage("firstReposition", ypos, SendMessageOptions.DontRequireReceiver);
		}
		wall.SendMessage("firstReposition", ypos, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Marks the field as ready for play.
	/// </summary>
	public virtual void firstRepositionEnd() {
		isStart = true;
	}
	
	/// <summary>
	/// Lowers every bubble and the wall by one row, D. Rows are measured from the wall, so
	/// fieldArray indices stay unchanged. shotCount restarts at 0.
	/// </summary>
	public virtual void bubbleDown() {
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		if(comp == null) return;
		
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE") child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y - D, child.transform.localPosition.z);
		}
		wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y - D, wall.transform.localPosition.z);
		shotCount = 0;
	}
	
	/// <summary>
	/// Makes the same one-row shift, but stops each bubble's bling first and then runs endCheck,
	/// which may end the round or pull the field back up.
	/// </summary>
	public virtual void arcadeBubbleDown() {
		Debug.Log("arcadeBubbleDown");
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		if(comp == null) return;
		
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE") {
				GameObject currectBubbles = GameObject.Find(child.gameObject.name);
				currectBubbles.SendMessage("stopBlingMotion", null, SendMessageOptions.DontRequireReceiver);
				child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y - D, child.transform.localPosition.z);
			}
		}
		wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y - D, wall.transform.localPosition.z);
		shotCount = 0;
		endCheck();
	}
	
	/// <summary>
	/// Arcade only. When the lowest bubble is above y 650, bubbleReposition gets a negative shift
	/// that brings it down to 650, and isShot is set to true.
	/// </summary>
	public virtual void arcadeDownCheck() {
		if(lastBubble != null) {
			if(lastBubble.transform.localPosition.y > 650 && jsGameManager.selectedMode == "arcade") {
				bubbleReposition(lastBubble);
				isShot = true;
				// From and to are equal, so this tween moves nothing. It only waits 0.3 s and then
				// calls repositionEnd on this object.
				TweenPosition t = arrow.gameObject.AddComponent<TweenPosition>();
				t.method = UITweener.Method.Linear;
				t.style = UITweener.Style.Once;
				t.eventReceiver = gameObject;
				t.from = new Vector3(arrow.transform.localPosition.x, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
				t.to = new Vector3(arrow.transform.localPosition.x, arrow.transform.localPosition.y, arrow.transform.localPosition.z);
				t.callWhenFinished = "repositionEnd";
				t.duration = 0.3f;
				t.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Example: a lowest bubble at y 700 gives −50, which is sent as "reposition" to every bubble
	/// and to the wall.
	/// </summary>
	public virtual void bubbleReposition(GameObject last) {
		float ypos = 650 - last.transform.localPosition.y;
		
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE")child.SendMessage("reposition", ypos, SendMessageOptions.DontRequireReceiver);
		}
		wall.SendMessage("reposition", ypos, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Rebuilds lastBubble as the uncleared bubble with the smallest y. The first uncleared bubble
	/// found below y 275 ends the round through gameOver and stops the scan, so arcadeDownCheck is
	/// skipped. With no bubbles left, lastBubble stays null and arcadeDownCheck does nothing.
	/// </summary>
	public virtual void endCheck() {
		lastBubble = null;
		
		Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
		if(comp == null) return;
		
		foreach(Transform child in comp) {
			if(child.gameObject.tag == "BUBBLE") {
				GameObject currectBubbles = GameObject.Find(child.gameObject.name);
				if(child.transform.localPosition.y < 275 && !currectBubbles.GetComponent<js_Bubble>().cleared()) {
					gameOver();
					return;
				} else {
					if( !currectBubbles.GetComponent<js_Bubble>().cleared() ) {
						if(lastBubble == null) lastBubble = currectBubbles;
						else if(lastBubble.transform.localPosition.y > currectBubbles.transform.localPosition.y) lastBubble = currectBubbles;
					}
				}
			}
		}
		
		// Moves tutorial step 1 to 2 and step 5 to 6 once the scripted shot has been resolved.
		if(isTutorial) {
			if(tutorial_num == 1)
			{
				tutorial_num = 2;
				tutorial();
			}
			else if(tutorial_num == 5)
			{
				tutorial_num = 6;
				tutorial();
			}
		}
		
		arcadeDownCheck();
	}
	
	/// <summary>
	/// Runs only in PLAY. The preview's kind becomes bubbleNum, shown on s_preview2, and the
	/// preview takes a new random kind. It then slides in through two chained 0.3 s tweens,
	/// previewMotion2 and then removePreviewMotion. With no kinds left, the preview keeps its kind
	/// and does not move.
	/// </summary>
	public virtual void shotReset() {
		if(gameStage == GAME.PLAY) {
			isStart = true;
			isButtonDown = false;
			
			int mNum = 0;
			
			mNum = s_preview.GetComponent<js_Bubble>().getAnimalNum();
			bubbleNum = mNum;
			if(totalAnimalKineNum > 0) {
				
				mNum = (int)ranAnimalArray[  Random.Range(0,totalAnimalKineNum)  ];
				s_preview.SendMessage("changeImg", mNum, SendMessageOptions.DontRequireReceiver);
				s_preview.transform.localPosition = new Vector3(0, 150, -1);
				
				TweenPosition t = s_preview.AddComponent<TweenPosition>();
				
				t.method = UITweener.Method.Linear;
				t.style = UITweener.Style.Once;
				t.eventReceiver = gameObject;
				t.from = new Vector3(-142, 250, -2);
				t.to = new Vector3(60, 180, -2);
				t.callWhenFinished = "previewMotion2";
				t.duration = 0.3f;
				t.enabled = true;
			}
			
			s_preview2.SetActive(true);
			preview2SetImg(bubbleNum);
			s_preview2.animation.Play("prepareBubble");
		}
	}
	
	/// <summary>
	/// Destroys the finished tween before adding the next one, so two TweenPosition components
	/// never drive the preview at once.
	/// </summary>
	public virtual void previewMotion2() {
		Destroy(  s_preview.GetComponent<TweenPosition>()  );
		TweenPosition t = s_preview.AddComponent<TweenPosition>();
		
		t.method = UITweener.Method.Linear;
		t.style = UITweener.Style.Once;
		t.eventReceiver = gameObject;
		t.from = new Vector3(60, 180, -2);
		t.to = new Vector3(50, 183, -2);
		t.callWhenFinished = "removePreviewMotion";
		t.duration = 0.3f;
		t.enabled = true;
		
		s_preview.transform.localPosition = new Vector3(-1000, s_preview.transform.localPosition.y, s_preview.transform.localPosition.z);
		s_preview2.SetActive(true);
	}
	
	/// <summary>
	/// Removes the last tween, so the next shotReset adds its tween to a preview that has none.
	/// </summary>
	public virtual void removePreviewMotion() {
		Destroy(  s_preview.GetComponent<TweenPosition>()  );
		
		int mNum = 0;
		mNum = s_preview.GetComponent<js_Bubble>().getAnimalNum();
	}
	
	/// <summary>
	/// vec is the landing point in this object's local space. Example: with the wall at y 1000 and
	/// vec.y 880, 120/61.57 = 1.95 gives row 1. On that odd row, x 200 gives (200 − 35.55)/71.1 =
	/// 2.31, so column 2.
	/// </summary>
	public virtual void addShotBubble(Vector2 vec) {
		int s_num = s.GetComponent<js_BubbleShot>().getAnimalNum();
		
		Destroy(s);
		jsAudioManager.playEff(6);
		
		float wallPostionY = wall.transform.localPosition.y - vec.y;
		// Rows count downward from the wall. A point above the wall gives a negative row, which is
		// clamped to 0 below.
		int row = (int)Mathf.Floor(wallPostionY / D);
		int col;
		
		// Even rows use columns 0–8 and odd rows 0–7, because odd rows are shifted right by R.
		if(row%2==0)
		{
			col = (int)Mathf.Floor(vec.x/(R*2));
			if(col<0) col = 0;
			else if(col>8) col = 8;
		}
		else
		{
			col = (int)Mathf.Floor((vec.x-R)/(R*2));
			if(col<0) col = 0;
			else if(col>7) col = 7;
		}
		
		if(row < 0) row = 0;
		
		// Handles a cell that already holds a value under 10. If its object exists, the new bubble
		// tries the free neighbour on the side where the point lies. If that neighbour is off the
		// grid or taken, it goes back to the column and drops one row. A field value with no
		// object behind it is cleared instead.
		if(fieldArray[row, col] != 0 && fieldArray[row, col] < 10) {
			GameObject hasBubble = GameObject.Find("bubble_" + row + "_" + col);
			if(hasBubble) {
				if(hasBubble.transform.localPosition.x > vec.x) {
					col--;
					if(col < 0 || fieldArray[row, col] != 0) {
						col++;
						row++;
					}
				}else if(hasBubble.transform.localPosition.x < vec.x) {
					col++;
					if(col > 8 || fieldArray[row, col] != 0) {
						col--;
						row++;
					}
				}
				// Column 8 does not exist on odd rows, so a result there moves down one more row.
				if(row%2==1 && col == 8) row++;
			} else {
				fieldArray[row, col] = 0;
			}
		}
		
		// Keeps endConnRow at least at the landing row, so later drop checks cover it.
		if(endConnRow < row) endConnRow = row;
		
		float xpos = col * (R*2) + R + (row%2)*R;
		float ypos = wall.transform.localPosition.y - 10 - (R + row * D);
		GameObject bubble = null;
		
		bubble = Instantiate(Resources.Load("Prefabs/pfBubble")) as GameObject;
		bubble.transform.parent = transform;
		bubble.transform.localPosition = new Vector3(xpos, ypos,-1);
		bubble.transform.localScale = new Vector3(330, 330, 330);
		bubble.gameObject.name = "bubble_" + row + "_" + col;
		
		bubble.SendMessage("changeImg", s_num, SendMessageOptions.DontRequireReceiver);
		fieldArray[row, col] = s_num;
		bubbleCount++;
		addAnimalCount(s_num);
		
		// The field drops after the new bubble is placed, so the new bubble moves down with it.
		if(shotCount == shotResetCount) bubbleDown();
		
		checkRow = row;
		checkCol = col;
		checkBubble = bubble;
		
		// Kind 13 is handled here. The bubble is marked cleared and taken off bubbleCount, item 3
		// is reported as used, and the whole field is lifted by up to three rows.
		if(s_num == 13) {
			bubble.SendMessage("setCleard");
			jsAudioManager.playEff(16);
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.SendMessage("setUseItem", 3, SendMessageOptions.DontRequireReceiver);
			panel_bottom.SendMessage("useItem", 3, SendMessageOptions.DontRequireReceiver);
			itemUseBg.SetActive(false);
			
			bubble.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
			bubbleCount--;
			
			// In puzzle, the lift is capped so the wall ends no higher than y 1000: with the wall
			// at 900, 3D ≈ 184.7 is cut to 100. In other modes, it is capped so the lowest bubble
			// rises no higher than 650.
			float lift = D * 3;
			if(jsGameManager.selectedMode == "puzzle") {
				if(wall.transform.localPosition.y + lift > 1000) lift = 1000 - wall.transform.localPosition.y;
				
				Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
				if(comp != null) {
					foreach(Transform child in comp) {
						if(child.gameObject.tag == "BUBBLE") child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y + lift, child.transform.localPosition.z);
					}
					wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y+lift, wall.transform.localPosition.z);
				}
			} else {
				Component[] comp = gameObject.GetComponentsInChildren(typeof(Transform));
				if(comp != null) {
					if(lastBubble.transform.localPosition.y + lift > 650) lift = 650 - lastBubble.transform.localPosition.y;
					
					foreach(Transform child in comp) {
						if(child.gameObject.tag == "BUBBLE") child.transform.localPosition = new Vector3(child.transform.localPosition.x, child.transform.localPosition.y + lift, child.transform.localPosition.z);
					}
					wall.transform.localPosition = new Vector3(wall.transform.localPosition.x, wall.transform.localPosition.y+lift, wall.transform.localPosition.z);
				}
			}
		}		
		// Every landing, item or not, goes on to the neighbour bling and then to the match check.
		blingMotion();
	}
	
	/// <summary>
	/// Records the kind the thunder item touched; checkCurrectBubble clears that kind.
	/// </summary>
	public virtual void thunderCollNum(int num) {
		checkObj = num;
	}
	
	/// <summary>
	/// Sends "bling" with the (row, column) offset to each bubble within two hex steps of the
	/// landing cell, then runs checkCurrectBubble. Skipping the centre, the four corners and two
	/// parity-dependent cells leaves 18 cells: 6 neighbours and 12 in the next ring.
	/// </summary>
	public virtual void blingMotion() {
		for(int i = -2; i <= 2; i++) {
			for(int j = -2; j <= 2; j++) {
				if(i == 0 && j == 0) continue;
				if(i == -2 && (j == -2 || j == 2 )) continue;
				if(i == 2 && (j == -2 || j == 2 )) continue;
				
				// On rows ±1, even rows reach column offsets −2..1 and odd rows −1..2, matching
				// the right shift of odd rows.
				if(checkRow%2==0 && i == -1 && j == 2) continue;
				if(checkRow%2==0 && i == 1 && j == 2) continue;
				if(checkRow%2==1 && i == -1 && j == -2) continue;
				if(checkRow%2==1 && i == 1 && j == -2) continue;
				
				GameObject currectBubbles = GameObject.Find("bubble_" + (checkRow+i) + "_" + (checkCol+j));
				if(currectBubbles) {
					Vector2 vec = new Vector2(i, j);
					currectBubbles.SendMessage("bling", vec, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		checkCurrectBubble();
	}
	
	/// <summary>
	/// Resolves a landing in one of four ways: a chain match, the bomb, the thunder, or no effect.
	/// </summary>
	public virtual void checkCurrectBubble() {
		int row = checkRow;
		int col = checkCol;
		int val = checkObj;
		GameObject b = checkBubble;
		
		// getChain collects the landing cell and every connected cell of the same value.
		chainArray = new Array();
		getChain(row, col);
		
		// Three cells or more, the landed one included, count as a match.
		if(chainArray.length > 2 ) {
			currectBubble = new Array();
			
			// startConnRow starts at totalLine (15) and is lowered below to two rows above the
			// highest matched row.
			startConnRow = totalLine;
			
			// A combo needs comboTime still positive, more than five animal bubbles on the board,
			// and at least two kinds left.
			if(comboTime > 0 && getBubbleCount() > 5 && totalAnimalKineNum > 1) {
				if(comboCount == 0) jsAudioManager.playEff(7);
				else {
					// Random.Range with ints excludes its upper bound, so this picks effect 22,
					// 23, 24 or 25.
					int ran = Random.Range(0,4) + 22;
					jsAudioManager.playEff(ran);
				}
				
				comboCount++;
				comboTime = comboDelay;
				
				GameObject mBubble = null;
				
				mBubble = Instantiate(Resources.Load("Prefabs/pfBubbleCombo")) as GameObject;
				
				mBubble.transform.parent = transform;
				mBubble.transform.localPosition = new Vector3(checkBubble.transform.localPosition.x, checkBubble.transform.localPosition.y - 40, -3);
				mBubble.transform.localScale = new Vector3(217, 23, 1);
				mBubble.gameObject.name = "score";
				mBubble.SendMessage("setScore", comboCount*comboBonus, SendMessageOptions.DontRequireReceiver);
				
				// The score bonus is capped at five steps. With comboBonus 300, the third combo
				// adds 900 and the seventh adds 1500, while the label shows comboCount·comboBonus.
				if(comboCount <= 5) score = score + (comboCount * comboBonus);
				else score = score + (5 * comboBonus);
			} 
			else {
				comboCount = 0;
				comboTime = comboDelay;
			}
			// Each chain cell is cleared in fieldArray before its object is removed, so
			// removeNotConnected already sees the gap.
			foreach(string chain in chainArray) {
				int chainRow = int.Parse(chain.Split("_"[0])[0]);
				int chainCol = int.Parse(chain.Split("_"[0])[1]);
				fieldArray[chainRow, chainCol] = 0;
				
				if(startConnRow > (chainRow-2) ) startConnRow = (chainRow-2);
				if(startConnRow < 0) startConnRow = 0;
				// When endConnRow is under 4, the drop check covers the whole field from row 0.
				if(endConnRow < 4) startConnRow = 0;
				GameObject currectBubbles = GameObject.Find("bubble_" + chain);
				
				if(currectBubbles) {
					currectBubbles.SendMessage("delCollider", null, SendMessageOptions.DontRequireReceiver);
					currectBubble.push(currectBubbles);
				}
			}
			removeCurrectBubble();
		}
		else if(bubbleNum == 11) {
			
			// Bomb item, reached only when the landing made no match. It consumes item 1, removes
			// the bomb bubble itself, and queues every bubble in the same 18-cell area that
			// blingMotion uses.
			Debug.Log("bomb");
			jsAudioManager.playEff(2);
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.SendMessage("setUseItem", 1, SendMessageOptions.DontRequireReceiver);
			panel_bottom.SendMessage("useItem", 1, SendMessageOptions.DontRequireReceiver);
			itemUseBg.SetActive(false);
			b.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
			bubbleCount--;
			for(int i = -2; i <= 2; i++) {
				for(int j = -2; j <= 2; j++) {
					if(i == 0 && j == 0) continue;
					if(i == -2 && (j == -2 || j == 2 )) continue;
					if(i == 2 && (j == -2 || j == 2 )) continue;
					
					if(row%2==0 && i == -1 && j == 2) continue;
					if(row%2==0 && i == 1 && j == 2) continue;
					if(row%2==1 && i == -1 && j == -2) continue;
					if(row%2==1 && i == 1 && j == -2) continue;
					
					GameObject currectBubbles = GameObject.Find("bubble_" + (row+i) + "_" + (col+j));
					if(currectBubbles) {
						// The cell is written only after Find succeeds, so offsets that name no
						// bubble are never indexed.
						fieldArray[row+i, col+j] = 0;
						currectBubble.push(currectBubbles);
					}
				}
			}
			
			// The drop check starts two rows above the bomb, or at row 0.
			startConnRow = (row - 2);
			if(startConnRow < 0) startConnRow = 0;
			if(endConnRow < row) endConnRow = row;
			
			removeCurrectBubble();
		}else if(bubbleNum == 12) {
			
			// Thunder item. It consumes item 2 and queues every bubble whose value equals
			// checkObj, from tempRow down to endConnRow.
			jsAudioManager.playEff(18);
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.SendMessage("setUseItem", 2, SendMessageOptions.DontRequireReceiver);
			panel_bottom.SendMessage("useItem", 2, SendMessageOptions.DontRequireReceiver);
			itemUseBg.SetActive(false);
			currectBubble = new Array();
			b.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
			bubbleCount--;
			
			int tempRow = 0;
			// In arcade, tempRow becomes the first row, scanning downward, that holds a bubble
			// with y below 1000. A hit in row 0 leaves it at 0, which is also its unset value, so
			// the scan goes on.
			if(jsGameManager.selectedMode == "arcade") {
				for(int i = 0; i < endConnRow; i++) {
					for(int j = 0; j < 9; j++) {
						if(fieldArray[i, j] != 0) {
							GameObject checkBubbles = GameObject.Find("bubble_"+i+"_"+j);
							if(checkBubbles)
								if(checkBubbles.transform.localPosition.y < 1000 && tempRow == 0) tempRow = i;
						}
					}
				}
			}
			
			// The clear starts two rows above that row, or at row 0 when the row is under 2.
			if(tempRow < 2) {
				tempRow = 0;
				startConnRow = 0;
			}else {
				tempRow = tempRow - 2;
				startConnRow = tempRow;
			}
			
			for(int i = tempRow; i <= endConnRow; i++) {
				for(int j = 0; j < 9; j++) {
					if(fieldArray[i, j] == val) {
						fieldArray[i, j] = 0;
						GameObject currectBubbles = GameObject.Find("bubble_"+i+"_"+j);
						if(currectBubbles) currectBubble.push(currectBubbles);
					}
				}
			}
			if(endConnRow < row) endConnRow = row;
			
			// isThunder makes removeCurrectBubble take the whole queue in a single call.
			isThunder = true;
			removeCurrectBubble();
		}
		else {
			if(bubbleNum == 12) return;
			
			// With no match and no item effect, the field is checked; the round is won if no
			// animal bubble remains, and the next shot is loaded otherwise.
			endCheck();
			if(getBubbleCount() == 0) {
				Debug.Log("gameWin");
				gameWin();
			}
			else shotReset();
		}
	}
	
	/// <summary>
	/// Puts a floating label showing currectBonus at a removed bubble's position.
	/// makeNotConnectScore below does the same with notConnectBubbleBonus.
	/// </summary>
	public virtual void makeBubbleScore(Vector2 vec) {
		GameObject mBubble = null;
		
		mBubble = Instantiate(Resources.Load("Prefabs/pfBubbleScore")) as GameObject;
		mBubble.transform.parent = transform;
		mBubble.transform.localPosition = new Vector3(vec.x, vec.y, -2);
		mBubble.transform.localScale = new Vector3(11, 12.5f, 1);
		mBubble.gameObject.name = "score";
		mBubble.SendMessage("setScore", currectBonus, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void makeNotConnectScore (Vector2 vec) {
		GameObject mBubble = null;
		mBubble = Instantiate(Resources.Load("Prefabs/pfBubbleScore")) as GameObject;
		mBubble.transform.parent = transform;
		mBubble.transform.localPosition = new Vector3(vec.x, vec.y, -2);
		mBubble.transform.localScale = new Vector3(11, 12.5f, 1);
		mBubble.gameObject.name = "score";
		mBubble.SendMessage("setScore", notConnectBubbleBonus, SendMessageOptions.DontRequireReceiver);
	}
	/// <summary>
	/// Animal bubbles left on the board, kinds 1–8 only. A result of 0 means the round is won.
	/// </summary>
	public virtual int getBubbleCount() {
		return animalCount_1+animalCount_2+animalCount_3+animalCount_4+animalCount_5+animalCount_6+animalCount_7+animalCount_8;
	}
	
	/// <summary>
	/// Each call removes one queued bubble, or the whole queue after a thunder, and sets
	/// bubbleRemoveDelayTime, so it has to be called again until the queue is empty. Only the call
	/// that finds the queue empty drops unconnected bubbles and runs endCheck.
	/// </summary>
	public virtual void removeCurrectBubble() {
		if(currectBubble.length > 0) {
			if(isThunder) {
				
				foreach(GameObject b1 in currectBubble) {
					b1.SendMessage("playAniThunder", null, SendMessageOptions.DontRequireReceiver);
					
					bubbleCount--;
					removeAnimalCount(b1.GetComponent<js_Bubble>().getAnimalNum());
					
					score += currectBonus;
				}
				
				currectBubble = new Array();
				isThunder = false;
				bubbleRemoveDelayTime = 1;
				jsAudioManager.playEff(5);
			} else {
				// An entry whose object is already gone scores nothing, but it is still spliced
				// off the queue.
				GameObject b = (GameObject)currectBubble[0];
				
				if(b) {
					b.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
					bubbleCount--;
					removeAnimalCount(b.GetComponent<js_Bubble>().getAnimalNum());
					score += currectBonus;
					jsAudioManager.playEff(5);
					
					makeBubbleScore(new Vector2(b.transform.localPosition.x, b.transform.localPosition.y));
				}
				
				currectBubble.Splice(0, 1);
				if(currectBubble.length > 0 ) bubbleRemoveDelayTime = 0.05f;
				else bubbleRemoveDelayTime = 0.3f;
			}
		} else {
			removeNotConnected();
			endCheck();
		}
	}
	
	/// <summary>
	/// Depth-first search. It adds the cell, then recurses into each of its six hex neighbours that
	/// holds the same value and is not yet in chainArray. Same-row neighbours are j ±1; the rows
	/// above and below use the same column, plus col−1 on even rows or col+1 on odd rows.
	/// </summary>
	void getChain(int row, int col) {
		chainArray.push(row + "_" + col);
		// rowParity is 0 for even rows and 1 for odd rows.
		uint rowParity = row%2 == 0 ? 0u : 1u;
		uint val = (uint)fieldArray[row, col];
		
		for(int i = -1; i <= 1; i++) {
			for(int j = -1; j <= 1; j++) {
				if(i == 0 && j == 0) continue;
				if(i == 0 || j == 0 || ( (j == -1 && rowParity == 0) || ( j == 1 && rowParity == 1 ) ) )
					if(isNewChain(row+i, col+j, val)) {
						getChain(row+i, col+j);
					}
			}
		}
	}
	
	/// <summary>
	/// Returns false left of column 0, right of column 8 or above row 0. Rows below the field are
	/// not bounded here and rely on fieldArray's spare rows. The visited check is a linear search
	/// over chainArray.
	/// </summary>
	bool isNewChain(int row, int col, uint val) {
		int cellVal = 0;
		int found = -1;
		bool isNew;
		
		if( row < 0 || col < 0 || col > 8 ) isNew = false;
		else {
			for(int i = 0; i < chainArray.length; i++) {
				if(object.Equals(chainArray[i], row+"_"+col)) found = i;
			}
			
			cellVal = getValue(row, col);
			
			isNew = val == cellVal;
			if(isNew) {
				isNew = (found == -1);
			}
		}
		
		return isNew;
	}
	
	/// <summary>
	/// Empty cells read as −1, which can never equal the unsigned val, so empty cells never join a
	/// chain.
	/// </summary>
	int getValue(int row, int col) {
		if(fieldArray[row, col] == 0) return -1;
		else return fieldArray[row, col];
	}
	
	/// <summary>
	/// Raw cell value, with 0 for empty.
	/// </summary>
	int getValue2(int row, int col) {
		return fieldArray[row, col];
	}
	
	/// <summary>
	/// Flood-fills from the occupied cells of row startConnRow−1, or of row 0 when startConnRow is
	/// 0. It then drops every occupied, unmarked cell in rows startConnRow..endConnRow, scoring
	/// notConnectBubbleBonus for each. Example: startConnRow 3 seeds from row 2, and anything in
	/// rows 3 and below that row 2 cannot reach falls. Rows above startConnRow are not checked.
	/// </summary>
	void removeNotConnected() {		
		connectionArray = new int[(endConnRow+1), 9];
		
		for(int it1 = 0; it1 < endConnRow+1; it1++) {
			for(int it2 = 0; it2 < 9; it2++) connectionArray[it1, it2] = 0;
		}
		
		//fill our temporary connection map
		for(int j = 0; j < 9; j++) {
			if(startConnRow == 0)
			{
				if(getValue2(startConnRow, j) > 0) {
					checkConnections(startConnRow, j);
				}
			}
			else
			{
				if(getValue2(startConnRow-1, j) > 0) {
					checkConnections(startConnRow-1, j);
				}
			}
		}
		
		bool any = false;
		
		for(int i = startConnRow; i < endConnRow+1; i++) {
			for(int j = 0; j < 9; j++) {
				if(fieldArray[i, j] != 0 && connectionArray[i, j] == 0) {
					fieldArray[i, j] = 0;
					GameObject currectBubbles = GameObject.Find("bubble_"+i+"_"+j);
					
					if(currectBubbles) {
						currectBubbles.SendMessage("playAni", null, SendMessageOptions.DontRequireReceiver);
						bubbleCount--;
						removeAnimalCount(currectBubbles.GetComponent<js_Bubble>().getAnimalNum());
						score += notConnectBubbleBonus;
						makeNotConnectScore(new Vector2(currectBubbles.transform.localPosition.x, currectBubbles.transform.localPosition.y));
						
						// The drop sound plays once, however many bubbles fall.
						if(!any) {
							jsAudioManager.playEff(5);
							any = true;
						}
					}
				}
			}
		}
		// Ends with gameWin or shotReset. removeCurrectBubble runs endCheck after this returns.
		if(getBubbleCount() == 0) gameWin();
		else shotReset();
	}
	
	/// <summary>
	/// Marks the cell and recurses into every unmarked, occupied neighbour. Upward steps are taken
	/// only from rows below startConnRow, so the fill never climbs above the seed row. Downward
	/// steps stop at endConnRow, the last row of connectionArray.
	/// </summary>
	void checkConnections(int row, int col) {
		uint rowParity = row %2==0 ? 0u : 1u;
		// oddRow is 0 on odd rows, so an odd row's first upper neighbour is in the same column.
		int oddRow = (int)rowParity - 1;
		
		connectionArray[row, col] = 1;
		
		if(row>startConnRow && row > 0)
		{
			// Even rows connect upward to col−1 and col, and odd rows to col and col+1, matching
			// getChain.
			if(rowParity == 0) {
				if(col > 0 && connectionArray[row-1, col-1] != 1 && fieldArray[row-1, col-1] != 0) checkConnections(row-1, col-1);
				if(col < 8 && connectionArray[row-1, col] != 1 && fieldArray[row-1, col] != 0) checkConnections(row-1, col);
			} else 
			{
				if(connectionArray[row-1, col] != 1 && fieldArray[row-1, col] != 0) checkConnections(row-1, col + oddRow);
				if(col < 8 && connectionArray[row-1, col+1] != 1 && fieldArray[row-1, col+1] != 0) checkConnections(row-1, col+1);
			}
		}
		if(col > 0 && connectionArray[row, col-1] != 1 && fieldArray[row, col-1] != 0) checkConnections(row, col-1);
		if(col < 8 && connectionArray[row, col+1] != 1 && fieldArray[row, col+1] != 0) checkConnections(row, col+1);
		if(row + 1 <= endConnRow){
			if(rowParity == 0) {
				if(col > 0 && connectionArray[row+1, col-1] != 1  && fieldArray[row+1, col-1] != 0)	checkConnections(row+1, col-1);
				if(connectionArray[row+1, col] != 1 && fieldArray[row+1, col] != 0) checkConnections(row+1, col);
			} else 
			{
				if(connectionArray[row+1, col] != 1 && fieldArray[row+1, col] != 0) checkConnections(row+1, col);
				if(col < 8 && connectionArray[row+1, col+1] != 1 && fieldArray[row+1, col+1] != 0) checkConnections(row+1, col+1);
			}
		}
	}
	
	/// <summary>
	/// Ends the round and hides s. blindBubble then starts from the lowest known row after the 0.05
	/// s set in gameOverBubbleBlindTime.
	/// </summary>
	public virtual void gameOver() {
		jsAudioManager.stopBgm();
		gameStage = GAME.END;
		isStart = false;
		if(s) s.SetActive(false);
		
		gameOverEndRow = endConnRow;
		if(gameOverEndRow <= 0) gameOverEndRow = 0;
			
		gameOverBubbleBlindTime = 0.05f;
	}
	
	/// <summary>
	/// Darkens one row per call, bottom up, setting a new 0.05 s delay each time. It stops after
	/// row 0 or after 16 rows, so with endConnRow 20 it covers rows 20 down to 5, then reports a
	/// loss with gameEndView(false).
	/// </summary>
	public virtual void blindBubble() {
		for(int i = 0; i < 9; i++) {
			GameObject currectBubbles = GameObject.Find("bubble_"+gameOverEndRow+"_"+i);
			if(currectBubbles) currectBubbles.gameObject.SendMessage("blindBubble", null, SendMessageOptions.DontRequireReceiver);
		}
		gameOverEndRow--;
		
		if(gameOverEndRow < 0 || gameOverEndRow < endConnRow - 15) {
			gameOverBubbleBlindTime = 0;
			GameObject gameManager = GameObject.Find("GameManager");
			gameManager.SendMessage("gameEndView", false, SendMessageOptions.DontRequireReceiver);
		} else {
			gameOverBubbleBlindTime = 0.05f;
		}
	}
	
	/// <summary>
	/// Reaches the same end state as gameOver, but reports at once with gameEndView(true) through
	/// isWinMenu.
	/// </summary>
	public virtual void gameWin() {
		jsAudioManager.stopBgm();
		gameStage = GAME.END;
		isStart = false;
		
		isWinMenu();
	}
	
	public virtual void isWinMenu() {
		GameObject gameManager = GameObject.Find("GameManager");
		gameManager.SendMessage("gameEndView", true, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Pausing also sends "stop" to s when it exists.
	/// </summary>
	public virtual void pauseGame() {
		gameStage = GAME.PAUSE;
		isStart = false;
		if(s) s.SendMessage("stop", null, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void resumeGame() {
		Debug.Log("resume");
		gameStage = GAME.PLAY;
		isStart = true;
		isButtonDown = false;
	}
	
	/// <summary>
	/// Clears fieldArray to totalLine rows (15 × 9) and hands the replay to GameManager.
	/// Load_FileData resizes fieldArray when the next map loads.
	/// </summary>
	public virtual void restartGame() {
		gameStage = GAME.PLAY;
		
		if(s != null)
			s.SendMessage("stop", null, SendMessageOptions.DontRequireReceiver);
		isStart = false;
		
		fieldArray = new int[totalLine, 9];
		for(int i = 0 ; i < totalLine; i++) {
			for(int j = 0;j < 9;j++)	fieldArray[i, j] = 0;
		}
		
		
		ui.SendMessage("hideGrad", score, SendMessageOptions.DontRequireReceiver);
		
		GameObject gameManager = GameObject.Find("GameManager");
		gameManager.SendMessage("GameEnd_replay", true, SendMessageOptions.DontRequireReceiver);
	}
	
	/// <summary>
	/// Each coin collected adds 10 to getCoinCountNum, which setGame resets.
	/// </summary>
	public virtual void getCoin(Vector3 vec) {
		jsAudioManager.playEff(10);
		
		GameObject mBubble = null;
		
		mBubble = Instantiate(Resources.Load("Prefabs/pfGetCoin")) as GameObject;
		mBubble.transform.parent = transform;
		mBubble.transform.localScale = new Vector3(25, 25, 1);
		mBubble.transform.localPosition = new Vector3(vec.x, vec.y, -4);
		mBubble.gameObject.name = "getCoin";
		mBubble.SendMessage("startMotion", null, SendMessageOptions.DontRequireReceiver);
		
		getCoinCountNum += 10;
	}
	
	/// <summary>
	/// Item 4 cannot be bought once useGuide is set. Otherwise play is paused and the purchase
	/// panel opens for item num; closeAddItem resumes play.
	/// </summary>
	public virtual void addItem(int num) {//아이템추가
		if(num == 4 && useGuide) return;
		
		buyItemNum = num;
		
		gameStage = GAME.PAUSE;
		isBuyItem = true;
		
		addItemPanel.SetActive(true);
		addItemPanel.SendMessage("initWithItemNum", num, SendMessageOptions.DontRequireReceiver);			
	}
	
	public virtual void closeAddItem() {
		gameStage = GAME.PLAY;
		isBuyItem = false;
		
		addItemPanel.SetActive(false);
	}
	
	/// <summary>
	/// The price comes from jsGameManager for items 1–4, and any other number costs 0. During the
	/// tutorial, item 1 is granted free whatever buyItemNum is. Otherwise, with enough coins, the
	/// price is charged through setCoin with a negative amount; without enough, the panel closes
	/// and notEnoughCoin is sent.
	/// </summary>
	public virtual void buyItem() {
		
		// This local named gameObject hides the component's own gameObject property, so every
		// SendMessage through it in this method goes to GameManager.
		GameObject gameObject = GameObject.Find("GameManager");
		
		int itemPrice = 0;
		if(buyItemNum == 1)
		{
			itemPrice = jsGameManager.item1PriceIngame;
		}else if(buyItemNum == 2)
		{
			itemPrice = jsGameManager.item2PriceIngame;
		}else if(buyItemNum == 3){
			itemPrice = jsGameManager.item3PriceIngame;
		}
		else if(buyItemNum == 4){
			itemPrice = jsGameManager.item4PriceIngame;
		}
		
		if(isTutorial)
		{
			panel_bottom.SendMessage("enabledItem", 1, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("setUseItem", 1, SendMessageOptions.DontRequireReceiver);
			closeAddItem();
		}
		else if(itemPrice <= jsGameManager.myCoin)
		{
			gameObject.SendMessage("setCoin", itemPrice * -1, SendMessageOptions.DontRequireReceiver);
			if(buyItemNum == 1)
			{
				panel_bottom.SendMessage("enabledItem", 1, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessage("setUseItem", 1, SendMessageOptions.DontRequireReceiver);
			}
			if(buyItemNum == 2)
			{
				panel_bottom.SendMessage("enabledItem", 2, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessage("setUseItem", 2, SendMessageOptions.DontRequireReceiver);
			}
			if(buyItemNum == 3)
			{
				panel_bottom.SendMessage("enabledItem", 3, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessage("setUseItem", 3, SendMessageOptions.DontRequireReceiver);
			}
			if(buyItemNum == 4)
			{
				panel_bottom.SendMessage("enabledItem", 4, SendMessageOptions.DontRequireReceiver);
				gameObject.SendMessage("setUseItem", 4, SendMessageOptions.DontRequireReceiver);
			}
			closeAddItem();
		}else{ 
			closeAddItem();
			gameObject.SendMessage("notEnoughCoin", null, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Shows the step held in tutorial_num and advances it. Step 1 returns unchanged, and step 5
	/// has no branch, because endCheck moves those two steps on after the scripted shot.
	/// </summary>
	public virtual void tutorial()
	{
		Debug.Log("tutorial_num = " + tutorial_num);
		
		if(tutorial_num == 0)
		{
			tutorialPanel.transform.localPosition = new Vector3(0, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 1;
		} else if(tutorial_num == 1)
		{
			return;
		} else if(tutorial_num == 2)
		{
			Debug.Log("tutorial 2 view");
			tutorialPanel.transform.localPosition = new Vector3(0, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 3;
		} else if(tutorial_num == 3)
		{
			tutorialPanel.transform.localPosition = new Vector3(2000, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			tutorial_num = 4;
			// A tween from scale 1 to 1 changes nothing. It only calls tutorial again after 0.5 s,
			// which shows step 4.
			TweenScale t = tutorialPanel.gameObject.AddComponent<TweenScale>();
			t.method = UITweener.Method.Linear;
			t.style = UITweener.Style.Once;
			t.eventReceiver = gameObject;
			t.from = new Vector3(1, 1, 1);
			t.to = new Vector3(1, 1, 1);
			t.callWhenFinished = "tutorial";
			t.duration = 0.5f;
			t.enabled = true;
		} else if(tutorial_num == 4)
		{
			tutorialPanel.transform.localPosition = new Vector3(0, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 5;
		} else if(tutorial_num == 6)
		{
			tutorialPanel.transform.localPosition = new Vector3(0, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 7;
		} else if(tutorial_num == 7)
		{
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 8;
		} else if(tutorial_num == 8)
		{
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 9;
		} else if(tutorial_num == 9)
		{
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			tutorial_num = 10;
		} else if(tutorial_num == 10)
		{
			tutorialPanel.SendMessage("init", tutorial_num, SendMessageOptions.DontRequireReceiver);
			// Step 10 ends the tutorial and re-enables the buttons that setGame disabled.
			isTutorial = false;
			changebtn.isEnabled = true;
			buyBtn.isEnabled = true;
			panel_bottom.SendMessage("btnDisable", true, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	
	/// <summary>
	/// Steps 1 and 5 hide the panel and call shot. Steps 7 to 10 run the action being taught (swap,
	/// open the item panel, buy, use item 11) and then advance through tutorial.
	/// </summary>
	public virtual void tutorialBtnTouch() {
		Debug.Log("tutorialBtnTouch " + tutorial_num);
		if(tutorial_num == 1) {
			tutorialPanel.transform.localPosition = new Vector3(2000, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			shot();
		} else if(tutorial_num == 5) {
			tutorialPanel.transform.localPosition = new Vector3(2000, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
			shot();
		} else if(tutorial_num == 7) {
			changeBubble();
			tutorial();
		} else if(tutorial_num == 8) {
			addItem(1);
			tutorial();
		} else if(tutorial_num == 9) {
			buyItem();
			tutorial();
		} else if(tutorial_num == 10) {
			useItem(11);
			tutorial();
		}
	}
	
	/// <summary>
	/// Only moves the panel off screen; tutorial_num and isTutorial stay as they are.
	/// </summary>
	public virtual void endTutorial() {
		tutorialPanel.transform.localPosition = new Vector3(2000, tutorialPanel.transform.localPosition.y, tutorialPanel.transform.localPosition.z);
	}
}
