/*
 * Drives a player car along the world forward axis. Awake loads the selected car's stats and
 * upgrade bonuses, and each FixedUpdate turns the brake or accelerate input into a speed held
 * inside eight gear bands. The same step steers from tilt, buttons or touch, eases yaw and body
 * pitch and roll, spins the tires and sets the rigidbody velocity. Gear state is shared between
 * FixedUpdate and the SwitchGearDone coroutine, which locks acceleration for _SwitchTime after
 * each upshift. InitAnimation, HitBanner and GameOverFunc change this state from outside, and
 * while the HUD countdown is nonzero the car is held still.
 */
using System.Collections;
using UnityEngine;

public class CarControl : MonoBehaviour
{
	private Transform _Transform;

	[HideInInspector]
	public Rigidbody _Car;

	private Transform _Body;

	private Transform _Shadow;

	/// <summary>
	/// Indices 0 and 1 are the front tires, found under their steering parents; 2 and 3 are the
	/// rear tires.
	/// </summary>
	private Transform[] _Tire = new Transform[4];

	/// <summary>
	/// Front tire parents, turned each step to three times the car's yaw so the front wheels
	/// visibly steer.
	/// </summary>
	private Transform[] _TireParent = new Transform[2];

	private float _Acceleration0 = 0.4f;

	public float _Acceleration1 = 10.4167f;

	public float _AccDecay = 2f;

	public float _Deceleration0 = 0.05f;

	public float _Deceleration = 44.4444f;

	/// <summary>
	/// Entry speed of each gear, filled in Awake: gear n accelerates between _MinSpeed[n] and
	/// _MinSpeed[n+1], and braking or coasting never goes below _MinSpeed[n] without first dropping
	/// a gear.
	/// </summary>
	[HideInInspector]
	public float[] _MinSpeed = new float[8];

	public float _CarVelocity;

	public float _SwitchTime = 0.5f;

	public bool _IsControllable;

	private GameObject _BrakeMark;

	public int _CurGearLevel;

	private int _prevGearLevel;

	public float _MaxSpeed;

	private bool _IsSwitchingGear;

	/// <summary>
	/// Target pitch of the body: -4 while accelerating inside a gear, 0 while braking, coasting or
	/// in the first half of a shift.
	/// </summary>
	public float _SwitchGearAngleX;

	/// <summary>
	/// SmoothDamp velocity state for body pitch here and for yaw in yVelocity; both must persist
	/// between steps for the easing to work.
	/// </summary>
	private float xVelocity;

	private float rotationSnapTimeX = 0.1f;

	private float yVelocity;

	private float rotationSnapTime = 0.1f;

	public float _SteerAngle;

	private float _accelerationTime;

	/// <summary>
	/// Screen x where the current left-half touch began, used as the zero point for touch steering.
	/// </summary>
	private float _StartPosX;

	public float xSensitivity = 0.018f;

	private Vector3 prevPos = Vector3.zero;

	private Vector3 curPos = Vector3.zero;

	/// <summary>
	/// When set, steering toward that side is cancelled and the car's rotation snaps straight.
	/// </summary>
	public bool _LeftLimit;

	public bool _RightLimit;

	public bool _WillShakeOnHitBanner = true;

	public int _EngineID;

	/// <summary>
	/// These flags let a brake sound play once per braking or full-lock episode instead of on every
	/// step.
	/// </summary>
	private bool _IsBrakeSFXPlayable = true;

	private bool _IsTurnBrakeSFXPlayable = true;

	public Transform _BrakeLight;

	/// <summary>
	/// True from InitAnimation until the body slides back into place; steering input is ignored
	/// meanwhile.
	/// </summary>
	private bool _InitAnimation;

