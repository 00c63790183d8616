/*
 * Finds 01_Panel_Menu at start and sends it goBrick on click. startAni stops the animation first,
 * so brickAni always restarts from its beginning.
 */
using UnityEngine;

[System.Serializable]
public class js_Menu_Ad : MonoBehaviour
{
	public GameObject menu;

	public js_Menu_Ad()
	{
	}

	public virtual void Start()
	{
		menu = GameObject.Find("01_Panel_Menu");
	}

	public virtual void Update()
	{
	}

	public virtual void startAni()
	{
		animation.Stop();
		animation.Play("brickAni");
	}

	public virtual void OnClick()
	{
		menu.SendMessage("goBrick", null, SendMessageOptions.DontRequireReceiver);
	}

	public virtual void Main()
	{
	}
}
