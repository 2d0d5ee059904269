/*
 * Shows the end-of-level result panel: it fills three target progress bars and the stats labels
 * from the running game's data, works out the coin reward, adds it to the stored "Gold" preference
 * and animates the coin counters up. Awake runs BindUI, which looks up every widget by path under
 * "UI Root" and hides buttons according to saved preferences. PlayEnterAnimation is the entry
 * point: it refreshes medals and labels, then slides the panel in and blocks ExitResult until
 * PlayExitAnimtion clears that block. The button handlers reset time scale and score, then load
 * another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Result : MonoBehaviour {
	
	/// <summary>
	/// Panel parts whose tweens are played forward on enter and reversed on exit.
	/// </summary>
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
	private UILabel _LabelScoreGold;
	private UILabel _LabelAchSpeedGold;
	private UILabel _LabelAchReverseGold;
	private UILabel _LabelNearPassGold;
	private UILabel _LabelDistanceGold;
	private UILabel _LabelTotalGold;
	
	/// <summary>
	/// One slider per level target; BindUI fills all three slots, and RefreshMedal reads indexes 0
	/// to 2.
	/// </summary>
	private UISlider[] _SliderMedal = new UISlider[3];
	
	/// <summary>
	/// Replaced by the level's own list each time RefreshMedal runs.
	/// </summary>
	private List<TargetData> _TargetData = new List<TargetData>();
	
	/// <summary>
	/// True while the panel is shown; ExitResult does nothing while it is set.
	/// </summary>
	private bool _IsPause = false;
	
	/// <summary>
	/// Coin amounts computed in RefreshLabel; CountCoin counts up to them and DoubleCoinsOnce
	/// reuses the total.
	/// </summary>
	private int _ScoreGold = 0;
	private int _DistanceGold = 0;
	private int _NearPassGold = 0;
	private int _SpeedGold = 0;
	private int _ReverseGold = 0;
	private int _TotalGold = 0;

	// Use this for initialization
	void Awake () {
		// Binding here means the widgets are found before any caller can run PlayEnterAnimation.
		BindUI();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate(){
	}
	
	void RefreshMedal(){
		// The list must hold at least three entries, since the loop indexes 0 to 2 without a
		// check.
		_TargetData = GameScene._Instance._LevelController.GetComponent<LevelController>()._LevelData._TargetData;
		
		// Each case sets the slider to achieved over target, clamped to 0..1, and fills the
		// sibling name, target and achieved labels under the slider's parent. For example, 12
		// seconds against a target of 20 gives 0.6.
		for (int j=0;j<3;j++){
			switch (_TargetData[j]._Target){
			case TargetData.Target.HighSpeed100:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeed[0])/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " SEC";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", GameScene._Instance._TargetData._HighSpeed[0]);
				break;
			case TargetData.Target.HSContinuous100:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeedBestCombo[0])/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " SEC";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", GameScene._Instance._TargetData._HighSpeedBestCombo[0]);
				break;
			case TargetData.Target.HSNoNP100:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeedBestNNP[0])/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " SEC";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", GameScene._Instance._TargetData._HighSpeedBestNNP[0]);
				break;
			case TargetData.Target.NearPass:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._NearPassCount)/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " TIMES";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", GameScene._Instance._TargetData._NearPassCount);
				break;
			case TargetData.Target.NPCombo:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._NearPassBestCombo)/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " TIMES";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", GameScene._Instance._TargetData._NearPassBestCombo);
				break;
			case TargetData.Target.ReverseDrive:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._ReverseDrive)/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " SEC";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", GameScene._Instance._TargetData._ReverseDrive);
				break;
			case TargetData.Target.RDContinuous:
				_SliderMedal[j].value = Mathf.Clamp((GameScene._Instance._TargetData._ReverseDriveBestCombo)/
													(_TargetData[j]._TargetValue),0,1);
				_SliderMedal[j].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);
				_SliderMedal[j].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = "" + _TargetData[j]._TargetValue + " SEC";
				_SliderMedal[j].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", GameScene._Instance._TargetData._ReverseDriveBestCombo);
				break;
			// An unknown target type leaves the slider and labels unchanged, so the done check
			// below uses whatever value the slider already had.
			default:
				break;
			}
			
			// The done mark shows only when the bar is full, which means the target was reached or
			// exceeded.
			if (Mathf.Abs(_SliderMedal[j].value-1) < Mathf.Epsilon){
				_SliderMedal[j].transform.parent.Find("SpriteDone").gameObject.SetActive(true);
			} else {
				_SliderMedal[j].transform.parent.Find("SpriteDone").gameObject.SetActive(false);
			}
		}
	}
	
	void RefreshLabel(){
		float distanceLabel = GameScene._Instance._Player.position.z;
		// World z is divided by 3000 to give the kilometres shown; for example, z = 3690 shows
		// "1.23 KM".
		float distanceDataLabel = distanceLabel/3000f;
		_LabelDistance.text = string.Format("{0:0.00} KM",distanceDataLabel);
		
		float achSpeed = GameScene._Instance._TargetData._HighSpeed[0];
		_LabelAchSpeed.text = string.Format("{0:0.0} SEC",achSpeed);
		
		float achReverse = GameScene._Instance._TargetData._ReverseDrive;
		_LabelAchReverse.text = string.Format("{0:0.0} SEC",achReverse);
		
		int nearPass = GameScene._Instance._TargetData._NearPassCount;
		_LabelNearPass.text = string.Format("x {0:0}",nearPass);
		
		_LabelScore.text ="" + DataInGame.Instance._Score;
		
		// Each reward is its own number: score 2550 gives 25 coins, 1.23 km gives 123, 4 near
		// passes give 80, and 7.4 seconds of high speed gives 37. The total is the sum of these.
		_ScoreGold = DataInGame.Instance._Score/100; 
		_DistanceGold = Mathf.RoundToInt(distanceDataLabel*100);
		_NearPassGold = nearPass*20;
		_SpeedGold    = Mathf.RoundToInt(achSpeed*5);
		_ReverseGold  = Mathf.RoundToInt(achReverse*5);
		_TotalGold    = _ScoreGold + _DistanceGold + _NearPassGold + _SpeedGold + _ReverseGold;
		
		// With the saved double-coins flag, the credited total is twice the sum, while the
		// per-category labels still count to the undoubled amounts.
		if (PlayerPrefs.GetInt("DoubleCoins") == 1){
			_TotalGold *= 2;
		}
		
		// Coins are stored here at once, before the counting animation, so the animation only
		// changes what is displayed. Each call to this method adds the total again.
		int gold = PlayerPrefs.GetInt("Gold");
		PlayerPrefs.SetInt("Gold",gold + _TotalGold);
		
		// The coroutine is started by name, so StopCoroutine("CountCoin") can stop it.
		StartCoroutine("CountCoin");
		AudioController.Instance.playCountCoin();
	}
	
	/// <summary>
	/// Counts each label from zero toward its target, adding 2 per physics step to each category
	/// and 5 to the total, each clamped at its target. The loop ends only when every counter has
	/// reached its target, so the largest one sets the length; a total of 300 needs 60 steps. A
	/// target of zero is reached on the first step.
	/// </summary>
	IEnumerator CountCoin(){
		bool countDone = false;
		int scoreGold = 0;
		int distanceGold = 0;
		int nearPassGold = 0;
		int speedGold = 0;
		int reverseGold = 0;
		int totalGold = 0;
		while (!countDone){
			scoreGold    = Mathf.Clamp(scoreGold + 2,0,_ScoreGold);
			distanceGold = Mathf.Clamp(distanceGold + 2,0,_DistanceGold);
			nearPassGold = Mathf.Clamp(nearPassGold + 2,0,_NearPassGold);
			speedGold    = Mathf.Clamp(speedGold + 2,0,_SpeedGold);
			reverseGold  = Mathf.Clamp(reverseGold + 2,0,_ReverseGold);
			totalGold    = Mathf.Clamp(totalGold + 5,0,_TotalGold);
			
			countDone = (scoreGold >= _ScoreGold &&
						 distanceGold >= _DistanceGold &&
						 nearPassGold >= _NearPassGold &&
						 speedGold >= _SpeedGold &&
						 reverseGold >= _ReverseGold &&
						 totalGold >= _TotalGold);
						 
			_LabelScoreGold.text    = "+" + scoreGold;
			_LabelDistanceGold.text = "+" + distanceGold;
			_LabelNearPassGold.text = "+" + nearPassGold;
			_LabelAchSpeedGold.text = "+" + speedGold;
			_LabelAchReverseGold.text  = "+" + reverseGold;
			_LabelTotalGold.text    = "+" + totalGold;
			
			// The pace follows the fixed timestep and the time scale, not the frame rate.
			yield return new WaitForFixedUpdate();
		}
	}
	
	public void PlayEnterAnimation(){
		// The data is refreshed before the tweens start, so the panel slides in already filled and
		// the coin count has begun.
		RefreshMedal();
		RefreshLabel();
		// Setting this flag blocks ExitResult while the panel is up.
		_IsPause = true;
		_LabelTitle.GetComponent<TweenPosition>().PlayForward();
		_SpriteBg.GetComponent<TweenAlpha>().PlayForward();
		_SpriteStatus.GetComponent<TweenPosition>().PlayForward();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayForward();
		_ButtonList.GetComponent<TweenPosition>().PlayForward();
	}
	
	public void PlayExitAnimtion(){
		// Clearing the flag lets ExitResult proceed again.
		_IsPause = false;
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}
	
	/// <summary>
	/// Each navigation button restores normal time and resets the shared score before loading, so
	/// the next scene starts from zero.
	/// </summary>
	public void Button_Menu(){
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1f;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UIMain");
	}
	
	public void Button_Restart(){
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1f;
		DataInGame.Instance._Score = 0;
		// The loading scene reads this name to know which scene to load next.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}
	
	public void Button_Shop(){
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1f;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UISelect");
	}
	
	public void Button_Next(){
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.closeBanner();
		Time.timeScale = 1f;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UILevel");
	}
	
	public void Button_RemoveAds(){
		AudioController.Instance.playSFXButtonClick();
		// Starts a store purchase; the call gives no result here, so the matching Disable methods
		// are public for the purchase flow to call.
		AndroidSDK.Instance.purchase("com.example.furiousracer.removeads");
	}
	
	public void DisableButtonRemoveAds(){
		// The lookup goes by the full path from "UI Root" rather than cached fields, so it also
		// works when called from BindUI before those fields are set.
		Transform rootUI = GameObject.Find("UI Root").transform;
		rootUI.Find("Panel_Result/ButtonList/ButtonRemoveAds").gameObject.SetActive(false);
	}
	
	public void Button_Double(){
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase("com.example.furiousracer.doublecoins");
	}
	
	public void DisableButtonDouble(){
		Transform rootUI = GameObject.Find("UI Root").transform;
		rootUI.Find("Panel_Result/ButtonList/ButtonDouble").gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Credits the already-computed total a second time, then doubles the shown figure. The order
	/// matters: adding before doubling stores exactly the original amount once more, so 150 becomes
	/// 300 stored in total and the label shows "+300".
	/// </summary>
	public void DoubleCoinsOnce(){
		int gold = PlayerPrefs.GetInt("Gold");
		PlayerPrefs.SetInt("Gold",gold + _TotalGold);
		_TotalGold *= 2;
		_LabelTotalGold.text = "+" + _TotalGold;
			
		// Shows the double marker that BindUI hid when the double-coins preference was off.
		Transform rootUI = GameObject.Find("UI Root").transform;
		rootUI.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(true);
	}
	
	public void ExitResult(){
		// While the panel is showing, the flag is set and this call is ignored; it runs only after
		// PlayExitAnimtion or before the panel is entered.
		if (!_IsPause){
			Time.timeScale = 1f;
			this.gameObject.SetActive(false);
			DataInGame.Instance._LoadSceneName = "GameScene";
			Application.LoadLevel("UILoadingSwitchScene");
		}
	}
	
	private void BindUI(){
		
		// A saved "ADEnabled" value of 0, which is also the default when the key is unset, hides
		// the remove-ads button.
		if (PlayerPrefs.GetInt("ADEnabled") == 0){
			DisableButtonRemoveAds();    
		}
		
		// Once double coins is owned, the purchase button is hidden.
		if (PlayerPrefs.GetInt("DoubleCoins") == 1){
			DisableButtonDouble();
		}
		
		Transform _rootUI 				= GameObject.Find("UI Root").transform;
		_LabelTitle		                = _rootUI.Find("Panel_Result/Label");
		// The title reads the localized "level" text plus the saved current level number.
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) + "  " + PlayerPrefs.GetInt("CurLevel");
		_SpriteBg                       = _rootUI.Find("Panel_Result/Sprite");
		_SpriteStatus                   = _rootUI.Find("Panel_Result/SpriteStatus");
		_SpriteMedalList                = _rootUI.Find("Panel_Result/SpriteMedalList");
		_ButtonList                     = _rootUI.Find("Panel_Result/ButtonList");
		
		
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text 				 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text 			 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text 		 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text 			 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text 			 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
		_rootUI.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelName").GetComponent<UILabel>().text 			 = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOTALCOINS);
		
		// The double marker is visible only for owners of double coins; DoubleCoinsOnce can turn
		// it on later.
		if (PlayerPrefs.GetInt("DoubleCoins") == 0){
			_rootUI.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(false);
		}
		
		for (int i=0;i<3;i++){
			// Slider i sits under SpriteTarget(i+1)/SpriteMedal(i+1)Back; for example, i = 0 gives
			// SpriteTarget1/SpriteMedal1Back. RefreshMedal reaches the name, target, num and done
			// labels through this object's parent.
			_SliderMedal[i] = _rootUI.Find("Panel_Result/SpriteMedalList/" + "SpriteTarget" + (i+1) + "/" + "SpriteMedal" + (i+1) + "Back").GetComponent<UISlider>();
		}
		
		_LabelScore 				  = _rootUI.Find("Panel_Result/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed                = _rootUI.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse              = _rootUI.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass                = _rootUI.Find("Panel_Result/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance                = _rootUI.Find("Panel_Result/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();
		_LabelScoreGold 			  = _rootUI.Find("Panel_Result/SpriteStatus/SpriteScore/LabelCoin").GetComponent<UILabel>();
		_LabelAchSpeedGold            = _rootUI.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/LabelCoin").GetComponent<UILabel>();
		_LabelAchReverseGold          = _rootUI.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/LabelCoin").GetComponent<UILabel>();
		_LabelNearPassGold            = _rootUI.Find("Panel_Result/SpriteStatus/SpriteNearPass/LabelCoin").GetComponent<UILabel>();
		_LabelDistanceGold            = _rootUI.Find("Panel_Result/SpriteStatus/SpriteDistance/LabelCoin").GetComponent<UILabel>();
		_LabelTotalGold               = _rootUI.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelCoin").GetComponent<UILabel>();
		// This label is local because it is written only once, here.
		UILabel _LabelLevel = _rootUI.Find("Panel_Result/SpriteMedalList/LabelLevel").GetComponent<UILabel>();
		_LabelLevel.text 			  = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) + " " +  PlayerPrefs.GetInt("CurLevel") + " TARGETS" ;
	}
}