	private void Awake()
	{
		_Transform = transform;
		_BrakeMark = Resources.Load("BrakeMark") as GameObject;
		_Car = GetComponent<Rigidbody>();
		_Body = transform.Find("Body");
		_Shadow = transform.Find("CarShadow");
		_Tire[0] = transform.Find("tireFrontLParent/tireFrontL");
		_Tire[1] = transform.Find("tireFrontRParent/tireFrontR");
		_Tire[2] = transform.Find("tireBackL");
		_Tire[3] = transform.Find("tireBackR");
		_TireParent[0] = transform.Find("tireFrontLParent");
		_TireParent[1] = transform.Find("tireFrontRParent");
		_MinSpeed[0] = 20.8333f;
		_MinSpeed[1] = 41.6667f;
		_MinSpeed[2] = 62.5f;
		_MinSpeed[3] = 83.3333f;
		_MinSpeed[4] = 104.1667f;
		_MinSpeed[5] = 125f;
		_MinSpeed[6] = 145.8333f;
		_MinSpeed[7] = 250f;
		_CurGearLevel = 0;
		int selectedCar = PlayerPrefs.GetInt("SelectedCar");
		// Each upgrade level adds 5%, so level 4 gives a 1.2 factor. Upgrade 1 raises acceleration
		// and divides _AccDecay by the same factor, so higher gears lose less of it; upgrade 3
		// scales braking and upgrade 2 steering.
		_MaxSpeed = DataInGame.Instance._CarData[selectedCar]._SpeedMax * (1f + 0.05f * PlayerPrefs.GetInt("Car" + selectedCar + "Upgrade" + 0));
		_Acceleration1 = DataInGame.Instance._CarData[selectedCar]._Acc * (1f + 0.05f * PlayerPrefs.GetInt("Car" + selectedCar + "Upgrade" + 1));
		_AccDecay = DataInGame.Instance._CarData[selectedCar]._AccDecay / (1f + 0.05f * PlayerPrefs.GetInt("Car" + selectedCar + "Upgrade" + 1));
		_Deceleration = DataInGame.Instance._CarData[selectedCar]._Dec * (1f + 0.05f * PlayerPrefs.GetInt("Car" + selectedCar + "Upgrade" + 3));
		_SwitchTime = DataInGame.Instance._CarData[selectedCar]._SwitchGearTime;
		xSensitivity = DataInGame.Instance._CarData[selectedCar]._XSensitivity * (1f + 0.05f * PlayerPrefs.GetInt("Car" + selectedCar + "Upgrade" + 2));
		_EngineID = DataInGame.Instance._CarData[selectedCar]._EngineID;
	}

