/*
 * Runs the driving scene: Start picks the player car from saved settings, loads a level controller
 * and finish line or the endless one, and sets the horizon sprite and camera. Each fixed step,
 * once _UIHUD._TimeCounter is zero, it updates GameTargetData, moves the sky and adds score from
 * the gear. _Instance is the static handle that Enemy, FinishLine and others use to reach the
 * player, HUD and level controller. FinishLevel stops the run and shows the result after a delay,
 * and onPaymentSuccess applies bought items to the result panel.
 */
using UnityEngine;
using System.Collections;

public class GameScene : MonoBehaviour {

	/// <summary>
	/// Set in Start, so other scripts can only use it after this object's Start has run.
	/// </summary>
	public static GameScene _Instance = null;

	private Transform _Transform;
	
    public Transform  _Player;
	public Transform  _Sky;

	public GameObject _GameGlobalControllerPrefab;
	public static bool _DidGameGlobalControllerCreate = false;

	public GameTargetData _TargetData;

	public Transform 	_LevelController;

	public UI_HUD		_UIHUD;

	void Start () {
		_Instance = this;

		_Transform = transform;
		_TargetData = GetComponent<GameTargetData> ();

		Transform carList = GameObject.Find ("CarList").transform;
		// SelectedCar is zero-based while the child names start at Car1.
		_Player = carList.Find ("Car" + (PlayerPrefs.GetInt ("SelectedCar") + 1));

		_Sky = _Transform.Find ("Sky");

		_Player.gameObject.SetActive (true);

		_Player.GetComponent<CarControl> ().InitAnimation ();

		_UIHUD = GameObject.Find ("UI Root").transform.Find("PanelHUD").GetComponent<UI_HUD>();

		// CurLevel is one-based, so it picks the LevelController prefab by number and
		// _LevelEndPosZ by number minus one. The endless branch keeps no reference in
		// _LevelController.
		if (DataInGame.Instance._GameMode == GAMEMODE.NORMAL) {
						GameObject levelPrefab = Resources.Load ("Levels/LevelController" + PlayerPrefs.GetInt ("CurLevel")) as GameObject;
						_LevelController = (Instantiate (levelPrefab) as GameObject).transform;
						int mapID = levelPrefab.GetComponent<LevelController> ()._MapID;
						_Sky.Find ("dipingxian_" + (mapID + 1) + "Sprite").gameObject.SetActive (true);
						GameObject levelFinishPrefab = Resources.Load ("Road/Finish") as GameObject;
						Instantiate (levelFinishPrefab, new Vector3 (0, 0, DataInGame.Instance._LevelEndPosZ [PlayerPrefs.GetInt ("CurLevel") - 1]), Quaternion.identity);
				} else {
						GameObject levelPrefab = Resources.Load ("Levels/LevelControllerEndlessFoward") as GameObject;
						Instantiate (levelPrefab);
						int mapID = DataInGame.Instance._EndlessMapID;
						_Sky.Find ("dipingxian_" + (mapID + 1) + "Sprite").gameObject.SetActive (true);
				}


		ChangeCameraMode (PlayerPrefs.GetInt("CameraMode"));
	}
	
	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate()
	{
		// While the HUD counter is nonzero, no score or stats build up.
		if (_UIHUD._TimeCounter != 0)
				return;
		updateTargetData ();

		// The sky moves half as far as the player, opposite in X.
		_Sky.position = new Vector3 (-_Player.position.x * 0.5f, _Sky.position.y, _Sky.position.z);

		if (!_Instance.GetComponent<CameraControl> ()._stop) {
			if (_Player.position.x < 0.0f) {
				if(DataInGame.Instance._GameMode == 2 || (DataInGame.Instance._GameMode == GAMEMODE.NORMAL && _LevelController.GetComponent<LevelController>()._Reverse )){
					// Score per fixed step is the gear level times 0.51, rounded; example: gear 4
					// gives 2.04, so 2, and doubled 4.08, so 4. The double rate applies only left
					// of x 0 in game mode 2 or a reversed normal level.
					DataInGame.Instance._Score += Mathf.RoundToInt (_Player.GetComponent<CarControl> ()._CurGearLevel * 0.51f * 2.0f);// accurate : .5099
				}else{
					DataInGame.Instance._Score += Mathf.RoundToInt (_Player.GetComponent<CarControl> ()._CurGearLevel * 0.51f);// accurate : .5099
				}
			} else {
				DataInGame.Instance._Score += Mathf.RoundToInt (_Player.GetComponent<CarControl> ()._CurGearLevel * 0.51f);// accurate : .5099
			}
		}
	}

	/// <summary>
	/// Camera tracking and the car stop first; the result panel follows 1.5 s later through
	/// FinishShowResult.
	/// </summary>
	public void FinishLevel()
	{
		//Stop Music and others
		AudioController.Instance.playLevelComplete ();
		_Transform.GetComponent<CameraControl>().StopTrack();
		_Player.GetComponent<CarControl> ().GameOverFunc ();
		_UIHUD.ShowLevelFinish ();
		StartCoroutine ("FinishShowResult");
	}

