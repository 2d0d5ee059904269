/*
 * Builds an endless road and streams traffic onto it as the player drives along +Z. Awake loads
 * the 26 enemy car prefabs, lays 11 road tiles and generates the first wave. Update then adds road
 * ten tiles at a time, and once the player nears the pending wave it creates each of that wave's
 * cars and generates the next. GenerateWave picks the rows, car counts, lanes, speeds and turns at
 * random, using randomSort for distinct lanes and speeds and GetRandomCarID for the weighted
 * models. _CurWDistanceZ and _CurWaveData carry the pending wave from frame to frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelControllerEndless : MonoBehaviour {
    /// <summary>
    /// Count of road tiles placed beyond the first one; Awake sets it to 10 and Update raises it by
    /// 10 each time it lays more road.
    /// </summary>
    public int _Length;

    private float _WaveDensity =  100f; //两波NPC之间的Z轴距离密度值 单位M 与配置表中的值相乘
    private float _FormationDensity =  30f; //每排阵列之间的Z轴距离密度值 单位M 与配置表中的值相乘
    private int _SpawnDistance = 300;   //开始加载NPC的距离 单位M

    private int _CurWave; //当前的  波数
    /// <summary>
    /// Running total, in units of _WaveDensity (100 m), of where the pending wave starts; each new
    /// wave's gap is added to it.
    /// </summary>
    private int _CurWDistanceZ;//下一排阵列出现的Z坐标
    private WaveData _CurWaveData; //当前NPC阵列的数据

    private string[] _EnemyName = new string[26];
		private Transform[] _EnemyPrefab = new Transform[26];

		void Awake () {
				for (int i = 0; i < _EnemyName.Length; i++) {
						_EnemyName[i] = "EnemyCar" + (i + 1).ToString();
				}
				for (int i = 0; i < _EnemyPrefab.Length; i++) {
						// Each prefab EnemyCar1..EnemyCar26 must exist under
						// Resources/CarEnemyPrefab, since a missing one leaves null and
						// GetComponent then throws; index i here matches CarID i.
						GameObject _EnemyPrefabObj = Resources.Load("CarEnemyPrefab/" + _EnemyName[i]) as GameObject;
						_EnemyPrefab[i] = _EnemyPrefabObj.GetComponent<Transform>();
				}
        _Length = 10;
        // Lays 11 tiles 1000 m apart at z = -1000, 0, ..., 9000, so the road begins one tile
        // before z = 0.
        for (int i=0;i<_Length+1; i++)
        {
            GameObject _TmpRoad = Resources.Load("Road/Road"+(DataInGame.Instance._EndlessMapID + 1)) as GameObject;
            Instantiate(_TmpRoad, new Vector3(0, 0, -1000+i*1000), Quaternion.Euler(new Vector3(0, 0, 0)));
        }
        // The first wave must exist before Update reads _CurWaveData and _CurWDistanceZ.
        _CurWaveData = GenerateWave();// 创建NPC阵列 并接收阵列的数据
        _CurWDistanceZ =  _CurWaveData._WDistanceZ; //接收下一排出现的Z轴距离
		}
		
		void Start () {
        
		}
		
		void Update () {
        //-------------循环地面块-密度值是1000--------------
        if (GameScene._Instance._Player.position.z >(_Length-2) *1000 )
        {
            _Length += 10;
            for (int i = _Length-10; i < _Length; i++)
            {
                GameObject _TmpRoad = Resources.Load("Road/Road" + (DataInGame.Instance._EndlessMapID + 1)) as GameObject;
                Instantiate(_TmpRoad, new Vector3(0, 0, i*1000), Quaternion.Euler(new Vector3(0, 0, 0)));
            }
            
        }

        //-------------循环NPC阵列-密度值是100--------------
        if (_CurWDistanceZ * _WaveDensity - GameScene._Instance._Player.position.z < _SpawnDistance)//距离小于一定值就开始生成NPC
        { 
            //single NPC 阵列
            float FPos = (_CurWDistanceZ) * _WaveDensity;//每个阵列的Z坐标基准值--阵列中包含的NPC间有固定的数值间隔--阵排间有随机的数值间隔
            // Row offsets build on one another: with a base of 300 m (a first gap of 3) and deltas
            // 0, 1, 2, the rows sit at 300, 330 and 390 m.
            for (int i = 0; i < _CurWaveData._FormationData.Count; i++)
            {
                FPos += _CurWaveData._FormationData[i]._FPosZDelta * _FormationDensity;
                 
                for (int j=0;j<_CurWaveData._FormationData[i]._EnemyData.Count;j++)
                {
                    EnemyData _SingleEnemy = _CurWaveData._FormationData[i]._EnemyData[j];
                    // Lane ordinals 0-3 map to x = -10.5, -3.5, 3.5 and 10.5, which are 7 m apart.
                    float EPosX =  -10.5f + ((int)(_SingleEnemy._EPosX)) * 7f;                    
                    // Adds the car's own 0-8 m stagger to its row's Z.
                    float EPosZ =  FPos + _SingleEnemy._EPosZ ; 

                    // Y comes from the prefab's own position, so each model keeps its height.
                    Transform _Obj = Instantiate(_EnemyPrefab[(int)_SingleEnemy._CarID], new Vector3(EPosX, _EnemyPrefab[(int)_SingleEnemy._CarID].position.y, EPosZ), Quaternion.Euler(new Vector3(0, 0, 0))) as Transform;
                    _Obj.GetComponent<Enemy>().initData(_SingleEnemy);
                }
            }
            _CurWaveData = null;
            _CurWaveData = GenerateWave();
            // Adds the new gap to the last wave's start, so the waves sit 300 or 400 m apart.
            _CurWDistanceZ +=  _CurWaveData._WDistanceZ;

        }
		}

    private WaveData GenerateWave()
    {
        WaveData _NewWaveData = new WaveData();
        // The int overload excludes its maximum, so the gap is 3 or 4 units and there are 1 to 3
        // rows.
        _NewWaveData._WDistanceZ = Random.Range(3, 5);
        int _RowNum = Random.Range(1, 4); //1-3排  阵

        for (int i = 0; i < _RowNum; i++)
        {
            FormationData _NewFormData = new FormationData();
            // The row index is used as the delta, and the spawner sums these into offsets of 0, 1
            // and 3 times the formation density.
            _NewFormData._FPosZDelta = i;
            
            //随机NPC位置
            List<int> tmpPosNum = randomSort(4);//随机 四个车道
            //随机NPC速度
            List<int> tmpSpeedNum = randomSort(8);//八种速度


            // 1辆 2辆 3辆 4辆  单词NPC的出现概率
            int _Num = 0; //Hard模式下 容易多一些
            // The first branch gives 1/2/3/4 cars with a 5/60/25/10 percent chance, and the second
            // with 5/20/70/5.
            int tmpDifNum = Random.Range(0, 100);
            // Taken in mode 2, or in NORMAL mode when the LevelController reports _Reverse.
            if(DataInGame.Instance._GameMode == 2 || (DataInGame.Instance._GameMode == GAMEMODE.NORMAL && GameScene._Instance._LevelController.GetComponent<LevelController>()._Reverse) )//Hard模式下 容易多一些
             {
                 if (tmpDifNum < 5)
                 {  _Num = 1;   }
                 else if (tmpDifNum < 65) {  _Num = 2;   }
                 else if (tmpDifNum < 90) {  _Num = 3;   }
                 else { _Num = 4;   }
             }
             else //普通模式的时候
             {
                 if (tmpDifNum < 5)
                 {
                     _Num = 1;
                 }
                 else if (tmpDifNum < 25)
                 {
                     _Num = 2;
                 }
                 else if (tmpDifNum < 95)
                 {
                     _Num = 3;
                 }
                 else
                 {
                     _Num = 4;
                 }
             } 

            for (int j = 0; j < _Num; j++)
            {
                EnemyData _singleEnemyData = new EnemyData();
                _singleEnemyData._CarID = GetRandomCarID();//随机NPC车ID
                _singleEnemyData._Direction = EnemyData.Direction.Foward;
                // Taking the first _Num entries of a shuffled 0-3 list gives each car in a row its
                // own lane, and _Num is never more than 4.
                _singleEnemyData._EPosX = (EnemyData.EPosX)tmpPosNum[j];
                if (DataInGame.Instance._GameMode == 2)
                {
                    // In mode 2 the two lanes at negative x carry reverse traffic.
                    if (_singleEnemyData._EPosX == EnemyData.EPosX.Pos1 || _singleEnemyData._EPosX == EnemyData.EPosX.Pos2)
                    {
                        _singleEnemyData._Direction = EnemyData.Direction.Reverse;
                    }
                }
                _singleEnemyData._EPosZ = Random.Range(0f, 8f);//0-8米范围的随机
                // Speeds are drawn the same way, so no two cars in a row share one.
                _singleEnemyData._Speed = (EnemyData.Speed)tmpSpeedNum[j];//随机NPC车速度值
                _singleEnemyData._TurnDirection = EnemyData.Turn.None;
                //添加NPC数据
                _NewFormData._EnemyData.Add(_singleEnemyData);

               //如果NPC只有一辆车 就随机转弯
                if (_Num == 1)
                {
                    // A single car turns Left 30% of the time, Right 30% and goes straight 40%;
                    // setting this after Add still changes the listed entry because EnemyData is a
                    // class.
                    int tmpNum = Random.Range(0, 100);
                    if (tmpNum < 30)
                    {
                        _singleEnemyData._TurnDirection = EnemyData.Turn.Left;
                    }
                    else if(tmpNum<60)
                    {
                        _singleEnemyData._TurnDirection = EnemyData.Turn.Right;
                    }
                }
            }
            //添加阵列数据
            _NewWaveData._FormationData.Add(_NewFormData);
        }

        return _NewWaveData;

    }
    /// <summary>
    /// Returns 0..num-1 in random order by moving a random remaining element across until none are
    /// left; a num of 0 or less gives an empty list.
    /// </summary>
    private List<int> randomSort(int num)
    {
        //step 1 add from
        List<int> fromList = new List<int>();
        for (int i = 0; i < num; i++)
        {
           fromList.Add(i);
        }

        //step 2 random sort
        List<int> toList = new List<int>();
        while (fromList.Count > 0)
        {
            int ind = Random.Range(0, fromList.Count);
            toList.Add(fromList[ind]);
            fromList.RemoveAt(ind);
        }
        return toList;
    }

    private EnemyData.CarID GetRandomCarID()
    {
        EnemyData.CarID _CarID = EnemyData.CarID.Car1;
        // Interval i of this table, its lower bound included, maps to CarID i, so its width sets
        // that car's chance out of 100 draws; the last five models get narrower intervals than the
        // 4-wide ones before them.
        float[] array = { 0, 4f, 8f, 12f, 16f, 20f, 24f, 28f, 32f, 36f, 40f, 44f, 48f, 52f, 56f, 60f, 64f, 68f, 72f, 76f,80f,  84f,  87f,  90f,  93f,   96f, 100f };
       
        // The int overload excludes the upper bound, so this draws 0 to 99.
        int random = Random.Range(0, 100);
        // The intervals cover 0-100 with no gaps, so exactly one matches; e.g. 85 falls in [84,
        // 87) at index 21, giving Car22.
        for (int i = 0; i < array.Length - 1; i++)
        {
            if (random >= array[i] && random < array[i + 1])
            {
                _CarID = (EnemyData.CarID)i;
            }
        }
       
        return _CarID;
    }
}
