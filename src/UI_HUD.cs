/*
 * Drives the in-race HUD for a Unity scene built on NGUI widgets. Awake first resolves every
 * widget by its path under "UI Root", then starts a three-second ready countdown; Start pulls the
 * level's three medal targets in normal mode. Each FixedUpdate rewrites the distance, speed, combo
 * and score labels and, in normal mode, the medal progress bars, saving each target to PlayerPrefs
 * when it is met. Button handlers write steering and throttle state into DataInGame for other code
 * to read, and pause, result and camera calls change time scale, ads, panels and the saved camera
 * mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_HUD : MonoBehaviour
{
	private Transform _PanelPause;
	private Transform _PanelResult;
	private Transform _PanelPauseEndless;
	private Transform _PanelResultEndless;
	
	private Transform _SpriteLevelFinish;
	private Transform _SpriteReady;
	private Transform _SpriteControl;
	private Transform _SpriteGyro;
	private Transform _SpriteButton;
	private Transform _SpriteSteer;
	
	private UIToggle _ButtonGyro;
	private UIToggle _ButtonButton;
	private UIToggle _ButtonSteer;
	
	private UILabel _LabelTimeCounter;
	private UILabel _LabelScore;	
	private UILabel _LabelAchSpeed;
	private UILabel _LabelAchReverse;
	private UILabel _LabelNearPass;
	private UILabel _LabelSpeed;
	private UILabel _LabelDistance;
	
	private UISlider[] _SliderMedal = new UISlider[3];
	/// <summary>
	/// Holds three medals times seven sprites each, stored at index medal * 7 + kind by BindUI.
	/// </summary>
	private Transform[] _SpriteMedal = new Transform[21];
	private Transform[] _SpriteAch = new Transform[3];
	
	/// <summary>
	/// Filled in Start only in normal mode; RefreshMedal reads entries 0 to 2, so the level data
	/// needs at least three targets.
	/// </summary>
	List<TargetData> _TargetData = new List<TargetData>();
	
	/// <summary>
	/// Seconds left in the ready countdown; ReadyReset sets it to 3 and ReadyTimeCounter counts it
	/// down to 0.
	/// </summary>
	public int _TimeCounter = 3;
	
	void Awake ()
	{
		// BindUI must run first because ReadyReset uses the countdown label and the ready and
		// control sprites it finds.
		BindUI();
		ReadyReset();
	}
	
	void Start ()
	{
		// This read waits for Start so that the other objects' Awake calls have already run; in
		// other modes the list stays empty.
		if(DataInGame.Instance._GameMode == GAMEMODE.NORMAL)
				_TargetData = GameScene._Instance._LevelController.GetComponent<LevelController>()._LevelData._TargetData;
	}
	
	void Update ()
	{
		
	}
	
	void FixedUpdate ()
	{
		// Stops when Time.timeScale is 0, as Button_Pause sets it, so the labels freeze while
		// paused.
		RefreshLabel();
		RefreshMedal();
	}
	
	private void RefreshMedal ()
	{
		if(DataInGame.Instance._GameMode != GAMEMODE.NORMAL)
			return;
		
		// Each slot i has its own target type; a type not listed in the switch leaves that slider
		// unchanged.
		for(int i = 0; i < 3; i++)
		{
			switch(_TargetData[i]._Target)
			{
				case TargetData.Target.HighSpeed100:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeed[0] / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.HSContinuous100:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestCombo[0] / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.HSNoNP100:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestNNP[0] / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.NearPass:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassCount / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.NPCombo:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassBestCombo / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.ReverseDrive:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDrive / _TargetData[i]._TargetValue, 0, 1);
					break;
				case TargetData.Target.RDContinuous:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDriveBestCombo / _TargetData[i]._TargetValue, 0, 1);
					break;
			}
			
			// Only true once the clamp has pinned the ratio at 1, meaning the running stat has
			// reached or passed the target value.
			if(Mathf.Abs(_SliderMedal[i].value - 1) < Mathf.Epsilon)
			{
				int curLevel = PlayerPrefs.GetInt("CurLevel");
				// This check runs every physics step while the bar is full, but the saved flag
				// lets the achievement sound play only once per target and level.
				if(PlayerPrefs.GetInt("Level" + curLevel + "Target" + i) == 0)
				{
					PlayerPrefs.SetInt("Level" + curLevel + "Target" + i, 1);
					AudioController.Instance.playAchievement();
				}
			}
		}
	}
	
	public void ShowAchSpeed()
	{
		// Starts the slide-in only while the sprite is still left of -799, so repeated calls while
		// it is moving or already shown do nothing.
		if(_SpriteAch[0].localPosition.x < -799)
		{
			_SpriteAch[0].GetComponent<TweenPosition>().Play();
			_SpriteAch[0].GetComponent<TweenAlpha>().Play();
		}
		
	}
	
	public void HideAchSpeed()
	{
		// Reverses only once the sprite is right of -549, so a hide call on a sprite that is still
		// hidden does nothing.
		if(_SpriteAch[0].localPosition.x > -549)
		{
			_SpriteAch[0].GetComponent<TweenPosition>().PlayReverse();
			_SpriteAch[0].GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	
	public void ShowAchReverse()
	{
		if(_SpriteAch[1].localPosition.x < -799)
		{
			_SpriteAch[1].GetComponent<TweenPosition>().Play();
			_SpriteAch[1].GetComponent<TweenAlpha>().Play();
		}
	}
	
	public void HideAchReverse()
	{
		if(_SpriteAch[1].localPosition.x > -549)
		{
			_SpriteAch[1].GetComponent<TweenPosition>().PlayReverse();
			_SpriteAch[1].GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	
	public void ShowAchNear()
	{
		// This sprite moves on the y axis, so its tests run the other way: show needs y above 449
		// and hide needs y below 392.
		if(_SpriteAch[2].localPosition.y > 449)
		{
			_SpriteAch[2].GetComponent<TweenPosition>().Play();
			_SpriteAch[2].GetComponent<TweenAlpha>().Play();
		}
		// Restarting from the beginning makes the count label pulse on every near pass, even while
		// the banner is already visible.
		_LabelNearPass.GetComponent<TweenScale>().ResetToBeginning();
		_LabelNearPass.GetComponent<TweenScale>().Play();
	}
	
	public void HideAchNear()
	{
		if(_SpriteAch[2].localPosition.y < 392)
		{
			_SpriteAch[2].GetComponent<TweenPosition>().PlayReverse();
			_SpriteAch[2].GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	
	private void RefreshLabel ()
	{
		//Distance
		float playerZ = GameScene._Instance._Player.position.z;
		// Example: z = 4500 gives 1.5 and the label "1.50 KM".
		float kmCount = playerZ / 3000;
		_LabelDistance.text = string.Format("{0:0.00} KM", kmCount);
		
		//Speed
		float playerSpeed = GameScene._Instance._Player.GetComponent<CarControl>()._CarVelocity;
		// Example: a velocity of 100 becomes 120 and shows as "120 KMH".
		float kmhSpeed = playerSpeed * 1.2f;
		_LabelSpeed.text = string.Format("{0:0} KMH", kmhSpeed);
		
		//Speed Ach
		float highSpeedCurCombo = GameScene._Instance._TargetData._HighSpeedCurCombo[0];
		_LabelAchSpeed.text = string.Format("{0:0.0} SEC", highSpeedCurCombo);
		
		//Reverse Ach
		float reverseDriveCurCombo = GameScene._Instance._TargetData._ReverseDriveCurCombo;
		_LabelAchReverse.text = string.Format("{0:0.0} SEC", reverseDriveCurCombo);
		
		//Near
		int nearPassCurCombo = GameScene._Instance._TargetData._NearPassCurCombo;
		_LabelNearPass.text = string.Format("x {0:0}", nearPassCurCombo);
		
		//Score
		_LabelScore.text = "" + DataInGame.Instance._Score;
	}
	
	public void Button_Pause ()
	{
		AudioController.Instance.playSFXButtonClick();
		
		if(PlayerPrefs.GetInt("ADEnabled") == 1)
		{
			AndroidSDK.Instance.showBannerInPos(BANNER_POS.BOTTOM_RIGHT);
			// _AdShowCount steps 0, 1, 2, 0 and is shared with ShowResult. The interstitial
			// therefore appears on every third pause or result, counted across both, beginning
			// with the first.
			if(DataInGame.Instance._AdShowCount == 0)
				AndroidSDK.Instance.showInsterstitialInPos(IT_POS.PAUSE_BUTTON);
			DataInGame.Instance._AdShowCount = (DataInGame.Instance._AdShowCount + 1) % 3;
		}
		else
			AndroidSDK.Instance.closeBanner();
		
		// A time scale of 0 halts physics steps and the scaled waits in ReadyTimeCounter; the
		// pause panels have to restore it.
		Time.timeScale = 0;
		// The engine loop is stopped by hand because audio keeps playing at time scale 0;
		// ReadyDone starts it again.
		AudioController.Instance.stopSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		
		if(DataInGame.Instance._GameMode == GAMEMODE.NORMAL)
		{
			_PanelPause.gameObject.SetActive(true);
			_PanelPause.GetComponent<UI_Pause>().PlayEnterAnimation();
		}
		else
		{
			_PanelPauseEndless.gameObject.SetActive(true);
			_PanelPauseEndless.GetComponent<UI_PauseEndless>().PlayEnterAnimation();
		}
	}
	
	public void ShowLevelFinish ()
	{
		Umeng.GA.FinishLevel(PlayerPrefs.GetInt("CurLevel").ToString());
		
		_SpriteLevelFinish.gameObject.SetActive(true);
		_SpriteLevelFinish.GetComponent<TweenAlpha>().Play();
	}
	
	public void ShowResult ()
	{
		if(PlayerPrefs.GetInt("ADEnabled") == 1)
		{
			AndroidSDK.Instance.showBannerInPos(BANNER_POS.BOTTOM_RIGHT);
			if(DataInGame.Instance._AdShowCount == 0)
				AndroidSDK.Instance.showInsterstitialInPos(IT_POS.COMPLETE_LEVEL);
			DataInGame.Instance._AdShowCount = (DataInGame.Instance._AdShowCount + 1) % 3;
		}
		else
			AndroidSDK.Instance.closeBanner();
		
		if(DataInGame.Instance._GameMode == GAMEMODE.NORMAL)
		{
			_PanelResult.gameObject.SetActive(true);
			_PanelResult.GetComponent<UI_Result>().PlayEnterAnimation();
		}
		else
		{
			_PanelResultEndless.gameObject.SetActive(true);
			_PanelResultEndless.GetComponent<UI_ResultEndless>().PlayEnterAnimation();
		}
		
		// Clears any held accelerate or brake so the car gets no more throttle input once the
		// result panel opens.
		DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
	}
	
	public void Button_Camera ()
	{
		AudioController.Instance.playSFXButtonClick();
		int cameraMode = PlayerPrefs.GetInt("CameraMode");
		// Cycles through modes 0, 1 and 2: a saved 2 becomes 0.
		cameraMode = (cameraMode + 1) % 3;
		PlayerPrefs.SetInt("CameraMode", cameraMode);
		
		GameScene._Instance.ChangeCameraMode(cameraMode);
	}
	
	/// <summary>
	/// Registered as an onPress handler: isPressed is true on touch down and false on release, and
	/// releasing either side clears steering.
	/// </summary>
	public void Button_Left (GameObject button, bool isPressed)
	{
		if(isPressed)
			DataInGame.Instance._LeftOrRight = (int)LEFT_OR_RIGHT.LEFT;
		else
			DataInGame.Instance._LeftOrRight = (int)LEFT_OR_RIGHT.DONE;
	}
	
	public void Button_Right (GameObject button, bool isPressed)
	{
		if(isPressed)
			DataInGame.Instance._LeftOrRight = (int)LEFT_OR_RIGHT.RIGHT;
		else
			DataInGame.Instance._LeftOrRight = (int)LEFT_OR_RIGHT.DONE;
	}
	public void Button_Acc (GameObject button, bool isPressed)
	{
		if(isPressed)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.ACC;
		else
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
	}
	
	public void Button_Brake (GameObject button, bool isPressed)
	{
		if(isPressed)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.BRAKE;
		else if(PlayerPrefs.GetInt("AccMode") == 1)
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.ACC;
		else
			DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.DONE;
	}
	
	public void Button_Gyro ()
	{
		AudioController.Instance.playSFXButtonClick();
		// Mode numbers 0, 1 and 2 match the cases BindUI reads back on the next load; only one
		// control sprite stays active.
		PlayerPrefs.SetInt("ControlMode", 0);
		_SpriteGyro.gameObject.SetActive(true);
		_SpriteButton.gameObject.SetActive(false);
		_SpriteSteer.gameObject.SetActive(false);
	}
	
	public void Button_Button ()
	{
		AudioController.Instance.playSFXButtonClick();
		PlayerPrefs.SetInt("ControlMode", 1);
		_SpriteGyro.gameObject.SetActive(false);
		_SpriteButton.gameObject.SetActive(true);
		_SpriteSteer.gameObject.SetActive(false);
	}
	
	public void Button_Steer ()
	{
		AudioController.Instance.playSFXButtonClick();
		PlayerPrefs.SetInt("ControlMode", 2);
		_SpriteGyro.gameObject.SetActive(false);
		_SpriteButton.gameObject.SetActive(false);
		_SpriteSteer.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Calls StartCoroutine with the method's name as a string, so the countdown can be stopped by
	/// name as well.
	/// </summary>
	public void ReadyReset ()
	{
		_TimeCounter = 3;
		_LabelTimeCounter.text = "" + _TimeCounter;
		_SpriteReady.GetComponent<TweenPosition>().PlayForward();
		_SpriteControl.GetComponent<TweenPosition>().PlayReverse();
		_LabelTimeCounter.GetComponent<TweenPosition>().PlayForward();
		StartCoroutine("ReadyTimeCounter");
	}
	
	private IEnumerator ReadyTimeCounter ()
	{
		// Example run: 3 becomes 2, then 1, then 0, one second apart. The first two steps play
		// tick sound 0 and the last plays sound 1, and then the loop exits.
		while(_TimeCounter != 0)
		{
			// Uses scaled time, so a pause during the countdown also holds the count.
			yield return new WaitForSeconds(1f);
			_TimeCounter--;
			_LabelTimeCounter.text = "" + _TimeCounter;
			if(_TimeCounter == 0)
				AudioController.Instance.playTimeCount(1);
			else
				AudioController.Instance.playTimeCount(0);
		}
		ReadyDone();
	}
	
	public void ReadyDone ()
	{
		// Runs after the count reaches 0: the engine sound starts, the ready panel and count label
		// tween out, and the controls tween in.
		AudioController.Instance.playSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		_SpriteReady.GetComponent<TweenPosition>().PlayReverse();
		_SpriteControl.GetComponent<TweenPosition>().PlayForward();
		_LabelTimeCounter.GetComponent<TweenPosition>().PlayReverse();
	}
	
	private void BindUI ()
	{
		#region Find Object
		// GameObject.Find only returns active objects, so "UI Root" must be active when Awake
		// runs; the later lookups use Transform.Find on its children.
		Transform panelUIRoot = GameObject.Find("UI Root").transform;
		
		_SpriteReady = panelUIRoot.Find("PanelHUD/SpriteReady");
		_SpriteControl = panelUIRoot.Find("PanelHUD/SpriteControl");
		_LabelTimeCounter = panelUIRoot.Find("PanelHUD/LabelTimeCounter").GetComponent<UILabel>();
		
		GameObject buttonLeft = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteButton/ButtonLeft").gameObject;
		GameObject buttonRight = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteButton/ButtonRight").gameObject;
		GameObject buttonAcc = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteButton/ButtonAcc").gameObject;
		// Each of the three control layouts has its own accelerate and brake buttons, and all of
		// them share one handler.
		GameObject buttonAccS = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteSteer/ButtonAcc").gameObject;
		GameObject buttonAccG = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteGyro/ButtonAcc").gameObject;
		GameObject buttonBrake = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteButton/ButtonBrake").gameObject;
		GameObject buttonBrakeS = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteSteer/ButtonBrake").gameObject;
		GameObject buttonBrakeG = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteGyro/ButtonBrake").gameObject;
		
		UIEventListener.Get(buttonLeft).onPress = Button_Left;
		UIEventListener.Get(buttonRight).onPress = Button_Right;
		UIEventListener.Get(buttonAcc).onPress = Button_Acc;
		UIEventListener.Get(buttonAccS).onPress = Button_Acc;
		UIEventListener.Get(buttonAccG).onPress = Button_Acc;
		UIEventListener.Get(buttonBrake).onPress = Button_Brake;
		UIEventListener.Get(buttonBrakeS).onPress = Button_Brake;
		UIEventListener.Get(buttonBrakeG).onPress = Button_Brake;
		
		// When AccMode is 1, acceleration comes from Button_Brake's release path instead, so all
		// three accelerate buttons are hidden.
		if(PlayerPrefs.GetInt("AccMode") == 1)
		{
			buttonAcc.gameObject.SetActive(false);
			buttonAccS.gameObject.SetActive(false);
			buttonAccG.gameObject.SetActive(false);
		}
		
		_SpriteButton = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteButton");
		_SpriteSteer = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteSteer");
		_SpriteGyro = panelUIRoot.Find("PanelHUD/SpriteControl/SpriteGyro");
		// All three layouts are hidden first, and then the switch turns on only the saved one; an
		// unknown mode value leaves all three hidden.
		_SpriteButton.gameObject.SetActive(false);
		_SpriteSteer.gameObject.SetActive(false);
		_SpriteGyro.gameObject.SetActive(false);
		
		_ButtonGyro = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonGyro").GetComponent<UIToggle>();
		_ButtonButton = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonButton").GetComponent<UIToggle>();
		_ButtonSteer = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonSteer").GetComponent<UIToggle>();
		_ButtonGyro.value = false;
		_ButtonButton.value = false;
		_ButtonSteer.value = false;
		switch(PlayerPrefs.GetInt("ControlMode"))
		{
		case 0:
			_SpriteGyro.gameObject.SetActive(true);
			_ButtonGyro.value = true;
			break;
		case 1:
			_SpriteButton.gameObject.SetActive(true);
			_ButtonButton.value = true;
			break;
		case 2:
			_SpriteSteer.gameObject.SetActive(true);
			_ButtonSteer.value = true;
			break;
		}

		UILabel labelIntro = panelUIRoot.Find("PanelHUD/SpriteReady/LabelIntro").GetComponent<UILabel>();
		labelIntro.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CHOOSECONTROLTYPE);
		UILabel labelGyro = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonGyro/Label").GetComponent<UILabel>();
		labelGyro.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GYRO);
		UILabel labelButton = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonButton/Label").GetComponent<UILabel>();
		labelButton.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BUTTON);
		UILabel labelSteer = panelUIRoot.Find("PanelHUD/SpriteReady/ButtonSteer/Label").GetComponent<UILabel>();
		labelSteer.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.STEERINGWHEEL);
		
		_PanelPause = panelUIRoot.Find("Panel_Pause");
		_PanelResult = panelUIRoot.Find("Panel_Result");
		_PanelPauseEndless = panelUIRoot.Find("Panel_PauseEndless");
		_PanelResultEndless = panelUIRoot.Find("Panel_ResultEndless");

		_SpriteLevelFinish = panelUIRoot.Find("PanelHUD/SpriteLevelFinish");
		
		// Outside normal mode the medal list is hidden, but the loop below still resolves its
		// sliders, since Transform.Find also reaches inactive children.
		if(DataInGame.Instance._GameMode != GAMEMODE.NORMAL)
			panelUIRoot.Find("PanelHUD/SpriteMedelList").gameObject.SetActive(false);
		
		for(int i = 0; i < 3; i++)
		{
			// The slider names count from 1, so slot i = 0 reads SpriteMedal1Back.
			_SliderMedal[i] = panelUIRoot.Find("PanelHUD/SpriteMedelList/SpriteMedal" + (i + 1) + "Back").GetComponent<UISlider>();
			_SpriteMedal[i * 7 + 0] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteNearPass");
			_SpriteMedal[i * 7 + 1] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteSpeed");
			_SpriteMedal[i * 7 + 2] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteReverse");
			_SpriteMedal[i * 7 + 3] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteNearPassCombo");
			_SpriteMedal[i * 7 + 4] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteSpeedCombo");
			_SpriteMedal[i * 7 + 5] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteSpeedNp");
			_SpriteMedal[i * 7 + 6] = _SliderMedal[i].transform.Find("SpriteMedal/SpriteReverseCombo");
		}
		
		// The index order (0 speed, 1 reverse, 2 near) is the one the Show and Hide methods above
		// rely on.
		_SpriteAch[0] = panelUIRoot.Find("PanelHUD/SpriteAchHighSpeed");
		_SpriteAch[1] = panelUIRoot.Find("PanelHUD/SpriteAchReverse");
		_SpriteAch[2] = panelUIRoot.Find("PanelHUD/SpriteAchNear");
		
		_LabelScore = panelUIRoot.Find("PanelHUD/SpriteScore/LabelScore").GetComponent<UILabel>();
		_LabelAchSpeed = panelUIRoot.Find("PanelHUD/SpriteAchHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse = panelUIRoot.Find("PanelHUD/SpriteAchReverse/Label").GetComponent<UILabel>();
		_LabelNearPass = panelUIRoot.Find("PanelHUD/SpriteAchNear/Label").GetComponent<UILabel>();
		_LabelSpeed = panelUIRoot.Find("PanelHUD/SpriteSpeed/Label").GetComponent<UILabel>();
		_LabelDistance = panelUIRoot.Find("PanelHUD/SpriteDistance/Label").GetComponent<UILabel>();
		#endregion
	}
}
