/*
 * Handles taps on the level-select panel's buttons: every button shares this script and is told
 * apart by its GameObject name, which picks the message sent to the panel found at start.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class js_levelSelectBtn : MonoBehaviour
{
	public GameObject levelSelectLayer;
	public js_levelSelectBtn()
	{
	}

	public virtual void Start()
	{
		// Looked up once by name; GameObject.Find skips inactive objects, so the panel must be
		// active when this Start runs.
		levelSelectLayer = GameObject.Find("02_Panel_SelectLevel");
	}

	public virtual void Update()
	{
	}

	public virtual void OnClick()
	{
		// Names topBtn1 to topBtn8 send changeLevel with the digit as a string; any other name
		// except closeBtn does nothing.
		if (gameObject.name == "topBtn1")
		{
			levelSelectLayer.SendMessage("changeLevel", "1", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn2")
		{
			levelSelectLayer.SendMessage("changeLevel", "2", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn3")
		{
			levelSelectLayer.SendMessage("changeLevel", "3", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn4")
		{
			levelSelectLayer.SendMessage("changeLevel", "4", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn5")
		{
			levelSelectLayer.SendMessage("changeLevel", "5", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn6")
		{
			levelSelectLayer.SendMessage("changeLevel", "6", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn7")
		{
			levelSelectLayer.SendMessage("changeLevel", "7", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "topBtn8")
		{
			levelSelectLayer.SendMessage("changeLevel", "8", SendMessageOptions.DontRequireReceiver);
		}
		if (gameObject.name == "closeBtn")
		{
			// DontRequireReceiver means no error is raised if the panel has no closeSelectLevel
			// handler.
			levelSelectLayer.SendMessage("closeSelectLevel", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
