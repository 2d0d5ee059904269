/*
 * Handles a click on a level-select button. It reads the level number from the button's child
 * label, stores it as the current level, sets normal game mode, and fills the level-info panel.
 * The panel shows a localized title and button labels, the picture for the level's map, and three
 * medal targets read from that level's LevelController prefab in Resources. For each target, the
 * target type picks the icon, name and goal text, and a done mark appears when the saved progress
 * flag is non-zero. Every scene object is found by name or path, so renaming one in the scene
 * breaks the lookup.
 */
using UnityEngine;
using System.Collections.Generic;

public class ButtonSelectLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick () {
		// The label text must be a bare integer, because int.Parse throws on anything else.
		string curLevel = transform.Find("LabelLevel").GetComponent<UILabel>().text;
		int curLevelID = int.Parse(curLevel);
		// The analytics start event uses the label text exactly as shown, not the parsed number.
		Umeng.GA.StartLevel (""+curLevel);
		// This is saved before the prefab load below, which reads the level back from PlayerPrefs.
		PlayerPrefs.SetInt("CurLevel",curLevelID);
		DataInGame.Instance._GameMode = GAMEMODE.NORMAL;
		
		Transform panelLevelInfo = GameObject.Find ("UI Root").transform.Find("PanelLevelInfo");
		panelLevelInfo.gameObject.SetActive (true);
		//LevelInfo
		Transform spriteLevelInfoList = GameObject.Find ("LevelInfo").transform.Find("SpriteLevelInfoList");
		// Only the picture for this level's map is switched on below.
		spriteLevelInfoList.gameObject.SetActive (true);
		
		panelLevelInfo.Find ("SpriteBottom").GetComponent<TweenPosition>().Play ();
		
		panelLevelInfo.Find ("SpriteMiddle").GetComponent<TweenPosition>().Play ();
		panelLevelInfo.Find ("SpriteEndlessBg").GetComponent<TweenAlpha>().Play ();
		
		panelLevelInfo.Find ("SpriteBottom/LabelLevel").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL)+"   "+curLevelID;
		panelLevelInfo.Find ("SpriteBottom/ButtonStartLevel/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GO);
		panelLevelInfo.Find ("SpriteBottom/ButtonCloseLevelInfo/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BACK);
		
		// Slot i holds SpriteMedal(i+1), so slot indexes line up with the zero-based target list.
		Transform[] spriteMedalArray = new Transform[3];
		for (int i0=0; i0<3; i0++) {
			spriteMedalArray[i0] = panelLevelInfo.Find("SpriteMiddle/SpriteMedal"+(i0+1));
			// Every slot gets the same localized heading, for example "Target:" if that is the
			// localized text.
			spriteMedalArray[i0].Find ("Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TARGET)+":";
		}
		// Level 7 loads Levels/LevelController7; if no prefab exists, Load gives null and the next
		// line throws.
		GameObject levelController = Resources.Load("Levels/LevelController"+PlayerPrefs.GetInt("CurLevel")) as GameObject;
		int mapID = levelController.GetComponent<LevelController>()._MapID;
		// Map IDs count from zero and sprite names from one, so map 0 shows Sprite1.
		spriteLevelInfoList.Find("Sprite"+(mapID+1)).gameObject.SetActive (true);
		List<TargetData> targetData = new List<TargetData>();
		// The level must define at least three targets, one for each medal slot.
		targetData = levelController.GetComponent<LevelController>()._LevelData._TargetData;
		
		for (int i1=0; i1<3; i1++) {
			// All seven icons are hidden first so that the switch below turns on exactly one per
			// slot; a target type it does not list leaves no icon and the labels unchanged.
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeed").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeedCombo").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeedNp").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteNearPass").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteNearPassCombo").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteReverse").gameObject.SetActive (false);
			spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteReverseCombo").gameObject.SetActive (false);
			switch (targetData[i1]._Target) {
			case TargetData.Target.HighSpeed100:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeed").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
				// Time targets are labelled in seconds, so a value of 30 shows "30 SEC"; near-pass
				// targets count times instead.
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" SEC";
				break;
			case TargetData.Target.HSContinuous100:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeedCombo").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" SEC";
				break;
			case TargetData.Target.HSNoNP100:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteSpeedNp").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" SEC";
				break;	
			case TargetData.Target.NearPass:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteNearPass").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" TIMES";
				break;
			case TargetData.Target.NPCombo:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteNearPassCombo").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" TIMES";
				break;
			case TargetData.Target.ReverseDrive:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteReverse").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" SEC";
				break;
			case TargetData.Target.RDContinuous:
				spriteMedalArray[i1].Find ("SpriteMedalBack/SpriteMedal/SpriteReverseCombo").gameObject.SetActive (true);
				spriteMedalArray[i1].Find ("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);
				spriteMedalArray[i1].Find ("LabelTargetNum").GetComponent<UILabel>().text = ""+targetData[i1]._TargetValue+" SEC";
				break;
			}
			// The progress key takes the form Level7Target0 for level 7's first target; a missing
			// key reads as 0, which means not done, and any other value shows the done mark.
			int curLevelIDL = PlayerPrefs.GetInt("CurLevel");
			if(PlayerPrefs.GetInt ("Level"+curLevelIDL+"Target"+i1)==0) {
				spriteMedalArray[i1].Find ("SpriteDone").gameObject.SetActive (false);
			}else{
				spriteMedalArray[i1].Find ("SpriteDone").gameObject.SetActive (true);
			}
		}
		//play sfx
		AudioController.Instance.playSFXButtonClick ();
	}
	
	private void showAch (List<TargetData> targetData) {
	}
}
