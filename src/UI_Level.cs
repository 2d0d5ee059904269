/*
 * Builds the level-select screen. It counts how many of the 60 levels the player's achievement
 * total unlocks and shows those buttons with their map icon and medal state. It marks the next
 * locked level with its unlock cost and hides the rest. Six background layers drift sideways at
 * random speeds on every physics step. Button handlers open and close the level info and endless
 * panels, store the chosen mode and map in DataInGame, and switch scenes. Start must run before
 * RefreshLocalization or FixedUpdate, because it fills every cached field they read.
 */
using UnityEngine;
using System.Collections;

public class UI_Level : MonoBehaviour
{
		private Transform _SpirteBgList;
		/// <summary>
		/// Parallel to _SpriteBgSpeed: index i pairs layer dipingxian_(i+1)Sprite with its current
		/// speed in world units per fixed step.
		/// </summary>
		private Transform[] _SpriteBg = new Transform[6];
		private float[] _SpriteBgSpeed = new float[6];

		private Transform _PanelEndless;
		private Transform _GridMapList;
		private Transform _ButtonOneWay;
		private Transform _ButtonTwoWay;
		private Transform _ButtonCloseEndless;
		private Transform _SpriteEndlessBg;

		private UILabel _LabelAchNum;
		private UILabel _LabelEndless;
		private UILabel _LabelOneWay;
		private UILabel _LabelTwoWay;

		/// <summary>
		/// Index i holds level i+1; these arrays must stay sized to the 60 levels that every loop
		/// below assumes.
		/// </summary>
		private Transform[] _ButtonLevel = new Transform[60];
		private Transform[] _SpriteScrollBg = new Transform[9];
		private UILabel[] _LabelUnlock = new UILabel[60];

