/*
 * Runs the level-mode pause panel found under "UI Root/Panel_Pause". Awake binds its child
 * transforms, labels and the three target sliders by fixed paths, and fills in the localized
 * captions that never change. PlayEnterAnimation copies the run's current stats from GameScene and
 * DataInGame into the labels and target rows, then tweens the panel in. Resume only plays the
 * tweens in reverse and clears _IsPause, and ResumeGame unpauses the game only once that flag is
 * false. The menu, restart and shop buttons reset the score and the time scale, then load another
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game Screen 暫停畫面
/// </summary>
public class UI_Pause : MonoBehaviour
{		
	private Transform _LabelTitle;
	private Transform _SpriteBg;
	private Transform _SpriteStatus;
	private Transform _SpriteMedalList;
	private Transform _ButtonList;
	
	private UILabel _LabelScore;
	private UILabel _LabelAchSpeed;
	private UILabel _LabelAchReverse;
	private UILabel _LabelNearPass;
	private UILabel _LabelDistance;
	/// <summary>
	/// Set to true by PlayEnterAnimation and to false by PlayExitAnimtion; while it is true,
	/// ResumeGame does nothing.
	/// </summary>
	private bool _IsPause = false;
	
	/// <summary>
	/// One slider per target slot, bound in BindUI; index t matches entry t of the level's target
	/// list in RefreshMedal.
	/// </summary>
	private UISlider[] _SliderMedal = new UISlider[3];
	/// <summary>
	/// Replaced by the current level's target list on every RefreshMedal call; the initial empty
	/// list is never read.
	/// </summary>
	private List<TargetData> _TargetData = new List<TargetData>();
	
	void Awake()
	{
		BindUI();
	}
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void FixedUpdate()
	{
		
	}
	
	/// <summary>
	/// For each of the three target slots, looks up the matching run statistic and sets slider
	/// progress to statistic / target, clamped to 0..1. It then fills the three sibling labels and
	/// toggles the done sprite. Assumes the level defines at least three targets. Example: a
	/// statistic of 15 against a target of 10 clamps to 1 and the slot shows as done; a statistic
	/// of 0 gives 0.
	/// </summary>
	void RefreshMedal()
	{
		_TargetData = GameScene._Instance._LevelController.GetComponent<LevelController>()._LevelData._TargetData;
		
		for(int t=0;t<3;t++)
		{
			// A target type with no case here leaves that slot's slider and labels unchanged from
			// the last time they were set.
			switch(_TargetData[t]._Target)
			{
			case TargetData.Target.HighSpeed100:
				// Only the first element of _HighSpeed is used. The labels are found by name under
				// the slider's parent: LabelName, LabelTarget and LabelNum.
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeed[0] / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " SEC";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC"	, GameScene._Instance._TargetData._HighSpeed[0]);
				
				break;
			
			case TargetData.Target.HSContinuous100:
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestCombo[0] / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " SEC";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC"	, GameScene._Instance._TargetData._HighSpeedBestCombo[0]);
				break;
				
			case TargetData.Target.HSNoNP100:
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestNNP[0] / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " SEC";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC"	, GameScene._Instance._TargetData._HighSpeedBestNNP[0]);
				break;
				
			case TargetData.Target.NearPass:
				// Count-based targets use the "TIMES" suffix and a format with no decimal places,
				// while the time-based cases use "SEC" with one decimal.
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassCount / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " TIMES";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES" , GameScene._Instance._TargetData._NearPassCount);
				break;
				
			case TargetData.Target.NPCombo:
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassBestCombo / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " TIMES";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES"	, GameScene._Instance._TargetData._NearPassBestCombo);
				break;
			
			case TargetData.Target.ReverseDrive:
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDrive / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " SEC";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC"	, GameScene._Instance._TargetData._ReverseDrive);
				break;
				
			case TargetData.Target.RDContinuous:
				_SliderMedal[t].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDriveBestCombo / _TargetData[t]._TargetValue,0.0f,1.0f);
				_SliderMedal[t].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);
				_SliderMedal[t].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[t]._TargetValue + " SEC";
				_SliderMedal[t].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC"	, GameScene._Instance._TargetData._ReverseDriveBestCombo);
				break;
			}	
			
			// Clamping turns any statistic at or above the target into exactly 1, so this
			// comparison shows the done sprite whenever the target is met.
			if(Mathf.Abs (_SliderMedal[t].value - 1) < Mathf.Epsilon)
			{
				_SliderMedal[t].transform.parent.Find("SpriteDone").gameObject.SetActive(true);
			}
			else
			{
				_SliderMedal[t].transform.parent.Find("SpriteDone").gameObject.SetActive(false);
			}
			
		}
	}
	
	/// <summary>
	/// Snapshots the run's statistics into the status labels; called only when the panel opens, so
	/// the values do not update while it stays open. Distance is the player's z position divided by
	/// 3000, so z = 4500 shows "1.50 KM".
	/// </summary>
	void RefreshLabel()
	{
		float playerPosition = GameScene._Instance._Player.position.z;
		float playerPosKM = playerPosition/3000.0f;
	
		_LabelDistance.text = string.Format("{0:0.00} KM" ,playerPosKM);
		
		float hs = GameScene._Instance._TargetData._HighSpeed[0];
		_LabelAchSpeed.text = string.Format("{0:0.0} SEC"	,hs);
		
		float rd = GameScene._Instance._TargetData._ReverseDrive;
		_LabelAchReverse.text = string.Format("{0:0.0} SEC"	,rd); 
		
		int np = GameScene._Instance._TargetData._NearPassCount;
		_LabelNearPass.text = string.Format("x {0:0}" ,np);
		
		_LabelScore.text = "" + DataInGame.Instance._Score;
	}
	
	/// <summary>
	/// Labels and medals are refreshed before the tweens start, so the panel slides in already
	/// showing current values.
	/// </summary>
	public void PlayEnterAnimation()
	{
		RefreshLabel();
		RefreshMedal();
		_IsPause = true;
		_LabelTitle.GetComponent<TweenPosition>().Play();
		_SpriteBg.GetComponent<TweenAlpha>().Play();
		_SpriteStatus.GetComponent<TweenPosition>().Play();
		_SpriteMedalList.GetComponent<TweenPosition>().Play();	
		_ButtonList.GetComponent<TweenPosition>().Play();
	}
	
	/// <summary>
	/// Clearing _IsPause here is what lets a later ResumeGame call take effect.
	/// </summary>
	public void PlayExitAnimtion()
	{
		_IsPause = false;
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}
	
	/// <summary>
	/// Time scale is reset to 1 because Time.timeScale persists across scene loads. When AccMode is
	/// 1, the accelerate/brake state is set to DONE before leaving.
	/// </summary>
	public void Button_Menu()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		if(PlayerPrefs.GetInt("AccMode") == 1)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
		Application.LoadLevel("UIMain");
	}
	
	public void Button_Restart()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		if(PlayerPrefs.GetInt("AccMode") == 1)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
		
		// Records GameScene as the scene to load and goes through UILoadingSwitchScene, instead of
		// loading the game scene directly.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}
	
	public void Button_Shop()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		if(PlayerPrefs.GetInt("AccMode") == 1)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
		
		Application.LoadLevel("UISelect");
	}
	
	
	
	/// <summary>
	/// Does not unpause by itself. It restarts the engine sound with the player car's engine ID and
	/// starts the exit tween, and the actual unpause happens in ResumeGame.
	/// </summary>
	public void Button_Resume()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		AudioController.Instance.playSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		PlayExitAnimtion();
	}
	
	/// <summary>
	/// Ignored while _IsPause is true, so calls made before PlayExitAnimtion has run leave the game
	/// paused. Otherwise it restores normal time, hides this panel and asks the HUD to reset.
	/// </summary>
	public void ResumeGame()
	{
		if(_IsPause == false)
		{
			Time.timeScale = 1;
			gameObject.SetActive(false);
			GameScene._Instance._UIHUD.ReadyReset();
		}
	}
	
	/// <summary>
	/// All lookups use fixed hierarchy paths under "UI Root". If a child is missing, Find returns
	/// null and the GetComponent call that follows throws.
	/// </summary>
	void BindUI()
	{
		Transform uiRoot = GameObject.Find("UI Root").transform;
		_LabelTitle = uiRoot.Find("Panel_Pause/Label");
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PAUSE);
	
		_SpriteBg 			= uiRoot.Find("Panel_Pause/Sprite");
		_SpriteStatus 	= uiRoot.Find("Panel_Pause/SpriteStatus");
		_SpriteMedalList = uiRoot.Find("Panel_Pause/SpriteMedalList");
		_ButtonList 		= uiRoot.Find("Panel_Pause/ButtonList");
		
		uiRoot.Find("Panel_Pause/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		uiRoot.Find("Panel_Pause/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		uiRoot.Find("Panel_Pause/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		uiRoot.Find("Panel_Pause/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		uiRoot.Find("Panel_Pause/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
		
		for(int t=0;t<3;t++)
		{
			// Builds names from t + 1, so slot 0 binds "SpriteTarget1/SpriteMedal1Back" and slot 2
			// binds "SpriteTarget3/SpriteMedal3Back".
			_SliderMedal[t] 	= uiRoot.Find("Panel_Pause/SpriteMedalList/SpriteTarget" + (t+1) + "/SpriteMedal" + (t+1) + "Back").GetComponent<UISlider>();
		}
		
		_LabelScore 			= uiRoot.Find("Panel_Pause/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed 	= uiRoot.Find("Panel_Pause/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse= uiRoot.Find("Panel_Pause/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass 	= uiRoot.Find("Panel_Pause/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance 	= uiRoot.Find("Panel_Pause/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();
		
		UILabel label_Level = uiRoot.Find("Panel_Pause/SpriteMedalList/LabelLevel").GetComponent<UILabel>();
		// Built once in Awake from the "CurLevel" preference, so it shows the level number stored
		// at bind time.
		label_Level.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) + " " + PlayerPrefs.GetInt("CurLevel") + " " + LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TARGET);
	}
}