	private void Start()
	{
		int selectedCar = PlayerPrefs.GetInt("SelectedCar");
		// Writes the chosen colour into a shared material, so every renderer using that material
		// changes too.
		transform.Find("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[selectedCar]._MaterialID].color = DataInGame.Instance._CarData[selectedCar]._Color[PlayerPrefs.GetInt("ColorSelected" + selectedCar)];
	}

	private void FixedUpdate()
	{
		// During the countdown the car is frozen and nothing else in the step runs.
		if (GameScene._Instance._UIHUD._TimeCounter != 0)
		{
			_Car.velocity = Vector3.zero;
			return;
		}
		// Moves each shifted part forward 0.1 per step, undoing InitAnimation's -10 offset in 100
		// steps.
		if (_InitAnimation)
		{
			_Body.Translate(new Vector3(0f, 0f, 0.1f), Space.Self);
			_TireParent[0].Translate(new Vector3(0f, 0f, 0.1f), Space.Self);
			_TireParent[1].Translate(new Vector3(0f, 0f, 0.1f), Space.Self);
			_Tire[2].Translate(new Vector3(0f, 0f, 0.1f), Space.World);
			_Tire[3].Translate(new Vector3(0f, 0f, 0.1f), Space.World);
			_Shadow.Translate(new Vector3(0f, 0f, 0.1f), Space.World);
			// Ends once the body's local z reaches zero or passes it.
			if ((Mathf.Abs(_Body.localPosition.z) < Mathf.Epsilon || _Body.localPosition.z > 0f) && _InitAnimation)
			{
				_InitAnimation = false;
			}
		}
		if (_IsControllable)
		{
			// Braking lowers speed by _Deceleration per second, but the clamp floor is the current
			// gear's entry speed. Touching that floor drops one gear, so the next step can go
			// lower. Example: in gear 2 at 63 the floor is 62.5, then gear 1 with a floor of
			// 41.6667.
			if (DataInGame.Instance._AccOrBrake == (int)BRAKE_OR_ACC.BRAKE)
			{
				_SwitchGearAngleX = 0f;
				_CarVelocity -= _Deceleration * Time.fixedDeltaTime;
				_CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurGearLevel], _MaxSpeed);
				if (_CarVelocity == _MinSpeed[_CurGearLevel] && _CurGearLevel > 0)
				{
					_CurGearLevel--;
				}
				_BrakeLight.gameObject.SetActive(true);
				// Skid marks are spawned 1.55 to either side of the car on every braking step.
				Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x + 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
				Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x - 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
				if (_IsBrakeSFXPlayable)
				{
					_IsBrakeSFXPlayable = false;
					AudioController.Instance.playSFXBrake();
				}
			}
			else if (DataInGame.Instance._AccOrBrake == (int)BRAKE_OR_ACC.ACC)
			{
				// Gear 7 is the top gear; this check also keeps _MinSpeed[_CurGearLevel + 1]
				// inside the eight-entry array.
				if (_CurGearLevel < 7)
				{
					// Acceleration is skipped while a shift is in progress, outside the gear's
					// band, or at _MaxSpeed.
					if (_CarVelocity >= _MinSpeed[_CurGearLevel] && _CarVelocity <= _MinSpeed[_CurGearLevel + 1] && _CarVelocity < _MaxSpeed && !_IsSwitchingGear)
					{
						_SwitchGearAngleX = -4f;
						if (_CurGearLevel == 0)
						{
							_CarVelocity += _Acceleration1 * Time.fixedDeltaTime;
						}
						else
						{
							// Each higher gear divides acceleration by _AccDecay once more: with a
							// decay of 2, gear 3 gets one eighth of _Acceleration1.
							_CarVelocity += _Acceleration1 / Mathf.Pow(_AccDecay, _CurGearLevel) * Time.fixedDeltaTime;
						}
						// Capping at the next gear's entry speed lets the equality test below
						// detect the shift. Once _MaxSpeed lies inside the band, the car tops out
						// there instead and never shifts further.
						if (_MinSpeed[_CurGearLevel + 1] < _MaxSpeed)
						{
							_CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurGearLevel], _MinSpeed[_CurGearLevel + 1]);
						}
						else
						{
							_CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurGearLevel], _MaxSpeed);
						}
					}
					// On an upshift the pitch drops to 0, and SwitchGearDone keeps acceleration
					// locked for _SwitchTime.
					if (_CarVelocity == _MinSpeed[_CurGearLevel + 1])
					{
						_CurGearLevel++;
						AudioController.Instance.playSFXSwitchGear();
						_SwitchGearAngleX = 0f;
						_IsSwitchingGear = true;
						StartCoroutine("SwitchGearDone");
					}
					// The brake sound is re-armed only after accelerating past 41.6667, the gear 1
					// entry speed.
					if (_CarVelocity > 41.6667f)
					{
						_IsBrakeSFXPlayable = true;
					}
				}
				_BrakeLight.gameObject.SetActive(false);
			}
			else
			{
				// With neither pedal, below gear 0's entry speed the car creeps up by
				// _Acceleration0 per step, not scaled by time. At or above it, the car coasts down
				// by _Deceleration0 per step and sheds gears the way braking does.
				_SwitchGearAngleX = 0f;
				if (_CarVelocity < _MinSpeed[0])
				{
					_CarVelocity += _Acceleration0;
					_CarVelocity = Mathf.Clamp(_CarVelocity, 0f, _MinSpeed[0]);
					// With AccMode 1, reaching gear 0's entry speed switches the input to
					// accelerate automatically.
					if (PlayerPrefs.GetInt("AccMode") == 1 && Mathf.Abs(_CarVelocity - _MinSpeed[0]) < Mathf.Epsilon)
					{
						DataInGame.Instance._AccOrBrake = (int)BRAKE_OR_ACC.ACC;
					}
				}
				else
				{
					_CarVelocity -= _Deceleration0;
					_CarVelocity = Mathf.Clamp(_CarVelocity, _MinSpeed[_CurGearLevel], _MaxSpeed);
					if (_CarVelocity == _MinSpeed[_CurGearLevel] && _CurGearLevel > 0)
					{
						_CurGearLevel--;
					}
				}
				_BrakeLight.gameObject.SetActive(false);
			}
			RaycastHit hitInfo;
			// Casts 2.3 units left and right from the sides of the body's collider against layer
			// mask 2048, which is layer 11 only; the second cast runs only if the first misses.
			if (Physics.Raycast(_Transform.position - new Vector3(_Body.GetComponent<BoxCollider>().size.x * 0.5f, 0f, 0f), Vector3.left, out hitInfo, 2.3f, 2048) || Physics.Raycast(_Transform.position + new Vector3(_Body.GetComponent<BoxCollider>().size.x * 0.5f, 0f, 0f), Vector3.right, out hitInfo, 2.3f, 2048))
			{
				// A near pass counts only once per Enemy, and only above 83.3333, the gear 4 entry
				// speed.
				if (_CarVelocity > 83.3333f && !hitInfo.transform.GetComponent<Enemy>()._IsNearPassDone)
				{
					hitInfo.transform.GetComponent<Enemy>()._IsNearPassDone = true;
					AudioController.Instance.playSFXNearPass();
					GameScene._Instance._UIHUD.ShowAchNear();
					GameScene._Instance._TargetData._NearPassCount++;
					GameScene._Instance._TargetData._NearPassCurCombo++;
					// Score grows with combo and gear: combo 3 in gear 4 gives ceil(3*100*4*0.5) =
					// 600, and gear 0 scores nothing.
					DataInGame.Instance._Score += Mathf.CeilToInt(GameScene._Instance._TargetData._NearPassCurCombo * 100 * _CurGearLevel * 0.5f);
					if (GameScene._Instance._TargetData._NearPassCurCombo > GameScene._Instance._TargetData._NearPassBestCombo)
					{
						GameScene._Instance._TargetData._NearPassBestCombo = GameScene._Instance._TargetData._NearPassCurCombo;
					}
					// Each near pass restarts the 4-second combo timer and clears the five
					// _HighSpeedCurNNP entries.
					GameScene._Instance._TargetData._NearPassComboTimer = 4f;
					for (int i = 0; i < 5; i++)
					{
						GameScene._Instance._TargetData._HighSpeedCurNNP[i] = 0f;
					}
				}
			}
		}
		if (_IsControllable && !_InitAnimation)
		{
			switch (PlayerPrefs.GetInt("ControlMode"))
			{
			case 0:
				// Tilt mode scales tilt x by 30, so a tilt of 0.5 already reaches the 15-degree
				// lock; skid marks and sound appear only at full lock.
				_SteerAngle = Mathf.Clamp(Input.acceleration.x * 15f * 2f, -15f, 15f);
				if (Mathf.Abs(Mathf.Abs(_SteerAngle) - 15f) < Mathf.Epsilon)
				{
					Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x + 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
					Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x - 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
					if (_IsTurnBrakeSFXPlayable)
					{
						_IsTurnBrakeSFXPlayable = false;
						AudioController.Instance.playSFXBrake();
					}
				}
				else
				{
					_IsTurnBrakeSFXPlayable = true;
				}
				break;
			case 1:
				// Button mode steers by _LeftOrRight times 7.5, and marks appear when the
				// magnitude is exactly 7.5.
				_SteerAngle = Mathf.Clamp(DataInGame.Instance._LeftOrRight * 0.5f * 15f, -15f, 15f);
				if (Mathf.Abs(Mathf.Abs(_SteerAngle) - 7.5f) < Mathf.Epsilon)
				{
					Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x + 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
					Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x - 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
					if (_IsTurnBrakeSFXPlayable)
					{
						_IsTurnBrakeSFXPlayable = false;
						AudioController.Instance.playSFXBrake();
					}
				}
				else
				{
					_IsTurnBrakeSFXPlayable = true;
				}
				break;
			case 2:
				// Touch mode steers only from touches on the left half of the screen, by drag
				// distance from where they began; 500 pixels gives 15 degrees. With no touches the
				// wheel recenters.
				if (Input.touchCount > 0)
				{
					for (int j = 0; j < Input.touchCount; j++)
					{
						if (Input.GetTouch(j).position.x < Screen.width / 2)
						{
							if (Input.GetTouch(j).phase == TouchPhase.Began)
							{
								_StartPosX = Input.GetTouch(j).position.x;
							}
							else
							{
								_SteerAngle = (Input.GetTouch(j).position.x - _StartPosX) * 0.03f;
							}
						}
					}
					_SteerAngle = Mathf.Clamp(_SteerAngle, -15f, 15f);
					if (Mathf.Abs(Mathf.Abs(_SteerAngle) - 15f) < Mathf.Epsilon)
					{
						Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x + 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
						Object.Instantiate(_BrakeMark, new Vector3(_Transform.localPosition.x - 1.55f, 0.1f, _Transform.localPosition.z), _Transform.rotation);
						if (_IsTurnBrakeSFXPlayable)
						{
							_IsTurnBrakeSFXPlayable = false;
							AudioController.Instance.playSFXBrake();
						}
					}
					else
					{
						_IsTurnBrakeSFXPlayable = true;
					}
				}
				else
				{
					_SteerAngle = 0f;
				}
				break;
			}
		}
		// The limits apply after input, so they override every steering mode.
		if (_LeftLimit && _SteerAngle <= 0f)
		{
			_SteerAngle = 0f;
			_Car.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		if (_RightLimit && _SteerAngle >= 0f)
		{
			_SteerAngle = 0f;
			_Car.transform.eulerAngles = new Vector3(0f, 0f, 0f);
		}
		float yaw = _Car.transform.eulerAngles.y;
		// Yaw eases toward _SteerAngle over about rotationSnapTime instead of jumping.
		yaw = Mathf.SmoothDampAngle(yaw, _SteerAngle, ref yVelocity, rotationSnapTime);
		_Car.transform.rotation = Quaternion.Euler(Vector3.up * yaw);
		float signedYaw;
		// eulerAngles.y lies in 0..360, so 350 becomes -10 here; the body then rolls by 0.4 of
		// that, -4 degrees.
		if (yaw > 180f)
		{
			signedYaw = yaw - 360f;
		}
		else
		{
			signedYaw = yaw;
		}
		float pitch = _Body.transform.localEulerAngles.x;
		pitch = Mathf.SmoothDampAngle(pitch, _SwitchGearAngleX, ref xVelocity, rotationSnapTimeX);
		_Body.transform.localRotation = Quaternion.Euler(new Vector3(pitch, 0f, signedYaw * 0.4f));
		for (int k = 0; k < 4; k++)
		{
			// Tire spin follows speed: velocity divided by 11.309733 gives turns per second,
			// converted to degrees for this step.
			float tireTurnsPerSecond = _CarVelocity / 11.309733f;
			float degrees = tireTurnsPerSecond * 360f * Time.fixedDeltaTime;
			_Tire[k].Rotate(degrees, 0f, 0f, Space.Self);
			if (k < 2)
			{
				_TireParent[k].rotation = Quaternion.Euler(Vector3.up * yaw * 3f);
			}
		}
		// Forward motion comes only from this velocity; sideways motion is a direct translate
		// below.
		if (!_Car.isKinematic)
		{
			_Car.velocity = Vector3.forward * _CarVelocity;
		}
		if (_IsControllable)
		{
			// Each step moves the car sideways by tan(yaw) * xSensitivity * speed, so the same yaw
			// drifts faster at higher speed, and yaw 0 gives no drift.
			_Car.transform.Translate(Vector3.right * Mathf.Tan(yaw * (Mathf.PI / 180f)) * xSensitivity * _CarVelocity, Space.World);
		}
		// Re-arms the banner shake whenever the car is back between x -11 and 11.
		if (_Car.transform.position.x > -11f && _Car.transform.position.x < 11f)
		{
			_WillShakeOnHitBanner = true;
		}
		// Engine pitch rises 0.15 per gear plus up to 0.3 across the gear's band: gear 2 at
		// 72.9167 gives 1 + 0.3 + 0.15 = 1.45.
		AudioController.Instance.setPitchSFXEngine(_EngineID, 1f + _CurGearLevel * 0.15f + 0.3f * ((_CarVelocity - _MinSpeed[_CurGearLevel]) / 20.8333f));
	}

	/// <summary>
	/// Runs after each upshift: pitch stays at 0 for half of _SwitchTime, returns to -4, and after
	/// the other half acceleration is unlocked.
	/// </summary>
	private IEnumerator SwitchGearDone()
	{
		yield return new WaitForSeconds(_SwitchTime / 2f);
		_SwitchGearAngleX = -4f;
		yield return new WaitForSeconds(_SwitchTime / 2f);
		_IsSwitchingGear = false;
	}

	/// <summary>
	/// Pushes the body, tires and shadow 10 units back and sets _InitAnimation, so FixedUpdate
	/// slides them forward again before steering is enabled.
	/// </summary>
	public void InitAnimation()
	{
		_InitAnimation = true;
		_Body.Translate(new Vector3(0f, 0f, -10f), Space.Self);
		_TireParent[0].Translate(new Vector3(0f, 0f, -10f), Space.Self);
		_TireParent[1].Translate(new Vector3(0f, 0f, -10f), Space.Self);
		_Tire[2].Translate(new Vector3(0f, 0f, -10f), Space.World);
		_Tire[3].Translate(new Vector3(0f, 0f, -10f), Space.World);
		_Shadow.Translate(new Vector3(0f, 0f, -10f), Space.World);
	}

	/// <summary>
	/// Takes 10 off the speed, limited to 20.8333..250, and drops at most one gear even if the new
	/// speed falls further below that gear's floor.
	/// </summary>
	public void HitBanner()
	{
		_CarVelocity = Mathf.Clamp(_CarVelocity - 10f, 20.8333f, 250f);
		if (_CarVelocity <= _MinSpeed[_CurGearLevel] && _CurGearLevel > 0)
		{
			_CurGearLevel--;
		}
	}

	/// <summary>
	/// Stops input and body collisions and silences the engine. FixedUpdate still runs, so the car
	/// keeps its speed while yaw eases back to straight and sideways drift stops.
	/// </summary>
	public void GameOverFunc()
	{
		_IsControllable = false;
		_SteerAngle = 0f;
		_Body.GetComponent<BoxCollider>().enabled = false;
		AudioController.Instance.stopSFXEngine(_EngineID);
	}
}
