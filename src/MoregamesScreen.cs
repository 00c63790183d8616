/*
 * When enabled, fills four button images with randomly chosen game banners, and routes button
 * clicks to the manager or back to the menu. getRandomNumber first picks four distinct indexes
 * into the manager's file list and stores them in the static targetNum. The click handler later
 * reads targetNum to map a button to a game. Images are read from disk when the manager is
 * initialized and every file exists; otherwise they are loaded from Resources under Textures/.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class MoregamesScreen : MonoBehaviour 
{
	private const string PATH = "Textures/";
	[SerializeField]
	private UITexture[] buttonImage;
	 
	/// <summary>
	/// Shared by enable and click: slot i shows file[targetNum[i]], and clicking that slot opens
	/// url[targetNum[i]].
	/// </summary>
	public static int[] targetNum = new int[4];

	public void OnEnable()
	{
		getRandomNumber();

		Debug.Log ("moregames, start moregames");
		if(Moregames.MoregameManager.Instance._Initilized)
		{
			Debug.Log ("moregames, moregame manager init finished");
			if(Moregames.MoregameManager.Instance.file.Length > 0)
			{
				for(int i=0; i<4; i++)
				{
					if(i >= Moregames.MoregameManager.Instance.file.Length)break;
					
					Texture2D tex = null;
					
					// If any file is missing, the loop stops and all slots switch to the built-in
					// textures, so slots already loaded from disk are reloaded from Resources.
					if(File.Exists(Moregames.MoregameManager.Instance.file[targetNum[i]]))
					{	
						byte[] bytes = File.ReadAllBytes(Moregames.MoregameManager.Instance.file[targetNum[i]]);
						
						if(bytes.Length > 0)
						{
							// 512x128 is only the starting size; LoadImage resizes the texture to
							// match the decoded image.
							tex = new Texture2D(512,128, TextureFormat.ARGB32, false);
							tex.LoadImage(bytes);
							tex.filterMode = FilterMode.Bilinear;
							buttonImage[i].mainTexture = tex;
						}
					}
					else
					{
						this.loadLocaldata();
						break;
					}
				}
			}
			else
			{
				this.loadLocaldata();
			}
		}
		else
		{
			this.loadLocaldata();
		}
	}

	private void loadLocaldata()
	{
		for(int i=0; i<4 && i<Moregames.MoregameManager.Instance.file.Length; i++)
		{
			Debug.Log ("moregames, file" + i + " = " + Moregames.MoregameManager.Instance.file[targetNum[i]]);
			
			var tex = Resources.Load(PATH + Moregames.MoregameManager.Instance.file[targetNum[i]], typeof(Texture2D)) as Texture2D;
			buttonImage[i].mainTexture = tex;
		}
	}

	/// <summary>
	/// Draws without replacement. With five files, remaining starts as 0..4, and each of the four
	/// draws removes the index it picked, so no two slots repeat. At least four files are needed,
	/// because a draw from an empty list has no element.
	/// </summary>
	private void getRandomNumber()
	{
		ArrayList remaining = new ArrayList();
		
		for(int i=0; i<Moregames.MoregameManager.Instance.file.Length; i++)
		{
			remaining.Add(i);
		}
		
		for(int i=0; i<targetNum.Length; i++)
		{
			int rnd = Random.Range(0, remaining.Count);
			targetNum[i] = (int)remaining[rnd];
			remaining.RemoveAt(rnd);
		}
	}

	public static void callMoregameBtn(int index)
	{
		switch(index)
		{
		case 0:
		case 1:
		case 2:
		case 3:
			Moregames.MoregameManager.Instance.callMoregameScreen(targetNum[index]);
			break;
		case 4://more
			Moregames.MoregameManager.Instance.callVelrovoScreen();
			break;
		case 5://start game
			GameObject go = GameObject.Find("GameManager");
			go.SendMessage("hidemoreGames", SendMessageOptions.DontRequireReceiver);
			go.SendMessage("viewMenu", SendMessageOptions.DontRequireReceiver);
			break;
		}
	}

	IEnumerator gotoMainmenu()
	{
		yield return null;
	}


	private void Update()
	{
		// Escape does the same as the start button. ResetInputAxes clears the input state so this
		// press is not read again in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameObject gm = GameObject.Find("GameManager");
			gm.SendMessage("hidemoreGames", SendMessageOptions.DontRequireReceiver);
			gm.SendMessage("viewMenu", SendMessageOptions.DontRequireReceiver);
			Input.ResetInputAxes();
		}
	}
}
