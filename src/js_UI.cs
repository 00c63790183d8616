/*
 * Shows jsGameManager.myCoin in the myCoin label at start. setCoin can be called again later to
 * refresh the text.
 */
using System;
using UnityEngine;

[System.Serializable]
public class js_UI : MonoBehaviour
{
	public UILabel myCoin;
	public GameObject manager;

	public js_UI()
	{
	}

	public virtual void Start()
	{
		manager = GameObject.Find("GameManager");
		setCoin();
	}

	public virtual void setCoin()
	{
		myCoin.text = jsGameManager.myCoin.ToString();
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
