/*
 * One button in the stage grid: makeStageBtn configures it by message, calling btnSetting first,
 * then setStageNum and setStar for unlocked stages, and currectStage for the highlighted one; a
 * click passes its stage number back to stageList.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class js_stageSelectBtn : MonoBehaviour
{
	public GameObject stageSelectLayer;
	public UISprite star;
	public UISprite bg;
	public UISprite bg2;
	public UISprite deco;
	public UILabel stageNum;
	public int btnNum;
	public js_stageSelectBtn()
	{
	}

	public virtual void Start()
	{
		stageSelectLayer = GameObject.Find("stageList");
	}

	public virtual void Update()
	{
	}

	public virtual void btnSetting(bool yn)
	{
		// Resets the star to its default before setStar, which leaves it unchanged for a count of
		// 0.
		star.spriteName = "level_progress_star_4";
		if (yn)
		{
			bg.spriteName = "dialog_level_select_1";
			deco.enabled = true;
			stageNum.enabled = true;
		}
		else
		{
			bg.spriteName = "dialog_level_select_2";
			((UIButton)GetComponent(typeof(UIButton))).isEnabled = false;
			deco.enabled = false;
			stageNum.enabled = false;
		}
	}

	public virtual void setStageNum(int num)
	{
		stageNum.enabled = true;
 		stageNum.text = string.Empty + num;
		btnNum = num;
	}

	public virtual void setStar(int count)
	{
		// Checks run in order and later ones overwrite earlier: a count of 2 ends at star_3, and 3
		// or more gives star_1 plus the second background change.
		if (count>0)
		{
			star.spriteName = "level_progress_star_2";
		}
		if (count>1)
		{
			star.spriteName = "level_progress_star_3";
		}
		if (count>2)
		{
			star.spriteName = "level_progress_star_1";
			bg2.spriteName = "dialog_level_select_4";
		}
	}

	public virtual void currectStage()
	{
		bg.spriteName = "stage_select_light";
	}

	public virtual void OnClick()
	{
		stageSelectLayer.SendMessage("selectNum", btnNum, SendMessageOptions.DontRequireReceiver);
	}
}
