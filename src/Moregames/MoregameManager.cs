/*
 * Keeps a single persistent manager that calls an Android Java plugin for a list of other games.
 * url holds package ids and file holds the matching image names, both starting from built-in
 * defaults. InitMoregame passes this GameObject's name and the name of getMoregameDataComplete to
 * the plugin's init, and on success requests data three seconds later. getMoregameDataComplete
 * replaces both lists and then notifies the object named DataManager.
 */
using UnityEngine;
using System.Collections;

namespace Moregames {
	public class MoregameManager : MonoBehaviour 
	{
		/// <summary>
		/// url and file are parallel arrays: the entry at each index in url pairs with the entry at
		/// the same index in file.
		/// </summary>
		public static string[] default_url =
		{
			"com.velrovo.chess.wgmf",
			"com.velrovo.jigsawgoo",
			"com.velrovo.pocket8ball",
			"com.velrovo.reversiKingEng",
			"com.apx.velrovo.tengai_gg"
		};

		public static string[] default_file =
		{
			"chess",
			"jigsaw",
			"pool",
			"reversi",
			"tengai"
		};

		private static MoregameManager _Instance = null;
		/// <summary>
		/// Init runs before the value is returned. AddComponent calls Awake immediately, so
		/// _Instance is already set when the getter returns.
		/// </summary>
		public static MoregameManager Instance
		{
			get {
				Init();
				return _Instance;
			}
		}
		
		private AndroidJavaObject _javaObject;
		public bool _Initilized = false;
		public bool isDownload = false;

		public string [] url = default_url;
		public string [] file = default_file;

		private void Awake()
		{
			// A second copy destroys only this component, not its GameObject.
			if(_Instance != null)
				Destroy(this);
			else
				{
					_Instance = this;
				}
		}
		
		public static void Init()
		{
			if (_Instance == null) 
			{
				GameObject go = new GameObject("MoregameManager");
				DontDestroyOnLoad(go);
				go.AddComponent<MoregameManager>();
			}
		}
		
		public void InitMoregame()
		{
			if(_Initilized)return;
			_javaObject = new AndroidJavaObject("com.velrovo.unityplugins.MoregamePlugin");
			// The call returns whether init succeeded. On false, no data request is made and url
			// and file keep their defaults.
			_Initilized = _javaObject.Call<bool>("init","MoregameManager","getMoregameDataComplete","com.velrovo.bubbleland");
			if (_Initilized)
			{
				StartCoroutine(getData());
			}
			else
			{
				
			}
		}
		
		IEnumerator getData()
		{
			yield return new WaitForSeconds(3.0f);
			this.getMoregamesData();
		}
		
		/// <summary>
		/// Expects "urls:files", with each list split by '|'. For example, "a|b|c|d:w|x|y|z" gives
		/// four of each and sets isDownload. Fewer than four items in either list restores the
		/// defaults. A string with no ':' leaves the lists untouched. DataManager is notified in
		/// every case.
		/// </summary>
		public void getMoregameDataComplete(string data)
		{
			string[] parts = data.Split(':');
			if (parts.Length > 1)
			{
				url = null;
				file = null;

				url = parts[0].Split('|');
				file = parts[1].Split('|');

				if(url.Length < 4 || file.Length < 4)
				{
					url = default_url;
					file = default_file;
					isDownload = false;
				}
				else
				{
					isDownload = true;
				}
			}
			else
			{
				
			}

			GameObject.Find("DataManager").SendMessage("MoreLoader", 1, SendMessageOptions.DontRequireReceiver);
		}
		
		public void getMoregamesData()
		{
			// Each of these methods creates a fresh plugin object and replaces _javaObject.
			_javaObject = new AndroidJavaObject("com.velrovo.unityplugins.MoregamePlugin");
			_javaObject.Call("getData");
		}
		
		public void callMoregameScreen(int index)
		{
			_javaObject = new AndroidJavaObject("com.velrovo.unityplugins.MoregamePlugin");
			// index is a position in url, not a button number; MoregamesScreen passes in a
			// shuffled index.
			_javaObject.Call("callShop",url[index]);
		}
		
		public void callVelrovoScreen()
		{
			_javaObject = new AndroidJavaObject("com.velrovo.unityplugins.MoregamePlugin");
			_javaObject.Call("searchShop");
		}
	}
}