		void Start ()
		{
				_SpirteBgList = GameObject.Find ("SpriteBgList").transform;
				for (int i = 0; i < 6; ++i) {
						_SpriteBg [i] = _SpirteBgList.Find ("dipingxian_" + (i + 1) + "Sprite");
						// Each layer starts with its own random speed between 0.02 and 0.1, so the
						// layers drift apart.
						_SpriteBgSpeed [i] = Random.Range (0.02f, 0.1f);
				}

				Transform uiRootTransform = GameObject.Find ("UI Root").transform;
		
				_PanelEndless = uiRootTransform.Find ("PanelEndless");
				_GridMapList = uiRootTransform.Find ("PanelEndless/GridMapList");
				_ButtonOneWay = uiRootTransform.Find ("PanelEndless/ButtonOneWay");
				_ButtonTwoWay = uiRootTransform.Find ("PanelEndless/ButtonTwoWay");
				_ButtonCloseEndless = uiRootTransform.Find ("PanelEndless/ButtonCloseEndless");
				_SpriteEndlessBg = uiRootTransform.Find ("PanelEndless/SpriteEndlessBg");

				_LabelAchNum = uiRootTransform.Find ("Sprite/Label").GetComponent<UILabel> ();
				_LabelAchNum.text = string.Empty + DataGame.Instance.getAchNum ();
				_LabelEndless = uiRootTransform.Find ("ButtonEndless/LabelLevel").GetComponent<UILabel> ();
				_LabelOneWay = uiRootTransform.Find ("PanelEndless/ButtonOneWay/Label").GetComponent<UILabel> ();
				_LabelTwoWay = uiRootTransform.Find ("PanelEndless/ButtonTwoWay/Label").GetComponent<UILabel> ();

				//从0开始算，那么最大值是第N个才行，没问题！
				PlayerPrefs.SetInt ("MaxLevel", 60);
				// MaxLevel ends as the number of open levels: the index of the first level whose
				// unlock cost exceeds the achievement count, or 60 if no level does. For example,
				// with 10 achievements and costs 0, 0, 5, 12, … the loop stops at i = 3, so levels
				// 1–3 are open.
				for (int i = 0; i < 60; ++i) {
						if (DataGame.Instance.getAchNum () < DataInGame.Instance._LevelUnlock [i]) { 
								PlayerPrefs.SetInt ("MaxLevel", i);
								break;
						}
				}
				for (int i = 0; i < 9; ++i) {
						_SpriteScrollBg [i] = uiRootTransform.Find ("Scroll View/Sprite/Sprite" + i);
		
						// Section i shows only when more than (i+1)*6 levels are open. With
						// MaxLevel 13, sections 0 and 1 show (13 > 6, 13 > 12) and section 2 does
						// not (13 > 18 fails).
						if (PlayerPrefs.GetInt ("MaxLevel") > (i + 1) * 6) {
								_SpriteScrollBg [i].gameObject.SetActive (true);
						} else {
								_SpriteScrollBg [i].gameObject.SetActive (false);											
						}
				}
				for (int i = 0; i < 60; ++i) {
						_ButtonLevel [i] = uiRootTransform.Find ("Scroll View/Sprite/ButtonLevel" + (i + 1));
						_LabelUnlock [i] = _ButtonLevel [i].Find ("SpriteLevelList/SpriteSpecial/LabelUnlock").GetComponent<UILabel> ();
		
						// Every button first drops to just its unlock badge; map icons, level
						// number and medals are re-enabled below only for open levels.
						for (int j = 0; j < 6; ++j) {
								_ButtonLevel [i].Find ("SpriteLevelList/Sprite" + (j + 1)).gameObject.SetActive (false);
						}
						_ButtonLevel [i].Find ("LabelLevel").gameObject.SetActive (false);
						_ButtonLevel [i].Find ("SpriteMedalList").gameObject.SetActive (false);

						// Writes each level's unlock cost into its badge, even for levels that end
						// up open or hidden.
						_ButtonLevel [i].Find ("SpriteLevelList/SpriteSpecial/LabelUnlock/Label").GetComponent<UILabel> ().text = string.Empty + DataInGame.Instance._LevelUnlock [i];
						for (int j = 0; j < 3; ++j) {
								// Medal j of level n is lit when the key Level{n}Target{j} is
								// non-zero. A missing key reads as 0, so an unearned medal is
								// painted black and an earned one gets the fixed tint of its slot.
								if (PlayerPrefs.GetInt ("Level" + (i + 1) + "Target" + j) == 0) {
										_ButtonLevel [i].Find ("SpriteMedalList/SpriteMedal" + (j + 1) + "Back/SpriteMedal").GetComponent<UISprite> ().color = new Color (0, 0, 0);
								} else {
										switch (j) {
										case 0:
												_ButtonLevel [i].Find ("SpriteMedalList/SpriteMedal" + (j + 1) + "Back/SpriteMedal").GetComponent<UISprite> ().color = new Color (1f, 56f / 255, 56f / 255);
												break;
										case 1:
												_ButtonLevel [i].Find ("SpriteMedalList/SpriteMedal" + (j + 1) + "Back/SpriteMedal").GetComponent<UISprite> ().color = new Color (162f / 255, 56f / 255, 1);
												break;
										case 2:
												_ButtonLevel [i].Find ("SpriteMedalList/SpriteMedal" + (j + 1) + "Back/SpriteMedal").GetComponent<UISprite> ().color = new Color (49f / 255, 127f / 255, 1);
												break;
										}
								}
						}
				}

				// For each open level, the prefab named with its 1-based number is loaded only to
				// read _MapID. That value, plus one, picks among the Sprite1–Sprite6 icons hidden
				// above, and the unlock badge is then turned off.
				for (int i = 0; i < PlayerPrefs.GetInt("MaxLevel"); ++i) {
						GameObject _LevelController = (GameObject)Resources.Load ("Levels/LevelController" + (i + 1));
						int tmpMapID = _LevelController.GetComponent<LevelController> ()._MapID;
						_ButtonLevel [i].Find ("SpriteLevelList/Sprite" + (tmpMapID + 1)).gameObject.SetActive (true);
						_ButtonLevel [i].Find ("LabelLevel").gameObject.SetActive (true);
						_ButtonLevel [i].Find ("SpriteMedalList").gameObject.SetActive (true);
						_ButtonLevel [i].Find ("SpriteLevelList/SpriteSpecial").gameObject.SetActive (false);
				}
				// The first locked level keeps its "to unlock" badge and everything after it is
				// hidden; with all 60 open there is none.
				if (PlayerPrefs.GetInt ("MaxLevel") < 60) {
						_ButtonLevel [PlayerPrefs.GetInt ("MaxLevel")].Find ("SpriteLevelList/SpriteSpecial").gameObject.SetActive (true);
				}
				// Starts one past MaxLevel so the badge button kept above stays visible; with
				// MaxLevel 3, buttons at indices 4–59 are hidden.
				for (int i = PlayerPrefs.GetInt ("MaxLevel") + 1; i < 60; ++i) {
						_ButtonLevel [i].gameObject.SetActive (false);
				}

				// Runs last, once every label it writes has been found.
				RefreshLocalization ();
		}
	
		void Update ()
		{
		}

		void FixedUpdate ()
		{
				for (int i = 0; i < 6; ++i) {
						// Layers move in world space but wrap on local x: past 18 a layer jumps
						// back to −18 with a fresh random speed.
						_SpriteBg [i].Translate (new Vector3 (_SpriteBgSpeed [i], 0, 0), Space.World);
						if (_SpriteBg [i].localPosition.x > 18) {
								_SpriteBg [i].localPosition = new Vector3 (-18, _SpriteBg [i].localPosition.y, 0);
								_SpriteBgSpeed [i] = Random.Range (0.02f, 0.1f);
						}
				}
		}

