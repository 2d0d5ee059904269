/*
 * Keeps one persistent DataGame object and seeds PlayerPrefs with default settings and progress on
 * the first run. Instance finds a scene object or creates one marked DontDestroyOnLoad. Awake then
 * makes the instance being woken the singleton and checks the IsInitialized flag, so defaults are
 * written only once. Best score and achievement totals are read straight from PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class DataGame : MonoBehaviour
{
	private static DataGame _Instance;

	private int _IsInitialized;

	public static DataGame Instance
	{
		get
		{
			// Lazy lookup uses a DataGame already in the scene if there is one; otherwise it
			// creates a new persistent one.
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(DataGame)) as DataGame;
				if (_Instance == null)
				{
					GameObject go = new GameObject("_DataGame");
					DontDestroyOnLoad(go);
					_Instance = go.AddComponent<DataGame>();
				}
			}
			return _Instance;
		}
	}

	private void Awake()
	{
		// Assigns itself so a scene-placed DataGame wins over one created lazily by Instance, which
		// is destroyed.
		if (_Instance != null && _Instance != this)
		{
			Destroy(_Instance.gameObject);
		}
		_Instance = this;
		DontDestroyOnLoad(_Instance.gameObject);
		_IsInitialized = PlayerPrefs.GetInt("IsInitialized");
		// IsInitialized reads 0 when the key was never saved, so a fresh install seeds defaults,
		// and InitData sets it to 1 first.
		if (_IsInitialized == 0)
		{
			InitData();
		}
	}

	private void Start()
	{
	}

	private void InitData()
	{
		PlayerPrefs.SetInt("IsInitialized", 1);
		PlayerPrefs.SetInt("ADEnabled", 1);
		PlayerPrefs.SetInt("DoubleCoins", 0);
		// Unlisted languages fall back to 0, the same value as English.
		switch (Application.systemLanguage)
		{
		case SystemLanguage.English:
			PlayerPrefs.SetInt("Language", 0);
			break;
		case SystemLanguage.Korean:
			PlayerPrefs.SetInt("Language", 1);
			break;
		case SystemLanguage.French:
			PlayerPrefs.SetInt("Language", 2);
			break;
		case SystemLanguage.German:
			PlayerPrefs.SetInt("Language", 3);
			break;
		case SystemLanguage.Spanish:
			PlayerPrefs.SetInt("Language", 4);
			break;
		case SystemLanguage.Portuguese:
			PlayerPrefs.SetInt("Language", 5);
			break;
		case SystemLanguage.ChineseTraditional:
			PlayerPrefs.SetInt("Language", 6);
			break;
		case SystemLanguage.Japanese:
			PlayerPrefs.SetInt("Language", 7);
			break;
		default:
			PlayerPrefs.SetInt("Language", 0);
			break;
		}
		PlayerPrefs.SetInt("CameraMode", 0);
		PlayerPrefs.SetInt("ControlMode", 0);
		PlayerPrefs.SetInt("AccMode", 0);
		PlayerPrefs.SetInt("BestScore", 0);
		PlayerPrefs.SetInt("IsMusicOn", 1);
		PlayerPrefs.SetInt("IsSoundOn", 1);
		PlayerPrefs.SetInt("SelectedCar", 0);
		PlayerPrefs.SetInt("CurLevel", 1);
		PlayerPrefs.SetInt("MaxLevel", 1);
		PlayerPrefs.SetInt("Gold", 0);
		// Each of the 26 cars starts locked, with colour slot 0 selected and owned, the other
		// colours unowned, and all four upgrades at 0; car 0 is unlocked afterwards.
		for (int i = 0; i < 26; i++)
		{
			PlayerPrefs.SetInt("CarUnlock" + i, 0);
			PlayerPrefs.SetInt("ColorSelected" + i, 0);
			for (int j = 0; j < 6; j++)
			{
				PlayerPrefs.SetInt("Car" + i + "Color" + j, 0);
			}
			PlayerPrefs.SetInt("Car" + i + "Color0", 1);
			for (int k = 0; k < 4; k++)
			{
				PlayerPrefs.SetInt("Car" + i + "Upgrade" + k, 0);
			}
		}
		PlayerPrefs.SetInt("CarUnlock0", 1);
		// Clears three target flags for each of levels 1 to 60.
		for (int l = 1; l <= 60; l++)
		{
			for (int m = 0; m < 3; m++)
			{
				PlayerPrefs.SetInt("Level" + l + "Target" + m, 0);
			}
		}
	}

	public void SaveBestScore(int value)
	{
		PlayerPrefs.SetInt("BestScore", value);
	}

	public int LoadBestScore()
	{
		return PlayerPrefs.GetInt("BestScore");
	}

	/// <summary>
	/// Sums the 180 stored target values across levels 1 to 60, each seeded to 0 by InitData.
	/// </summary>
	public int getAchNum()
	{
		int achNum = 0;
		for (int i = 1; i <= 60; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				achNum += PlayerPrefs.GetInt("Level" + i + "Target" + j);
			}
		}
		return achNum;
	}
}
