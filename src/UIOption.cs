/*
 * Drives the options panel. Awake finds the panel's toggles, popups and labels under "UI Root",
 * sets them from PlayerPrefs and fills in localized text. The toggle and change handlers write
 * choices back to the keys IsMusicOn, IsSoundOn, Language, CameraMode, ControlMode and AccMode.
 * RefreshLocalization repeats every 0.1 seconds and rebuilds popup items and selections from the
 * stored integers, so text follows a language change while the panel is open. Popups carry display
 * text, which the change handlers map back to integers.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOption : MonoBehaviour
{
	/// <summary>
	/// Every other reference is found from this root by a fixed child path in Awake, so renaming a
	/// child in the scene breaks the lookup.
	/// </summary>
	private Transform _UIRoot;
	
	private UIToggle _ToggleMusic;
	private UIToggle _ToggleSound;
	
	private UIPopupList _PopupLanguage;
	private UIPopupList _PopupCamera;
	/// <summary>
	/// Text label inside the camera popup. RefreshLocalization writes the selected item here, then
	/// copies it into the popup's value.
	/// </summary>
	private UILabel _LabelCameraValue;
	private UIPopupList _PopupControl;
	private UILabel _LabelControlValue;
	private UIPopupList _PopupAcc;
	private UILabel _LabelAccValue;
	
	private UILabel _LabelSettings;
	private UILabel _LabelMusic;
	private UILabel _LabelSound;
	private UILabel _LabelLanguage;
	private UILabel _LabelCamera;
	private UILabel _LabelControl;
	private UILabel _LabelAcceleration;



	private static Dictionary<string, int> cameraStringToEnum;
	private static Dictionary<string, int> controlStringToEnum;
	private static Dictionary<string, int> accStringToEnum;
	private static Dictionary<string, int> languageStringToEnum;
	void Awake ()
	{
		_UIRoot = GameObject.Find ("UI Root").transform;
		_ToggleMusic = _UIRoot.Find ("Panel_Option/SpriteBg/Toggle_Music").GetComponent<UIToggle> ();
		_ToggleSound = _UIRoot.Find ("Panel_Option/SpriteBg/Toggle_Sound").GetComponent<UIToggle> ();
		// Only a stored 1 counts as on, and a missing key reads as 0, so the toggle shows off
		// until a value is saved.
		if (PlayerPrefs.GetInt ("IsMusicOn") == 1) {
			_ToggleMusic.value = true;
		} else {
			_ToggleMusic.value=false;
		}
		if (PlayerPrefs.GetInt ("IsSoundOn") == 1) {
			_ToggleSound.value = true;
		} else {
			_ToggleSound.value=false;
		}
		_PopupLanguage = _UIRoot.Find ("Panel_Option/SpriteBg/PopupLanguage").GetComponent<UIPopupList> ();
		_PopupCamera = _UIRoot.Find ("Panel_Option/SpriteBg/PopupCamera").GetComponent<UIPopupList> ();
		_LabelCameraValue = _PopupCamera.transform.Find ("Label").GetComponent<UILabel> ();
		_PopupControl = _UIRoot.Find ("Panel_Option/SpriteBg/PopupControl").GetComponent<UIPopupList> ();
		_LabelControlValue = _PopupControl.transform.Find ("Label").GetComponent<UILabel> ();
		_PopupAcc = _UIRoot.Find ("Panel_Option/SpriteBg/PopupAcc").GetComponent<UIPopupList> ();
		_LabelAccValue = _PopupAcc.transform.Find ("Label").GetComponent<UILabel> ();


		_LabelSettings = _UIRoot.Find ("Panel_Option/Label").GetComponent<UILabel> ();
		_LabelMusic = _UIRoot.Find ("Panel_Option/SpriteBg/Toggle_Music/LabelName").GetComponent<UILabel> ();
		_LabelSound = _UIRoot.Find ("Panel_Option/SpriteBg/Toggle_Sound/LabelName").GetComponent<UILabel> ();
		_LabelLanguage = _UIRoot.Find ("Panel_Option/SpriteBg/PopupLanguage/LabelName").GetComponent<UILabel> ();
		_LabelCamera = _UIRoot.Find ("Panel_Option/SpriteBg/PopupCamera/LabelName").GetComponent<UILabel> ();
		_LabelControl = _UIRoot.Find ("Panel_Option/SpriteBg/PopupControl/LabelName").GetComponent<UILabel> ();
		_LabelAcceleration = _UIRoot.Find ("Panel_Option/SpriteBg/PopupAcc/LabelName").GetComponent<UILabel> ();
		// These labels are set here for the first frame, and RefreshLocalization sets them again
		// on every tick.
		_LabelMusic.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.MUSIC);
		_LabelSound.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SOUND);
		_LabelLanguage.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LANGUAGE);
		_LabelCamera.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CAMERA);
		_LabelControl.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CONTROL);
		_LabelAcceleration.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ACCELERATION);
		// Maps the stored index 0 to 7 to the popup's text. OnLanguageChange holds the inverse
		// table, so both must list the same strings for the same numbers. Any other stored value
		// leaves the popup as it was.
		switch (PlayerPrefs.GetInt ("Language")) {
		case 0:
			_PopupLanguage.value="English";
			break;
		case 1:
			_PopupLanguage.value="한국의";
			break;
		case 2:
			_PopupLanguage.value="Français";
			break;
		case 3:
			_PopupLanguage.value="Deutsch";
			break;
		case 4:
			_PopupLanguage.value="Español";
			break;
		case 5:
			_PopupLanguage.value="Português";
			break;
		case 6:
			_PopupLanguage.value="繁體中文";
			break;
		case 7:
			_PopupLanguage.value="日本語";
			break;
		};
		// Beyond the labels set above, this also fills the panel title and the three choice popups
		// before the first frame.
		RefreshLocalization ();
	}
	void Start ()
	{
		// Re-reads localized text and PlayerPrefs every 0.1 seconds, starting after 0.01 seconds.
		InvokeRepeating ("RefreshLocalization", 0.01f, 0.1f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Flips based on the stored value, not the toggle's own state, then sets the toggle to match.
	/// The saved key and the visible toggle therefore agree after each click.
	/// </summary>
	public void ToggleMusic ()
	{
		AudioController.Instance.playSFXButtonClick ();
		if (PlayerPrefs.GetInt ("IsMusicOn") == 1) {
			_ToggleMusic.value=false;
			PlayerPrefs.SetInt ("IsMusicOn", 0);
			AudioController.Instance.musicOff ();
		} else {
			_ToggleMusic.value=true;
			PlayerPrefs.SetInt ("IsMusicOn", 1);
			AudioController.Instance.musicOn ();
		}
	}

	/// <summary>
	/// Same pattern as ToggleMusic, for the IsSoundOn key and sound effects.
	/// </summary>
	public void ToggleSound ()
	{
		AudioController.Instance.playSFXButtonClick ();
		if (PlayerPrefs.GetInt ("IsSoundOn") == 1) {
			_ToggleSound.value=false;
			PlayerPrefs.SetInt ("IsSoundOn", 0);
			AudioController.Instance.soundOff ();
		} else {
			_ToggleSound.value=true;
			PlayerPrefs.SetInt ("IsSoundOn", 1);
			AudioController.Instance.soundOn ();
		}
		
	}
	/// <summary>
	/// Items are replaced by index, so the camera, control and acceleration popups must already
	/// hold at least three, three and two items.
	/// </summary>
	public void RefreshLocalization ()
	{
		_LabelSettings.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SETTINGS);
		_LabelMusic.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.MUSIC);
		_LabelSound.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SOUND);
		_LabelLanguage.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LANGUAGE);
		_LabelCamera.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CAMERA);
		_LabelControl.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CONTROL);
		_LabelAcceleration.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ACCELERATION);
		_PopupCamera.items[0] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CAMERABACK);
		_PopupCamera.items[1] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOP);
		_PopupCamera.items[2] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HOOD);
		// For example, CameraMode 2 sets the label to the HOOD text, and the popup value then
		// becomes that same text, equal to items[2]. A stored value outside 0 to 2 keeps the
		// previous label text.
		switch (PlayerPrefs.GetInt ("CameraMode")) {
		case 0:
			_LabelCameraValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.CAMERABACK);
			break;
		case 1:
			_LabelCameraValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOP);
			break;
		case 2:
			_LabelCameraValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HOOD);

			break;
		}
		_PopupCamera.value = _LabelCameraValue.text;
		
		//控制方式选择
		_PopupControl.items[0] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GYRO);
		_PopupControl.items[1] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BUTTON);
		_PopupControl.items[2] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.STEERINGWHEEL);
		// Same scheme as the camera popup: 0 gyro, 1 button, 2 steering wheel, matching the item
		// order above.
		switch (PlayerPrefs.GetInt ("ControlMode")) {
		case 0:
			_LabelControlValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GYRO);
			break;
		case 1:
			_LabelControlValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BUTTON);
			break;
		case 2:
			_LabelControlValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.STEERINGWHEEL);
			break;
		}
		_PopupControl.value = _LabelControlValue.text;
		
		//加速方式选择
		_PopupAcc.items[0] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.MANUAL);
		_PopupAcc.items[1] = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.AUTO);
		// Only 0 (manual) and 1 (auto) are handled, matching the two items.
		switch (PlayerPrefs.GetInt ("AccMode")) {
		case 0:
			_LabelAccValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.MANUAL);
			break;
		case 1:
			_LabelAccValue.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.AUTO);
			break;
		}
		_PopupAcc.value = _LabelAccValue.text;
	}

	/// <summary>
	/// Stores the index that matches the popup text. Text that matches no case saves nothing and
	/// keeps the previous language.
	/// </summary>
	public void OnLanguageChange ()
	{
		switch (_PopupLanguage.value) {
		case "English":
			PlayerPrefs.SetInt ("Language", 0);
			break;
		case "한국의":
			PlayerPrefs.SetInt ("Language", 1);
			break;
		case "Français":
			PlayerPrefs.SetInt ("Language", 2);
			break;
		case "Deutsch":
			PlayerPrefs.SetInt ("Language", 3);
			break;
		case "Español":
			PlayerPrefs.SetInt ("Language", 4);
			break;
		case "Português":
			PlayerPrefs.SetInt ("Language", 5);
			break;
		case "繁體中文":
			PlayerPrefs.SetInt ("Language", 6);
			break;
		case "日本語":
			PlayerPrefs.SetInt ("Language", 7);
			break;
		}
		
	}

	public void OnCameraChange ()
	{
		// Each label must equal the localized CAMERABACK, TOP or HOOD text exactly, because the popup
		// holds display text. A text matching no case saves nothing.
		switch (_PopupCamera.value) {
		case "BACK":
		case "뒤로":
		case "ARRIÈRE":
		case "ZURÜCK":
		case "ESPALDA":
		case "COSTAS":
		case "車後":
		case "バック":
			PlayerPrefs.SetInt ("CameraMode", 0);
			break;
		case "TOP":
		case "상단":
		case "SOMMET":
		case "CIMA":
		case "TOPO":
		case "俯視":
		case "トップ":
			PlayerPrefs.SetInt ("CameraMode", 1);
			break;
		case "HOOD":
		case "후드":
		case "CAPUCHE":
		case "HAUBE":
		case "CAPUCHA":
		case "CAPUZ":
		case "車內":
		case "フード":
			PlayerPrefs.SetInt ("CameraMode", 2);
			break;
		}		
	}

	/// <summary>
	/// Maps the popup text back to ControlMode 0, 1 or 2 in the order RefreshLocalization uses. The
	/// text must match one case exactly or nothing is saved. C# forbids duplicate case labels, so
	/// one label serves any translations that share a spelling.
	/// </summary>
	public void OnControlChange ()
	{
		switch (_PopupControl.value) {
		case "GYRO":
		case "자이로":
		case "陀螺儀":
		case "ジャイロ":
			PlayerPrefs.SetInt ("ControlMode", 0);
			break;
		case "BUTTON":
		case "단추":
		case "BOUTON":
		case "TASTE":
		case "BOTÓN":
		case "BOTÃO":
		case "按鍵":
		case "ボタン":
			PlayerPrefs.SetInt ("ControlMode", 1);
			break;
		case "STEERING WHEEL":
		case "운전대":
		case "VOLANT":
		case "LENKRAD":
		case "VOLANTE":
		case "方向盤":
		case "ハンドル":
			PlayerPrefs.SetInt ("ControlMode", 2);
			break;
		}
		
	}

	/// <summary>
	/// Maps the text back to AccMode 0 for manual or 1 for auto. Unmatched text leaves the stored
	/// mode unchanged.
	/// </summary>
	public void OnAccChange ()
	{
		switch (_PopupAcc.value) {
		case "MANUAL":
		case "설명서":
		case "MANUEL":
		case "HANDBUCH":
		case "手動":
			PlayerPrefs.SetInt ("AccMode", 0);
			break;
		case "AUTO":
		case "자동":
		case "自動":
			PlayerPrefs.SetInt ("AccMode", 1);
			break;
		}

	}
}
