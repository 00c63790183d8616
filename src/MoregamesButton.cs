/*
 * On click, passes the int value of btnIndex (not the index field) to MoregamesScreen.
 */
using UnityEngine;

public class MoregamesButton : MonoBehaviour 
{
	public enum BtnIndex
	{
		btn0 = 0,
		btn1 = 1,
		btn2 = 2,
		btn3 = 3,	
		more = 4,
		start = 5,
	}
	public int index;
	public BtnIndex btnIndex;
		
	void OnClick()
	{
		MoregamesScreen.callMoregameBtn((int)btnIndex);
	}
}