	IEnumerator FinishShowResult()
	{
		yield return new WaitForSeconds (1.5f);
		_UIHUD.ShowResult ();
	}

	/// <summary>
	/// Values other than 0, 1 and 2 leave the camera settings as they are.
	/// </summary>
	public void ChangeCameraMode(int cameraMode)
	{
		switch (cameraMode) {
		case 0:
			_Transform.GetComponent<CameraControl> ().height = 6.0f;
			_Transform.GetComponent<CameraControl> ().distance = 10.0f;
			_Transform.GetComponent<CameraControl> ().xRotation = 12.0f;
			break;
		case 1:
			_Transform.GetComponent<CameraControl> ().height = 16.0f;
			_Transform.GetComponent<CameraControl> ().distance = 10.0f;
			_Transform.GetComponent<CameraControl> ().xRotation = 39.0f;
			break;
		case 2:
			_Transform.GetComponent<CameraControl> ().height = 1.85f;
			_Transform.GetComponent<CameraControl> ().distance = -4.7f;
			_Transform.GetComponent<CameraControl> ().xRotation = 13.0f;
			break;
		}
	}

	public void updateTargetData()
	{
		// Once the camera has stopped, all stats stay fixed.
		if (_Instance.GetComponent<CameraControl> ()._stop) {
			return ;
		}

		// The near-pass timer counts down and is held within 0 to 4; at zero the current combo and
		// its HUD badge are cleared.
		_TargetData._NearPassComboTimer = Mathf.Clamp (_TargetData._NearPassComboTimer - Time.fixedDeltaTime, 0.0f, 4.0f);
		if (_TargetData._NearPassComboTimer < Mathf.Epsilon) {
			_UIHUD.HideAchNear();
			_TargetData._NearPassCurCombo = 0;
		}

		// Reverse time counts only left of x 0 while moving forward, in reverse modes. Left of 0
		// in other modes, the streak is neither added to nor reset.
		if (_Player.position.x < 0.0f && _Player.GetComponent<CarControl> ()._CarVelocity > 0.0f) {
			if(DataInGame.Instance._GameMode == 2 || (DataInGame.Instance._GameMode == GAMEMODE.NORMAL && _LevelController.GetComponent<LevelController>()._Reverse )){
				_TargetData._ReverseDrive += Time.fixedDeltaTime;
				_TargetData._ReverseDriveCurCombo += Time.fixedDeltaTime;
				_UIHUD.ShowAchReverse();
				if (_TargetData._ReverseDriveCurCombo > _TargetData._ReverseDriveBestCombo) {
					_TargetData._ReverseDriveBestCombo = _TargetData._ReverseDriveCurCombo;
				}
			}
		} else {
			_TargetData._ReverseDriveCurCombo = 0.0f;
			_UIHUD.HideAchReverse();
		}

		// Five speed tiers, above 83.4, 100, 125, 145.9 and 166.7. Above tier k, slots 0 to k gain
		// time and record bests. Example: at 110, slots 0 and 1 grow and slot 2's streaks reset.
		if (_Player.GetComponent<CarControl> ()._CarVelocity > 166.7f) {
			for(int i = 0 ; i < 5 ; i ++){
				_TargetData._HighSpeed[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurCombo[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurNNP[i] += Time.fixedDeltaTime;

				if(_TargetData._HighSpeedCurCombo[i] > _TargetData._HighSpeedBestCombo[i]){
					_TargetData._HighSpeedBestCombo[i] = _TargetData._HighSpeedCurCombo[i];
				}
				
				if(_TargetData._HighSpeedCurNNP[i] > _TargetData._HighSpeedBestNNP[i]){
					_TargetData._HighSpeedBestNNP[i] = _TargetData._HighSpeedCurNNP[i];
				}
			}
		}else if (_Player.GetComponent<CarControl> ()._CarVelocity > 145.9f){
			// Only the slot one above the current tier is reset here; higher slots keep their
			// streaks.
			_TargetData._HighSpeedCurCombo[4] = 0.0f; 
			_TargetData._HighSpeedCurNNP[4] = 0.0f; 

			for(int i = 0 ; i < 4 ; i ++){
				_TargetData._HighSpeed[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurCombo[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurNNP[i] += Time.fixedDeltaTime;
				
				if(_TargetData._HighSpeedCurCombo[i] > _TargetData._HighSpeedBestCombo[i]){
					_TargetData._HighSpeedBestCombo[i] = _TargetData._HighSpeedCurCombo[i];
				}
				
				if(_TargetData._HighSpeedCurNNP[i] > _TargetData._HighSpeedBestNNP[i]){
					_TargetData._HighSpeedBestNNP[i] = _TargetData._HighSpeedCurNNP[i];
				}
			}
		}else if (_Player.GetComponent<CarControl> ()._CarVelocity > 125.0f){
			_TargetData._HighSpeedCurCombo[3] = 0.0f; 
			_TargetData._HighSpeedCurNNP[3] = 0.0f; 

			for(int i = 0 ; i < 3 ; i ++){
				_TargetData._HighSpeed[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurCombo[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurNNP[i] += Time.fixedDeltaTime;
				
				if(_TargetData._HighSpeedCurCombo[i] > _TargetData._HighSpeedBestCombo[i]){
					_TargetData._HighSpeedBestCombo[i] = _TargetData._HighSpeedCurCombo[i];
				}
				
				if(_TargetData._HighSpeedCurNNP[i] > _TargetData._HighSpeedBestNNP[i]){
					_TargetData._HighSpeedBestNNP[i] = _TargetData._HighSpeedCurNNP[i];
				}
			}
		}else if (_Player.GetComponent<CarControl> ()._CarVelocity > 100.0f){
			_TargetData._HighSpeedCurCombo[2] = 0.0f; 
			_TargetData._HighSpeedCurNNP[2] = 0.0f; 
			
			for(int i = 0 ; i < 2 ; i ++){
				_TargetData._HighSpeed[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurCombo[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurNNP[i] += Time.fixedDeltaTime;
				
				if(_TargetData._HighSpeedCurCombo[i] > _TargetData._HighSpeedBestCombo[i]){
					_TargetData._HighSpeedBestCombo[i] = _TargetData._HighSpeedCurCombo[i];
				}
				
				if(_TargetData._HighSpeedCurNNP[i] > _TargetData._HighSpeedBestNNP[i]){
					_TargetData._HighSpeedBestNNP[i] = _TargetData._HighSpeedCurNNP[i];
				}
			}
		}else if (_Player.GetComponent<CarControl> ()._CarVelocity > 83.4f){
			_TargetData._HighSpeedCurCombo[1] = 0.0f; 
			_TargetData._HighSpeedCurNNP[1] = 0.0f; 
			// The speed badge is shown only in the 83.4 to 100 band and hidden at or below 83.4.
			_UIHUD.ShowAchSpeed();
			for(int i = 0 ; i < 1 ; i ++){
				_TargetData._HighSpeed[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurCombo[i] += Time.fixedDeltaTime;
				_TargetData._HighSpeedCurNNP[i] += Time.fixedDeltaTime;
				
				if(_TargetData._HighSpeedCurCombo[i] > _TargetData._HighSpeedBestCombo[i]){
					_TargetData._HighSpeedBestCombo[i] = _TargetData._HighSpeedCurCombo[i];
				}
				
				if(_TargetData._HighSpeedCurNNP[i] > _TargetData._HighSpeedBestNNP[i]){
					_TargetData._HighSpeedBestNNP[i] = _TargetData._HighSpeedCurNNP[i];
				}
			}
		}else{
			_UIHUD.HideAchSpeed();
			_TargetData._HighSpeedCurCombo[0] = 0.0f; 
			_TargetData._HighSpeedCurNNP[0] = 0.0f; 
		}
	}

	public void onPaymentSuccess(string itemID)
	{
		Transform uiRootTransform = GameObject.Find ("UI Root").transform;
		// Other item IDs do nothing. The result panel is picked by game mode, normal or endless.
		switch (itemID) {
		case "RemoveAds":
			PlayerPrefs.SetInt("ADEnabled", 0);
			AndroidSDK.Instance.closeBanner();
			Umeng.GA.Pay (1.99, Umeng.GA.PaySource.Source20, "RemoveADS", 1, 0);
			if(DataInGame.Instance._GameMode == GAMEMODE.NORMAL){
			uiRootTransform.Find("Panel_Result").GetComponent<UI_Result>().DisableButtonRemoveAds();
			}else{
				uiRootTransform.Find("Panel_ResultEndless").GetComponent<UI_ResultEndless>().DisableButtonRemoveAds();
			}
			break;
		case "DoubleCoins":
			PlayerPrefs.SetInt("DoubleCoins", 1);
			Umeng.GA.Pay (6.99, Umeng.GA.PaySource.Source20, "DoubleCoins", 1, 0);
			if(DataInGame.Instance._GameMode == GAMEMODE.NORMAL){
				uiRootTransform.Find("Panel_Result").GetComponent<UI_Result>().DisableButtonDouble();
				uiRootTransform.Find("Panel_Result").GetComponent<UI_Result>().DoubleCoinsOnce();
			}else{
				uiRootTransform.Find("Panel_ResultEndless").GetComponent<UI_ResultEndless>().DisableButtonDouble();
				uiRootTransform.Find("Panel_ResultEndless").GetComponent<UI_ResultEndless>().DoubleCoinsOnce();
			}
			break;
		}
	}
}
