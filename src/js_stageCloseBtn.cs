/*
 * Close button on the stage list: plays sound effect 12 on every click, then asks the object named
 * stageList to close only when this object is named closeBtn.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class js_stageCloseBtn : MonoBehaviour
{
	public GameObject stageSelectLayer;
	public js_stageCloseBtn()
	{
	}

	public virtual void Start()
	{
		stageSelectLayer = GameObject.Find("stageList");
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		jsAudioManager.playEff(12);
		if (gameObject.name == "closeBtn")
		{
			stageSelectLayer.SendMessage("closeSelectStage", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
