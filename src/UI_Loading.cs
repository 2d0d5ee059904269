/*
 * Runs a splash timeline on the camera background: it brightens from 1 s, darkens from 3.5 s and
 * loads UIMain at 4.5 s. It also starts Umeng analytics on alternate launches.
 */
using UnityEngine;

public class UI_Loading : MonoBehaviour {

	private Camera _MainCamera;
	private bool _StartColorChange;
	private bool _StartColorChange1;
	public Transform _title;
	void Start () {
		_MainCamera = this.transform.GetComponent<Camera> ();
		Invoke ("StartColorChange", 1f);
		Invoke ("StartColorChange1", 3.5f);
		Invoke ("OnLoaded", 4.5f);

		// A stored 0 is raised to 1 and nothing starts; the next launch reads 1, starts the
		// session and resets the value to 0.
		if (PlayerPrefs.GetInt("Umeng") > 0) {
			Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Furious Racer-UC-1");
			PlayerPrefs.SetInt("Umeng", 0);
			print("Umeng~~~~~~~~~");
		}
		else{
			int i = PlayerPrefs.GetInt("Umeng");
			i++;
			PlayerPrefs.SetInt("Umeng", i);
		}

	}

	void Update () {
		// Adds 0.01 per frame to each channel until blue reaches 1. From 3.5 s the first flag is
		// cleared and the channels drop 0.02 per frame until blue reaches 0.
		if (_MainCamera.backgroundColor.b < 1 && _StartColorChange) {
			_MainCamera.backgroundColor = new Color (_MainCamera.backgroundColor.r + 0.01f, 
					_MainCamera.backgroundColor.g + 0.01f, 
					_MainCamera.backgroundColor.b + 0.01f);
		}
		if (_MainCamera.backgroundColor.b > 0 && _StartColorChange1) {
			_MainCamera.backgroundColor = new Color (_MainCamera.backgroundColor.r - 0.02f, 
					_MainCamera.backgroundColor.g - 0.02f, 
					_MainCamera.backgroundColor.b - 0.02f);
		}
	}

	void StartColorChange(){
		_StartColorChange = true;
	}

	void StartColorChange1(){
		_StartColorChange = false;
		_StartColorChange1 = true;
	}

	void OnLoaded(){
		Application.LoadLevel ("UIMain");
	}

}
