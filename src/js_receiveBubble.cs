/*
 * Sends receiveBubble to gamePlay when a motion finishes; DontRequireReceiver means no error if
 * nothing handles it.
 */
using System;
using UnityEngine;

[Serializable]
public class js_receiveBubble : MonoBehaviour
{
	public GameObject gamePlay;

	public js_receiveBubble()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnMotionFinished()
	{
		gamePlay.SendMessage("receiveBubble", null, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
