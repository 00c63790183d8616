/*
 * Keeps the top bar's labels up to date: the score label is refreshed every frame, and setStage
 * writes the stage name and best score.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class js_top : MonoBehaviour
{
	public UILabel curStage;

	public UILabel bestScore;

	public UILabel curScore;

	public UISlider curStar;

	public js_top()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Reads the static js_gamePlay.score every frame.
		curScore.text = RuntimeServices.op_Addition(string.Empty, js_gamePlay.score);
	}

	public virtual void setStage(string str)
	{
		curStage.text = str;
		GameObject dataManager = GameObject.Find("DataManager");
		// The stage data is split on '_' and field 1 becomes the best score, so "3_120" shows 120.
		string[] stageFields = (((jsDataManager)dataManager.GetComponent(typeof(jsDataManager))).getStageData() as string).Split("_"[0]);
		bestScore.text = RuntimeServices.op_Addition(string.Empty, UnityBuiltins.parseInt(stageFields[1]));
	}

	public virtual void Main()
	{
	}
}
