/*
 * Drives one oncoming or same-direction traffic car: initData turns its EnemyData into speed, lane
 * X and heading; Start caches tyres and brake lights and tints the body; Update slows it behind
 * other cars on layer 11; FixedUpdate moves it, spins the tyres, may change lane once, and removes
 * it behind the player. The TurnLightOn coroutine both blinks a brake light and sets _DirectionX,
 * which FixedUpdate needs to be nonzero before TurnDirection may run. _IsTurnOver, set when the
 * new lane is reached, ends that coroutine.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{

	private Transform 	_Transform;

	public EnemyData _Data;

	public float 		_Speed;
	private bool 		_DidTurn = false;
	private bool 		_IsTurnOver = false;

	/// <summary>
	/// Sideways sign, -1, 0 or +1; it stays 0 until TurnLightOn has run for a Left or Right turn,
	/// so other cars never change lane.
	/// </summary>
	private int  		_DirectionX;
	private int 		_Direction;
	/// <summary>
	/// X the car is held to; TurnDirection moves it by one 7-unit lane, which widens the clamp
	/// range used in FixedUpdate.
	/// </summary>
	private float 		_DestinationX;
	public  bool 		_IsNearPassDone;

	private Transform[]	_Tire = new Transform[4];
	private float 		_BaseSpeed = 8.3333f;

	private Transform[] _BackLight = new Transform[2];
	/// <summary>
	/// Runs after initData, which is called right after Instantiate, so _Direction and _Data are
	/// already set here.
	/// </summary>
	void Start () {
		_Transform = transform;

		_BackLight[0] = _Transform.Find ("BrakeLight/LightL");
		_BackLight[1] = _Transform.Find ("BrakeLight/LightR");

		_BackLight[0].gameObject.SetActive (false);
		_BackLight[1].gameObject.SetActive (false);

		_Tire [0] = transform.Find ("tireFrontLParent/tireFrontL");
		_Tire [1] = transform.Find ("tireFrontRParent/tireFrontR");
		_Tire [2] = transform.Find ("tireBackL");
		_Tire [3] = transform.Find ("tireBackR");

		if (_Direction == 1)
		{
			_Transform.eulerAngles = new Vector3(0.0f, 180.0f, 0.0f);
		}

		// Random.Range with int bounds excludes 6, so one of colour slots 0 to 5 is picked for the
		// car model's material.
		_Transform.Find ("Body").GetComponent<Renderer> ().materials [DataInGame.Instance._CarData [(int)_Data._CarID]._MaterialID].color = DataInGame.Instance._CarData [(int)_Data._CarID]._Color [Random.Range (0, 6)];

		StartCoroutine ("TurnLightOn");
	}

	public void initData(EnemyData data)
	{
		_Data = data;


		// In game mode 2 and in reversed normal levels, cars never change lane.
		if ( DataInGame.Instance._GameMode == 2 || (DataInGame.Instance._GameMode == GAMEMODE.NORMAL && GameScene._Instance._LevelController.GetComponent<LevelController>()._Reverse ) ){
			_Data._TurnDirection = EnemyData.Turn.None;
		}
		// Example: a speed enum value of 2 gives 8.3333 * (4 + 1) = 41.67.
		_Speed = _BaseSpeed * (4.0f + ((int)_Data._Speed) * 0.5f);
		// Lane centres are 7 apart: enum value 0 gives -10.5 and 3 gives 10.5; LevelController
		// spawns at the same X.
		_DestinationX = -10.5f + ((int ) _Data._EPosX) * 7.0f;
		_Direction = (int)_Data._Direction;
	}
	void Update () {
		RaycastHit hit;
		LayerMask otherCar = 1 << 11;
		// A car ahead within 25 units keeps this one from passing it: beyond 15 units the speed
		// only drops to match, closer it falls to the other car's speed minus 15, held within 5 to
		// 100.
		if(Physics.Raycast(_Transform.position + new Vector3(0.0f, 0.0f, 0.0f), _Transform.forward, out hit, 25.0f, otherCar)){
			if(Mathf.Abs(hit.transform.position.z - _Transform.position.z) >15.0f){
				if(_Speed > hit.transform.GetComponent<Enemy>()._Speed){
					_Speed = hit.transform.GetComponent<Enemy>()._Speed;
				}
			}
			else{
				_Speed = Mathf.Clamp((hit.transform.GetComponent<Enemy>()._Speed - 15.0f), 5.0f, 100.0f);
			}
		}

	}

	void FixedUpdate () {
		if (GameScene._Instance._UIHUD._TimeCounter != 0)
				return;
		//Enemy try to turn action
		if (!_DidTurn) {
			// A lane change is tried only while the car is 50 to 100 units ahead of the player in
			// Z, and at most once.
			if (( _Transform.position.z - GameScene._Instance._Player.position.z ) < 100.0f && ( _Transform.position.z - GameScene._Instance._Player.position.z ) > 50.0f ) {

//				Raycast is to avoid crash
				RaycastHit hit;
				
				LayerMask otherCar = 1 << 11;
				// Each ray starts one lane over and 35 back, and looks 75 forward, so the target
				// lane must be free from 35 behind to 40 ahead.
				if (!Physics.Raycast (_Transform.position+new Vector3(-7.0f, 1.0f,-35.0f), Vector3.forward, out hit, 75.0f, otherCar) && _DirectionX < 0) {
					_DidTurn = true;
					TurnDirection();
				}
				else if(!Physics.Raycast (_Transform.position+new Vector3(7.0f, 1.0f,-35.0f), Vector3.forward, out hit, 75.0f, otherCar) && _DirectionX > 0){
					_DidTurn = true;
					TurnDirection();
				}
				
			}
		}

		//back driving
		if (_Direction == 0) {
			for (int i = 0; i < 4; i++) {
				float tireTurnsPerSecond = _Speed / 3.5814157f;
				float degrees = tireTurnsPerSecond * 360.0f * Time.fixedDeltaTime;
				_Tire [i].Rotate (degrees, 0.0f, 0.0f, Space.Self);
			}
			_Transform.Translate (new Vector3 (0.2f * _DirectionX, 0.0f, 1.0f) * _Speed * Time.fixedDeltaTime, Space.World);
			float _ClampX = _DestinationX;

			if (_DirectionX < 0) {
				// Example: at x -3.5 with _DirectionX -1, the range [-3.5, 3.5] pins the car to
				// its lane; once TurnDirection sets the target to -10.5, the range becomes [-10.5,
				// -3.5] and the 0.2 * _Speed drift carries it across.
				_ClampX = Mathf.Clamp (_Transform.position.x, _DestinationX, _DestinationX + 7.0f);
				// Reaching the target lane after the turn ends the turn signal loop and switches that
				// light off.
				if (_DidTurn && Mathf.Abs (_ClampX - _DestinationX) < Mathf.Epsilon) {
					_IsTurnOver = true;
					_BackLight[0].gameObject.SetActive (false);
				}
			} else if (_DirectionX > 0) {
				_ClampX = Mathf.Clamp (_Transform.position.x, _DestinationX - 7.0f, _DestinationX);
				if (_DidTurn && Mathf.Abs (_ClampX - _DestinationX) < Mathf.Epsilon) {
					_IsTurnOver = true;
					_BackLight[1].gameObject.SetActive (false);
				}
			}
			_Transform.position = new Vector3 (_ClampX, _Transform.position.y, _Transform.position.z);
		} else {
			for (int i = 0; i < 4; i++) {
				float tireTurnsPerSecond = _Speed / 11.309733f;
				float degrees = - tireTurnsPerSecond * 360.0f * Time.fixedDeltaTime;
				_Tire [i].Rotate (degrees, 0.0f, 0.0f, Space.Self);
			}
			_Transform.Translate (new Vector3 (0.0f, 0.0f, -1.0f) * _Speed * Time.fixedDeltaTime, Space.World);
		}

		// Cars more than 20 units behind the player are destroyed.
		if ((_Transform.position.z  - GameScene._Instance._Player.position.z) < -20.0f) {
			Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// The edge lanes turn the other way: Left from Pos1 moves +7, and Right from Pos4 moves -7.
	/// </summary>
	void TurnDirection()
	{
		switch (_Data._TurnDirection) {
		case EnemyData.Turn.Left:
			if( _Data._EPosX == EnemyData.EPosX.Pos1){
				_DirectionX = 1;
				_DestinationX +=7.0f;
			}else {
				_DirectionX = -1;
				_DestinationX -= 7.0f;
			}
			break;
		case EnemyData.Turn.Right:
			if( _Data._EPosX == EnemyData.EPosX.Pos4){
				_DirectionX = -1;
				_DestinationX -= 7.0f;
			}else {
				_DirectionX = 1;
				_DestinationX += 7.0f;
			}
			break;
		}
	}

	/// <summary>
	/// The chosen light flips every 0.5 s; the loop ends only once FixedUpdate sets _IsTurnOver.
	/// </summary>
	IEnumerator TurnLightOn()
	{
		bool onOrOff = false;
		while (!_IsTurnOver) {
			switch (_Data._TurnDirection) {
			case EnemyData.Turn.Left:
				if( _Data._EPosX == EnemyData.EPosX.Pos1){
					_DirectionX = 1;
					if(onOrOff){
						_BackLight[1].gameObject.SetActive (true);
						onOrOff = false;
					}
					else{
						_BackLight[1].gameObject.SetActive (false);
						onOrOff = true;
					}
				}else {
					_DirectionX = -1;
					if(onOrOff){
						_BackLight[0].gameObject.SetActive (true);
						onOrOff = false;
					}
					else{
						_BackLight[0].gameObject.SetActive (false);
						onOrOff = true;
					}
				}
				break;
			case EnemyData.Turn.Right:
				if( _Data._EPosX == EnemyData.EPosX.Pos4){
					_DirectionX = -1;
					if(onOrOff){
						_BackLight[0].gameObject.SetActive (true);
						onOrOff = false;
					}
					else{
						_BackLight[0].gameObject.SetActive (false);
						onOrOff = true;
					}
				}else {
					_DirectionX = 1;
					if(onOrOff){
						_BackLight[1].gameObject.SetActive (true);
						onOrOff = false;
					}
					else{
						_BackLight[1].gameObject.SetActive (false);
						onOrOff = true;
					}
				}
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}
}
