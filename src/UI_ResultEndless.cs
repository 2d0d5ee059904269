/*
 * Builds the end-of-run results panel for endless mode and turns the run's stats into gold. Awake
 * caches the panel's labels and transforms, and it also hides purchase buttons based on saved
 * flags. PlayEnterAnimation then reads distance, high-speed time, reverse time, near passes and
 * score, and works out the gold for each. It adds the total to the saved Gold balance and starts
 * CountCoin, which counts the labels up over several fixed steps. The scene-change buttons restore
 * the time scale and clear the score before loading; the ad and purchase buttons call out to the
 * SDKs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UI_ResultEndless : MonoBehaviour
{
    /// <summary>
    /// Panel parts that slide or fade when the panel opens and closes; all are found under UI Root
    /// in BindUI.
    /// </summary>
    private Transform _LabelTitle;
    private Transform _SpriteBg;
    private Transform _SpriteStatus;
    private Transform _ButtonList;

    /// <summary>
    /// Value labels for each stat row, filled once in RefreshLabel.
    /// </summary>
    private UILabel _LabelScore;
    private UILabel _LabelAchSpeed;
    private UILabel _LabelAchReverse;
    private UILabel _LabelNearPass;
    private UILabel _LabelDistance;

    /// <summary>
    /// Per-row coin labels that CountCoin updates every step as it counts toward the _…Gold
    /// targets.
    /// </summary>
    private UILabel _LabelScoreGold;
    private UILabel _LabelAchSpeedGold;
    private UILabel _LabelAchReverseGold;
    private UILabel _LabelNearPassGold;
    private UILabel _LabelDistanceGold;
    private UILabel _LabelTotalGold;

    /// <summary>
    /// True from PlayEnterAnimation until PlayExitAnimtion; while true, ExitResult does nothing.
    /// </summary>
    private bool _IsPause = false;

    /// <summary>
    /// Gold targets set by RefreshLabel; CountCoin counts toward them and DoubleCoinsOnce reads and
    /// doubles _TotalGold.
    /// </summary>
    private int _ScoreGold;
    private int _DistanceGold;
    private int _NearPassGold;
    private int _SpeedGold;
    private int _ReverseGold;
    private int _TotalGold;

    private void Awake()
    {
        BindUI();
    }

    void Start()
    {
    }

    void Update()
    {

    }

    void FixedUpdate()
    {

    }

    private void RefreshLabel()
    {
        // Distance is the player's z position divided by 3000, so z = 4500 shows "1.50 KM".
        float distance = GameScene._Instance._Player.position.z;
        float distanceInKm = distance / 3000.0f;
        _LabelDistance.text = string.Format("{0:0.00} KM", distanceInKm);

        float highSpeedTime = GameScene._Instance._TargetData._HighSpeed[0];
        _LabelAchSpeed.text = string.Format("{0:0.0} SEC", highSpeedTime);

        float reverseTime = GameScene._Instance._TargetData._ReverseDrive;
        _LabelAchReverse.text = string.Format("{0:0.0} SEC", reverseTime);

        int nearPass = GameScene._Instance._TargetData._NearPassCount;
        _LabelNearPass.text = string.Format("x {0:0}", nearPass);

        _LabelScore.text = "" + DataInGame.Instance._Score;

        // Worked example: score 12345 gives 123 by integer division, 1.5 KM gives 150, 3 near
        // passes give 60, 12.0 s high speed gives 60 and 4.2 s reverse gives 21, for a total of
        // 414.
        _ScoreGold = DataInGame.Instance._Score / 100;
        _DistanceGold = Mathf.RoundToInt(distanceInKm * 100);
        _NearPassGold = nearPass * 20;
        _SpeedGold = Mathf.RoundToInt(highSpeedTime * 5);
        _ReverseGold = Mathf.RoundToInt(reverseTime * 5);
        _TotalGold = _ScoreGold + _DistanceGold + _NearPassGold + _SpeedGold + _ReverseGold;

        // A missing key reads as 0, so doubling only applies once the flag has been set to 1; the
        // example total then becomes 828.
        if (PlayerPrefs.GetInt("DoubleCoins") == 1) // Player buy Double coins
        {
            _TotalGold *= 2;
        }

        // The whole reward is saved here, before the count-up animation starts, so the balance
        // does not depend on CountCoin finishing.
        int tempGold = PlayerPrefs.GetInt("Gold");
        PlayerPrefs.SetInt("Gold", tempGold + _TotalGold);

        // Started by name, so StopCoroutine("CountCoin") can stop it.
        StartCoroutine("CountCoin");
		AudioController.Instance.playCountCoin ();
    }

    /// <summary>
    /// Counts from zero by 2 per step for each row and by 5 for the total, clamped at each target.
    /// The loop ends only when every counter has reached its target, so the slowest counter sets
    /// the length. A target of 414 takes 83 steps for the total, and all-zero targets finish after
    /// one pass showing "+0".
    /// </summary>
    IEnumerator CountCoin()
    {
        bool countDone = false;
        int scoreGold = 0;
        int distanceGold = 0;
        int nearPassGold = 0;
        int speedGold = 0;
        int reverseGold = 0;
        int totalGold = 0;

        while (!countDone)
        {
            scoreGold = Mathf.Clamp(scoreGold + 2, 0, _ScoreGold);
            distanceGold = Mathf.Clamp(distanceGold + 2, 0, _DistanceGold);
            nearPassGold = Mathf.Clamp(nearPassGold + 2, 0, _NearPassGold);
            speedGold = Mathf.Clamp(speedGold + 2, 0, _SpeedGold);
            reverseGold = Mathf.Clamp(reverseGold + 2, 0, _ReverseGold);
            totalGold = Mathf.Clamp(totalGold + 5, 0, _TotalGold);

            // Done is checked before the labels are written, so the last pass still shows the
            // final values.
            countDone = scoreGold >= _ScoreGold && distanceGold >= _DistanceGold && nearPassGold >= _NearPassGold && speedGold >= _SpeedGold && reverseGold >= _ReverseGold && totalGold >= _TotalGold;

            _LabelScoreGold.text = "+" + scoreGold;
            _LabelDistanceGold.text = "+" + distanceGold;
            _LabelNearPassGold.text = "+" + nearPassGold;
            _LabelAchSpeedGold.text = "+" + speedGold;
            _LabelAchReverseGold.text = "+" + reverseGold;
            _LabelTotalGold.text = "+" + totalGold;

            yield return new WaitForFixedUpdate();
        }
    }

    public void PlayEnterAnimation()
    {
        // Must run after Awake has bound the labels; it fills them and credits the gold before the
        // tweens play.
        RefreshLabel();

        _IsPause = true;
        _LabelTitle.GetComponent<TweenPosition>().PlayForward();
        _SpriteBg.GetComponent<TweenAlpha>().PlayForward();
        _SpriteStatus.GetComponent<TweenPosition>().PlayForward();
        _ButtonList.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Plays the same tweens backward and clears _IsPause so ExitResult can act again.
    /// </summary>
    public void PlayExitAnimtion()
    {
        _IsPause = false;
        _LabelTitle.GetComponent<TweenPosition>().PlayReverse();
        _SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
        _SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
        _ButtonList.GetComponent<TweenPosition>().PlayReverse();
    }

    public void Button_Shop()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.closeBanner();
        // Time.timeScale carries over between scene loads, so it is reset to 1 here and the next
        // scene runs at normal speed.
        Time.timeScale = 1.0f;
        // Clearing the shared score keeps it from carrying into the next run.
        DataInGame.Instance._Score = 0;
        Application.LoadLevel("UISelect");
    }

    public void Button_Restart()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.closeBanner();
        Time.timeScale = 1.0f;
        DataInGame.Instance._Score = 0;
        // Restart goes through the loading scene, which is told which scene to load next through
        // _LoadSceneName.
        DataInGame.Instance._LoadSceneName = "GameScene";
        Application.LoadLevel("UILoadingSwitchScene");
    }

    public void Button_Menu()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.closeBanner();
        Time.timeScale = 1.0f;
        DataInGame.Instance._Score = 0;
        Application.LoadLevel("UIMain");
    }

    public void Button_RemoveAds()
    {
        AudioController.Instance.playSFXButtonClick();
        // Only starts the purchase; this method hides no button itself.
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.removeads");
    }

    public void DisableButtonRemoveAds()
    {
        Transform uiRoot = GameObject.Find("UI Root").transform;
        // The path is relative to the "UI Root" object; if any part of the path is missing, Find
        // returns null and this line throws.
        uiRoot.Find("Panel_ResultEndless/ButtonList/ButtonRemoveAds").gameObject.SetActive(false); // disable ButtonRemoveAd if user has completed transaction
    }

    public void Button_Double()
    {
        AudioController.Instance.playSFXButtonClick();
        AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.doublecoins");
    }

    public void DisableButtonDouble()
    {
        Transform uiRoot = GameObject.Find("UI Root").transform;
        uiRoot.Find("Panel_ResultEndless/ButtonList/ButtonDouble").gameObject.SetActive(false);
    }

    /// <summary>
    /// Credits the current _TotalGold to the saved balance a second time and then doubles the
    /// field, so the label shows twice the first award. It also shows the LabelDouble marker that
    /// BindUI hid.
    /// </summary>
    public void DoubleCoinsOnce()
    {
        int tempGold = PlayerPrefs.GetInt("Gold");
        PlayerPrefs.SetInt("Gold", tempGold + _TotalGold);
        _TotalGold *= 2;
        _LabelTotalGold.text = "+" + _TotalGold;
        Transform uiRoot = GameObject.Find("UI Root").transform;
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(true);
    }

    public void ExitResult()
    {
        // Only acts while the panel is not open.
        if (!_IsPause)
        {
            Time.timeScale = 1.0f;
            gameObject.SetActive(false);
            DataInGame.Instance._LoadSceneName = "GameScene";
            Application.LoadLevel("UILoadingSwitchScene");
        }
    }

    public void Button_Video()
    {
        // The callback runs when the ad closes; pause = true asks the ad system to pause the game
        // while the ad plays.
        var options = new ShowOptions { pause = true, resultCallback = result =>
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    // Only a fully watched ad adds 500 to the saved Gold; a skipped ad gives
                    // nothing and a failed one shows a message.
                    int tempGold = PlayerPrefs.GetInt("Gold");
                    tempGold += 500;
                    PlayerPrefs.SetInt("Gold", tempGold);
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    AndroidSDK.Instance.showInfo("Sorry, Video ads is not ready, please try later");
                    break;
            }
        }
    };
        // A null placement id leaves the choice of ad placement to the ad system.
        Advertisement.Show(null, options);
    }

    /// <summary>
    /// Runs from Awake, so every field is set before any public method uses it.
    /// </summary>
    private void BindUI()
    {
        // GetInt returns 0 for a missing key, so the remove-ads button stays hidden until
        // ADEnabled is saved as something other than 0.
        if (PlayerPrefs.GetInt("ADEnabled") == 0)
        {
            DisableButtonRemoveAds();
        }

        // Once double coins is owned, its purchase button is hidden.
        if (PlayerPrefs.GetInt("DoubleCoins") == 1)
        {
            DisableButtonDouble();
        }
        Transform uiRoot = GameObject.Find("UI Root").transform;
        _LabelTitle = uiRoot.Find("Panel_ResultEndless/Label");
        _SpriteBg = uiRoot.Find("Panel_ResultEndless/Sprite");
        _SpriteStatus = uiRoot.Find("Panel_ResultEndless/SpriteStatus");
        _ButtonList = uiRoot.Find("Panel_ResultEndless/ButtonList");
        // Init Localization
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
        uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOTALCOINS);
        uiRoot.Find("Panel_ResultEndless/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GAMEOVER);

        // The LabelDouble marker stays visible only while DoubleCoins is 1; DoubleCoinsOnce can
        // turn it back on.
        if (PlayerPrefs.GetInt("DoubleCoins") == 0)
        {
            uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(false);
        }

        // Each lookup throws if the path is missing, because Find returns null and GetComponent is
        // then called on it.
        _LabelScore = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
        _LabelAchSpeed = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
        _LabelAchReverse = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
        _LabelNearPass = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
        _LabelDistance = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();

        _LabelScoreGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteScore/LabelCoin").GetComponent<UILabel>();
        _LabelAchSpeedGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/LabelCoin").GetComponent<UILabel>();
        _LabelAchReverseGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/LabelCoin").GetComponent<UILabel>();
        _LabelNearPassGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteNearPass/LabelCoin").GetComponent<UILabel>();
        _LabelDistanceGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteDistance/LabelCoin").GetComponent<UILabel>();
        _LabelTotalGold = uiRoot.Find("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelCoin").GetComponent<UILabel>();
    }
}
