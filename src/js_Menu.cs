/*
 * Main menu panel. Escape asks GameManager to show the exit view, and goBrick and getDownLoad open
 * store pages. closeRevoltAd hides the promotion and clears the static isRevoltAd flag, which
 * js_MenuBtn checks before handling other buttons.
 */
using UnityEngine;
[System.Serializable]
/// <summary>
/// Js_ menu.
/// </summary>
public class js_Menu : MonoBehaviour {

	static public bool isRevoltAd;
	
	public bool loadAd;
	public bool birckAd;
	
	public GameObject revolt;
	public GameObject adPanel;
	public GameObject brickFreeBtn;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	  public  void  Update ()
	{
		if( Input.GetKeyDown(KeyCode.Escape) )
		{	
			print("js_Menu esc key");
			GameObject.Find("GameManager").SendMessage("viewExit", null, SendMessageOptions.DontRequireReceiver);
			Input.ResetInputAxes();
		}
	}
	
	/// <summary>
	/// Checks the ad.
	/// </summary>
	public void checkAd()
	{
	}
	
	public void goBrick()
	{
		birckAd = true ;
		// The free button is hidden once its page has been opened.
		brickFreeBtn.SetActive( false );
		Application.OpenURL("market://details?id=com.example.bb");
	}
	
	public void getDownLoad()
	{
		closeRevoltAd();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.revolt_global_live");
	}
	
	public void closeRevoltAd()
	{
		brickFreeBtn.SetActive( true );
		// Uses the legacy Animation component, so brickFreeBtn needs a clip named brickAni.
		brickFreeBtn.animation.Play("brickAni");
		
		revolt.SetActive(false);
		isRevoltAd = false ;
	}
}
