/*
 * Builds and runs a level from _LevelData: Awake loads the 26 enemy prefabs and lays road
 * segments, Update spawns one wave at a time as the player comes within 200 units of it, and
 * FixedUpdate counts _CurTime up to _LevelTime.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {

	public int 				_LevelTime;
	public float			_CurTime;

	public int 				_CurWave;

	public LevelData		_LevelData;
	public int				_MapID;
	public bool				_Reverse = false;

	private int 			_CurWDistanceZ;

	private float 			_WaveDensity = 100.0f;
	private float 			_FormationDensity = 20.0f;

	private int 			_SpawnDistance = 200;
	private string[] 		_EnemyName = new string[26];
	private Transform[] 	_EnemyPrefab = new Transform[26];

	void Awake () {
		// There must be at least one wave. Wave distances add up, so this holds the running total.
		_CurWDistanceZ = _LevelData._WaveData [0]._WDistanceZ;

		for (int i = 0; i < _EnemyName.Length; i++) {
			_EnemyName[i] = "EnemyCar" + (i+1);
		}

		for (int i = 0; i < _EnemyPrefab.Length; i++) {
			GameObject enemyPrefab = Resources.Load ("CarEnemyPrefab/" + _EnemyName [i]) as GameObject;
			_EnemyPrefab[i] = enemyPrefab.GetComponent<Transform>();
		}

		// Segments are 1000 long from z -1000, two more than _Length.
		for (int i = 0; i < _LevelData._Length + 2; i ++) {
			GameObject mapPrefab = Resources.Load ("Road/Road" + (_MapID + 1)) as GameObject;
			Instantiate (mapPrefab, new Vector3 (0, 0, -1000 + i * 1000), Quaternion.Euler (new Vector3 (0, 0, 0)));
		}

		// Example: _Length 2 gives 2000 / 66.6666, just over 30, so 31.
		_LevelTime = Mathf.CeilToInt (_LevelData._Length * 1000 / 66.6666f);
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (_CurWave < _LevelData._WaveData.Count) {

			// The trigger multiplies by 100, matching _WaveDensity's default. Formation offsets
			// add up: wave distance 10 with deltas 1 and 2 puts formations at 1020 and 1060.
			if((_CurWDistanceZ *100.0f) - GameScene._Instance._Player.position.z < _SpawnDistance){
				float curWaveZ = _CurWDistanceZ * _WaveDensity;
				for(int j = 0; j < _LevelData._WaveData[_CurWave]._FormationData.Count; j ++){
					curWaveZ += _LevelData._WaveData[_CurWave]._FormationData[j]._FPosZDelta * _FormationDensity;
					for(int k = 0; k < _LevelData._WaveData[_CurWave]._FormationData[j]._EnemyData.Count; k++){
						EnemyData data = _LevelData._WaveData[_CurWave]._FormationData[j]._EnemyData[k];
						float posX = -10.5f + ((int)data._EPosX) * 7.0f;
						float posZ = curWaveZ + data._EPosZ;
						Transform enemyCar = Instantiate (_EnemyPrefab[(int)data._CarID], new Vector3 (posX, _EnemyPrefab[(int)data._CarID].position.y, posZ), Quaternion.Euler (new Vector3 (0, 0, 0))) as Transform;
						enemyCar.GetComponent<Enemy>().initData(data);
					}
				}
				_CurWave ++ ;

				if(_CurWave < _LevelData._WaveData.Count){
					_CurWDistanceZ += _LevelData._WaveData[_CurWave]._WDistanceZ;
				}
			}
		}
	}

	void FixedUpdate()
	{
		if (_CurTime < _LevelTime) {
			_CurTime += Time.fixedDeltaTime;
		} else {

		}
	}

}
