/*
 * Bridges game UI calls to the Android host activity. Most bridge methods look up UnityPlayer's
 * current activity through JNI and call a named Java method on it, passing a purchase ID or text
 * where one is needed. Callers reach it through a lazily found or created singleton. Button_H5
 * opens one of several web pages, chosen by an index held in DataInGame, and Button_Push opens a
 * store page.
 */
using UnityEngine;

public class AndroidSDK : MonoBehaviour {
	/// <summary>
	/// Cached singleton, filled on the first Instance access from an existing scene object or from
	/// a newly created one.
	/// </summary>
	private static AndroidSDK _Instance;		//this instance

	/// <summary>
	/// When true, Button_PushClose asks the Android activity to exit; nothing in this class assigns
	/// it.
	/// </summary>
	public bool _WillExitGame;

	public static AndroidSDK Instance
	{
		get
		{
			// Unity reports a destroyed component as null, so a destroyed instance also triggers a
			// fresh scene search here.
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(AndroidSDK)) as AndroidSDK;

				if (_Instance == null)
				{
					// Only an object created here is marked DontDestroyOnLoad; an instance found
					// in the scene is left as it is.
					GameObject game = new GameObject("_AndroidSDK");
					DontDestroyOnLoad(game);
					_Instance = game.AddComponent<AndroidSDK>();
				}
			}
			return _Instance;
		}
	}

	// Use this for initialization
	void Awake () {
	}

    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }

	public void showBanner()
	{
    }


	public void showBannerInPos( int posID )
	{
	}

	public void closeBanner()
	{
	}

	public void showInsterstitial()
	{
    }

	/// <summary>
	/// The position ID is ignored, so every position shows the same interstitial.
	/// </summary>
	public void showInsterstitialInPos( int posID)
	{
		showInsterstitial ();
    }
	
	public void purchase(string purchaseID)
	{
		// The activity is fetched anew on every call rather than cached; AndroidJavaClass needs
		// the Android player runtime to resolve this class.
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj_activity.Call("purchase", purchaseID);
	}
	
	public void rate()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		
		obj_activity.Call("Login");
   }
	
	public void logOut()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj_activity.Call("Logout");
	}
	
	public void share()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj_activity.Call("share");
	}

	
	public bool getLogin()
	{
		bool userLogined;

		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject> ("currentActivity");
		// Call<bool> returns the Java method's boolean directly, so each query crosses JNI and
		// nothing is stored.
		userLogined = obj_activity.Call<bool> ("userIsLogined");

		return userLogined;
	}
	
	public void showInfo(string str)
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject>("currentActivity");
		obj_activity.Call("showInfo", str);
	}
	
	public void exitGame()
	{
		AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject> ("currentActivity");
		obj_activity.Call ("showExit");
	}
	
	public void submitScore(string leaderboradID, int score)
	{
		
	}
	
	public void showLeaderboards()
	{
		
	}
	
	///H5Games:
	public void Button_H5Show()
	{	
	}
	
	public void Button_H5()
	{
		// Values outside 0 to 5 match no case and open nothing.
		switch(DataInGame.Instance._H5ID) {
		case 0:
			Application.OpenURL("http://games.example/game/app/ThroughtheCave/index.html?source=app");
			break;
		case 1:
			Application.OpenURL("http://games.example/game/app/Airattack/index.html?source=app");
			break;
		case 2:
			Application.OpenURL("http://games.example/game/app/MiniPutt-GemForest/index.html?source=app");
			break;
		case 3:
			Application.OpenURL("http://games.example/game/app/hlppl/index.html?source=app");
			break;
		case 4:
			Application.OpenURL("http://games.example/game/app/Candyland3/index.html?source=app");
			break;
		case 5:
			Application.OpenURL("http://games.example/game/app/xiongchumo/index.html?source=app");
			break;
		}
	}
	
	public void Button_H5Close()
	{
		
	}


	public void Button_PushShow()
	{
		// Both push-show buttons only show the interstitial.
		this.showInsterstitial();
	}

	public void Button_PushShow1()
	{
		this.showInsterstitial();
	}

	public void Button_Push()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racer");
	}
	
	public void Button_PushClose()
	{
		// Both conditions must hold, so on other platforms, or with the flag unset, closing does
		// nothing.
		if (this._WillExitGame && Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject obj_activity = cls.GetStatic<AndroidJavaObject> ("currentActivity");
			obj_activity.Call ("exitBy2Click");
			}
	}
}