		/// <summary>
		/// Reads the labels cached in Start, so it can only run after Start; calling it again
		/// rewrites all of them.
		/// </summary>
		public void RefreshLocalization ()
		{
				_LabelEndless.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.ENDLESSMODE);
				_LabelOneWay.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.ONEWAY);
				_LabelTwoWay.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.TWOWAY);
		
				for (int i = 0; i < 60; i++) {
						_LabelUnlock [i].text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.TOUNLOCK);
				}
		}

		public void ButtonBackToSelect ()
		{
				AudioController.Instance.playSFXButtonClick ();
				Application.LoadLevel ("UISelect");
		}

		public void ButtonCloseLevelInfo ()
		{
				AudioController.Instance.playSFXButtonClick ();
				// Reverses the panel's opening tweens; the panel itself is disabled only after
				// closeLevelInfo's delay, so the tweens can play out.
				Transform _PanelLevelInfo = GameObject.Find ("UI Root").transform.Find ("PanelLevelInfo");
				_PanelLevelInfo.Find ("SpriteBottom").GetComponent<TweenPosition> ().PlayReverse ();
				_PanelLevelInfo.Find ("SpriteMiddle").GetComponent<TweenPosition> ().PlayReverse ();
				_PanelLevelInfo.Find ("SpriteEndlessBg").GetComponent<TweenAlpha> ().PlayReverse ();
		
				Transform _LevelInfo = GameObject.Find ("LevelInfo").transform.Find ("SpriteLevelInfoList");
				_LevelInfo.gameObject.SetActive (false);
		
				// CurLevel serves as the 1-based number in the prefab name, matching i + 1 in
				// Start, to find which map sprite to hide again.
				GameObject _LevelController = (GameObject)Resources.Load ("Levels/LevelController" + PlayerPrefs.GetInt ("CurLevel"));
				int tmpMapID = _LevelController.GetComponent<LevelController> ()._MapID;
				_LevelInfo.Find ("Sprite" + (tmpMapID + 1)).gameObject.SetActive (false);
		
				// Started by name, so this string must match the coroutine method's name.
				StartCoroutine ("closeLevelInfo");
		}

		IEnumerator closeLevelInfo ()
		{
				// 0.4 s gives the reversed tweens time to finish before the panel disappears.
				yield return new WaitForSeconds (0.4f);
				GameObject.Find ("UI Root").transform.Find ("PanelLevelInfo").gameObject.SetActive (false);
		}

		public void ButtonStartLevel ()
		{
				AudioController.Instance.playSFXButtonClick ();
				// The target scene is set before the switch, so it is already in the shared
				// DataInGame instance when UILoadingSwitchScene starts.
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonShowEndless ()
		{
				AudioController.Instance.playSFXButtonClick ();
				// The panel is activated first, since tweens on an inactive object would not
				// advance.
				_PanelEndless.gameObject.SetActive (true);
				_ButtonOneWay.GetComponent<TweenPosition> ().Play ();
				_ButtonTwoWay.GetComponent<TweenPosition> ().Play ();
				_SpriteEndlessBg.GetComponent<TweenAlpha> ().Play ();
				_ButtonCloseEndless.GetComponent<TweenPosition> ().Play ();
		}

		public void ButtonCloseEndless ()
		{
				AudioController.Instance.playSFXButtonClick ();
				StartCoroutine ("closeEndless");
		}

		public void ButtonOneWay ()
		{
				AudioController.Instance.playSFXButtonClick ();
				// Mode 1 and mode 2 share one map grid, which appears only after a mode is picked.
				DataInGame.Instance._GameMode = 1;
				showMaps ();
		}

		public void ButtonTwoWay ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._GameMode = 2;
				showMaps ();
		}

		void showMaps ()
		{
				_GridMapList.gameObject.SetActive (true);
				_GridMapList.GetComponent<TweenPosition> ().Play ();

		}

		public void ButtonMap0 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				// ButtonMap0 to ButtonMap5 differ only in the _EndlessMapID they store (0 to 5)
				// before the same scene switch as ButtonStartLevel.
				DataInGame.Instance._EndlessMapID = 0;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonMap1 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._EndlessMapID = 1;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonMap2 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._EndlessMapID = 2;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonMap3 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._EndlessMapID = 3;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonMap4 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._EndlessMapID = 4;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		public void ButtonMap5 ()
		{
				AudioController.Instance.playSFXButtonClick ();
				DataInGame.Instance._EndlessMapID = 5;
				DataInGame.Instance._LoadSceneName = "GameScene";
				Application.LoadLevel ("UILoadingSwitchScene");
		}

		IEnumerator closeEndless ()
		{
				// Closing is staged: buttons and grid slide back first, the backdrop fades 0.15 s
				// later, and 0.5 s after the start both grid and panel are disabled. The grid
				// therefore stays hidden on the next opening until a mode is chosen again.
				_ButtonOneWay.GetComponent<TweenPosition> ().PlayReverse ();
				_ButtonTwoWay.GetComponent<TweenPosition> ().PlayReverse ();
				_ButtonCloseEndless.GetComponent<TweenPosition> ().PlayReverse ();
				_GridMapList.GetComponent<TweenPosition> ().PlayReverse ();

				yield return new WaitForSeconds (0.15f);
				_SpriteEndlessBg.GetComponent<TweenAlpha> ().PlayReverse ();

				yield return new WaitForSeconds (0.35f);
				_GridMapList.gameObject.SetActive (false);
				_PanelEndless.gameObject.SetActive (false);
		}
}
