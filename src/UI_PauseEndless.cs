/*
 * Runs the endless-mode pause panel under "UI Root/Panel_PauseEndless". It works like the level
 * pause screen but has no target medals: Awake binds the status labels by path, PlayEnterAnimation
 * fills them and tweens the panel in, and Resume tweens the panel out. ResumeGame unpauses only
 * after _IsPause has been cleared, and the other buttons reset the score and time scale before
 * loading a new scene.
 */
using UnityEngine;

/// <summary>
/// Game Screen 暫停畫面
/// </summary>
public class UI_PauseEndless : MonoBehaviour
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
	/// True between PlayEnterAnimation and PlayExitAnimtion; ResumeGame has no effect while it is
	/// set.
	/// </summary>
	private bool _IsPause = false;
	
	private UISlider[] _SliderMedal 		= new UISlider[3];
	private Transform[] _SpriteMedal = new Transform[21];
	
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
	/// Filled only when the panel opens. Distance is z / 3000, so z = 6000 shows "2.00 KM"; only
	/// the first high-speed entry is shown.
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
	/// Only the title, background, status block and button list are tweened here, since this panel
	/// has no medal list.
	/// </summary>
	public void PlayEnterAnimation()
	{
		RefreshLabel();
		_IsPause = true;
		_LabelTitle.GetComponent<TweenPosition>().Play();
		_SpriteBg.GetComponent<TweenAlpha>().Play();
		_SpriteStatus.GetComponent<TweenPosition>().Play();
		_ButtonList.GetComponent<TweenPosition>().Play();
	}
	
	/// <summary>
	/// Reverses the same four tweens started on entry and clears _IsPause so ResumeGame can act.
	/// </summary>
	public void PlayExitAnimtion()
	{
		_IsPause = false;
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}
	
	/// <summary>
	/// Each leaving button sets the time scale back to 1 because it carries into the next scene,
	/// zeroes the score, and sets the accelerate/brake state to DONE when AccMode is 1.
	/// </summary>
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
		
		// Restart passes through UILoadingSwitchScene with GameScene recorded as the scene to load
		// next.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}
	
	/// <summary>
	/// Only starts the exit tween and restarts the engine sound; the time scale stays as it is
	/// until ResumeGame runs.
	/// </summary>
	public void Button_Resume()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		AudioController.Instance.playSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		PlayExitAnimtion();
	}
	
	/// <summary>
	/// Restores normal time, hides the panel and resets the HUD, but only when _IsPause is already
	/// false.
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
	/// Binds the same status layout as the level pause panel under Panel_PauseEndless; a missing
	/// path makes the following GetComponent call throw.
	/// </summary>
	void BindUI()
	{
		Transform uiRoot = GameObject.Find("UI Root").transform;
		_LabelTitle = uiRoot.Find("Panel_PauseEndless/Label");
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PAUSE);
	
		_SpriteBg 			= uiRoot.Find("Panel_PauseEndless/Sprite");
		_SpriteStatus 	= uiRoot.Find("Panel_PauseEndless/SpriteStatus");
		_ButtonList 		= uiRoot.Find("Panel_PauseEndless/ButtonList");
		
		uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
		
		_LabelScore 			= uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed 	= uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse= uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass 	= uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance 	= uiRoot.Find("Panel_PauseEndless/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();
	}
}
