/*
 * Holds game-wide session values and fixed tuning tables in one DataInGame object that survives
 * scene loads. Callers reach it through Instance, which returns the cached object, else finds one
 * in the loaded scenes, else creates one on a new GameObject. Awake keeps only the first instance
 * and fills two 60-entry level tables and 26 car entries: price, handling figures, engine and
 * material IDs, and six paint colours picked from a 17-colour palette. Because the tables are
 * filled in Awake, readers need that Awake to have run, which Instance ensures when it creates the
 * object itself. The session fields are public, and nothing in this class changes them after their
 * initialisers.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// As a MonoBehaviour with public fields, its values are serialized by Unity. On an instance placed
/// in a scene, Inspector values replace the field initialisers below, including the array sizes.
/// </summary>
public class DataInGame : MonoBehaviour
{
	/// <summary>
	/// Cached singleton. It is set by Awake or by the Instance getter. Unity's overloaded == treats
	/// a destroyed object as null, so a destroyed instance makes the getter search again.
	/// </summary>
	static private DataInGame    _Instance; 
	/// <summary>
	/// Resolves lazily. It returns the cache if it is alive, otherwise searches the loaded scenes,
	/// otherwise builds a fresh host object. The result is non-null in every branch.
	/// </summary>
	static public DataInGame Instance
	{
		get
		{
			if(_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(DataInGame)) as DataInGame;
				if(_Instance == null)
				{
					GameObject go = new GameObject("_DataInGame");
					DontDestroyOnLoad(go);
					// AddComponent runs the new component's Awake immediately. Awake sets
					// _Instance to this same component and fills every table before the getter
					// returns, so this assignment stores the same object again.
					_Instance = go.AddComponent<DataInGame>();
				}
			}
			return _Instance;
		}
	}
	
	public int _Score = 0;//character score value
	/// <summary>
	/// Ad and revive state starts from these initialisers. No method in this class reads or writes
	/// them afterwards.
	/// </summary>
	public int _AdShowCount = 2;
	public bool _IsAdRequested = false;
	public bool _IsFirstAdShow = false;
	public bool _IsRevive = false;
	
	/// <summary>
	/// It has no initialiser, so it starts at 0, as _GameWin starts at false.
	/// </summary>
	public int _H5ID;
	public int _ShowH5orAdmob = 0;//0: show h5; 1: show admob
	public bool _GameWin;
	
	public int _GameMode = 0;//0: highway mode; 1: endless mode
	public int _EndlessMapID = 0;
	/// <summary>
	/// Starts false and is never set in this class.
	/// </summary>
	public bool _DidGameGlobalControllerCreate = false;

	public string _LoadSceneName = string.Empty;
	
	/// <summary>
	/// Awake writes indices 0 to 25. An array shorter than 26, for example one resized in the
	/// Inspector, makes those writes throw IndexOutOfRangeException. Nothing here creates the
	/// CarData elements or their _Color arrays, so they must already be in place before Awake runs.
	/// </summary>
	public CarData [] _CarData = new CarData[26]; 
	/// <summary>
	/// Both level arrays are written at every index from 0 to 59, so each needs at least 60 slots.
	/// </summary>
	public int [] _LevelEndPosZ = new int[60];
	public int [] _LevelUnlock = new int[60];

	/// <summary>
	/// Both fields default to 0, and nothing in this class assigns them.
	/// </summary>
	public int _AccOrBrake;
	public int _LeftOrRight;
	
	// Use this for initialization
	void Awake ()
	{
		// A second DataInGame loaded with a scene is destroyed, so the earlier one, kept alive by
		// DontDestroyOnLoad, keeps the session's flags.
		if (_Instance != null && _Instance != this) {
			// Destroy removes the whole GameObject, including any other components on it, at the
			// end of the current frame. The return is needed because otherwise the next lines
			// would point _Instance at this doomed object and mark it persistent.
			Destroy (gameObject);
			return;
		}
		_Instance = this;
		// Unity applies DontDestroyOnLoad only to root GameObjects. A DataInGame placed under a
		// parent therefore needs to sit on a root object to persist.
		DontDestroyOnLoad(_Instance.gameObject);
		
		//highway unlock
		_LevelUnlock[0] = 0;
		// Values never decrease with index. They go up by 1 through index 8, then by 2 from index
		// 9 (10) to index 29 (50), then by 3 to index 59 (140). For example, index 30 is 50 + 3 =
		// 53.
		_LevelUnlock[1] = 1;
		_LevelUnlock[2] = 2;
		_LevelUnlock[3] = 3;
		_LevelUnlock[4] = 4;
		_LevelUnlock[5] = 5;
		_LevelUnlock[6] = 6;
		_LevelUnlock[7] = 7;
		_LevelUnlock[8] = 8;
		// The step widens here: index 8 holds 8, but index 9 jumps to 10.
		_LevelUnlock[9] = 10;
		
		_LevelUnlock[10] = 12;
		_LevelUnlock[11] = 14;
		_LevelUnlock[12] = 16;
		_LevelUnlock[13] = 18;
		_LevelUnlock[14] = 20;
		_LevelUnlock[15] = 22;
		_LevelUnlock[16] = 24;
		_LevelUnlock[17] = 26;
		_LevelUnlock[18] = 28;
		_LevelUnlock[19] = 30;
		
		_LevelUnlock[20] = 32;
		_LevelUnlock[21] = 34;
		_LevelUnlock[22] = 36;
		_LevelUnlock[23] = 38;
		_LevelUnlock[24] = 40;
		_LevelUnlock[25] = 42;
		_LevelUnlock[26] = 44;
		_LevelUnlock[27] = 46;
		_LevelUnlock[28] = 48;
		_LevelUnlock[29] = 50;
		
		// From index 30 on, each entry is the previous one plus 3, ending at 140 for index 59.
		_LevelUnlock[30] = 53;
		_LevelUnlock[31] = 56;
		_LevelUnlock[32] = 59;
		_LevelUnlock[33] = 62;
		_LevelUnlock[34] = 65;
		_LevelUnlock[35] = 68;
		_LevelUnlock[36] = 71;
		_LevelUnlock[37] = 74;
		_LevelUnlock[38] = 77;
		_LevelUnlock[39] = 80;
		
		_LevelUnlock[40] = 83;
		_LevelUnlock[41] = 86;
		_LevelUnlock[42] = 89;
		_LevelUnlock[43] = 92;
		_LevelUnlock[44] = 95;
		_LevelUnlock[45] = 98;
		_LevelUnlock[46] = 101;
		_LevelUnlock[47] = 104;
		_LevelUnlock[48] = 107;
		_LevelUnlock[49] = 110;
		
		_LevelUnlock[50] = 113;
		_LevelUnlock[51] = 116;
		_LevelUnlock[52] = 119;
		_LevelUnlock[53] = 122;
		_LevelUnlock[54] = 125;
		_LevelUnlock[55] = 128;
		_LevelUnlock[56] = 131;
		_LevelUnlock[57] = 134;
		_LevelUnlock[58] = 137;
		_LevelUnlock[59] = 140;

		// Unlike _LevelUnlock, these values do not grow with index. Index 10 is 4200, index 11
		// rises to 5000, and index 13 falls back to 3500. They stay between 2500 and 11400.
		_LevelEndPosZ[0] = 3300;
		_LevelEndPosZ[1] = 3000;
		_LevelEndPosZ[2] = 3500;
		_LevelEndPosZ[3] = 3100;
		_LevelEndPosZ[4] = 2800;
		_LevelEndPosZ[5] = 2500;
		_LevelEndPosZ[6] = 3700;
		_LevelEndPosZ[7] = 2600;
		_LevelEndPosZ[8] = 2700;
		_LevelEndPosZ[9] = 2500;
		_LevelEndPosZ[10] = 4200;
		
		// The blank-line blocks here start at 11, 21, 31 and so on, one index later than the
		// _LevelUnlock blocks. Only the bracketed index decides which level an entry belongs to.
		_LevelEndPosZ[11] = 5000;
		_LevelEndPosZ[12] = 5400;
		_LevelEndPosZ[13] = 3500;
		_LevelEndPosZ[14] = 3600;
		_LevelEndPosZ[15] = 3500;
		_LevelEndPosZ[16] = 3900;
		_LevelEndPosZ[17] = 3500;
		_LevelEndPosZ[18] = 3000;
		_LevelEndPosZ[19] = 4000;
		_LevelEndPosZ[20] = 5800;
		
		_LevelEndPosZ[21] = 6400;
		_LevelEndPosZ[22] = 5500;
		_LevelEndPosZ[23] = 3600;
		_LevelEndPosZ[24] = 4500;
		_LevelEndPosZ[25] = 5500;
		_LevelEndPosZ[26] = 5200;
		_LevelEndPosZ[27] = 4000;
		_LevelEndPosZ[28] = 4600;
		_LevelEndPosZ[29] = 4800;
		_LevelEndPosZ[30] = 5800;
		
		_LevelEndPosZ[31] = 7000;
		_LevelEndPosZ[32] = 5400;
		_LevelEndPosZ[33] = 5100;
		_LevelEndPosZ[34] = 5800;
		_LevelEndPosZ[35] = 7200;
		_LevelEndPosZ[36] = 7100;
		_LevelEndPosZ[37] = 5500;
		_LevelEndPosZ[38] = 6200;
		_LevelEndPosZ[39] = 6200;
		_LevelEndPosZ[40] = 6500;
		
		_LevelEndPosZ[41] = 7500;
		_LevelEndPosZ[42] = 7900;
		_LevelEndPosZ[43] = 6300;
		_LevelEndPosZ[44] = 6600;
		_LevelEndPosZ[45] = 9300;
		_LevelEndPosZ[46] = 8900;
		_LevelEndPosZ[47] = 7000;
		_LevelEndPosZ[48] = 8200;
		_LevelEndPosZ[49] = 7100;
		_LevelEndPosZ[50] = 8300;
		
		_LevelEndPosZ[51] = 8500;
		_LevelEndPosZ[52] = 7700;
		_LevelEndPosZ[53] = 7500;
		_LevelEndPosZ[54] = 7100;
		_LevelEndPosZ[55] = 11400;
		_LevelEndPosZ[56] = 10000;
		_LevelEndPosZ[57] = 8400;
		_LevelEndPosZ[58] = 8700;
		_LevelEndPosZ[59] = 7700;
		
		//car data prices
		_CarData[0]._CarPrice = 2000;
		// Prices rise strictly with index, from 2000 at index 0 to 550000 at index 25. Any new car
		// slotted between two others needs a price between theirs to keep that order.
		_CarData[1]._CarPrice = 3000;
		_CarData[2]._CarPrice = 5000;
		_CarData[3]._CarPrice = 7500;
		_CarData[4]._CarPrice = 10000;
		
		_CarData[5]._CarPrice = 12500;
		_CarData[6]._CarPrice = 15000;
		_CarData[7]._CarPrice = 20000;
		_CarData[8]._CarPrice = 25000;
		_CarData[9]._CarPrice = 30000;
		
		_CarData[10]._CarPrice = 35000;
		_CarData[11]._CarPrice = 45000;
		_CarData[12]._CarPrice = 55000;
		_CarData[13]._CarPrice = 65000;
		_CarData[14]._CarPrice = 80000;
		
		_CarData[15]._CarPrice = 95000;
		_CarData[16]._CarPrice = 110000;
		_CarData[17]._CarPrice = 130000;
		_CarData[18]._CarPrice = 150000;
		_CarData[19]._CarPrice = 190000;
		
		_CarData[20]._CarPrice = 230000;
		_CarData[21]._CarPrice = 280000;
		_CarData[22]._CarPrice = 330000;
		_CarData[23]._CarPrice = 390000;
		_CarData[24]._CarPrice = 450000;
		
		_CarData[25]._CarPrice = 550000;

		//car data speed max
		_CarData[0]._SpeedMax 	= 87.5f;
		// These lines are grouped by columns, not listed in index order. The blocks are
		// {0,5,10,15,20}, {1,6,11,16,21,22}, {2,7,12,17,23}, {3,8,13,18,24} and {4,9,14,19,25}.
		// Read by index, the values never decrease, rising from 87.5 to 191.6667 in steps of about
		// 5.2083, and some neighbours are equal, such as indices 1 and 2 at 92.7083.
		_CarData[5]._SpeedMax 	= 103.125f;
		_CarData[10]._SpeedMax 	= 123.9583f;
		_CarData[15]._SpeedMax 	= 144.7917f;
		_CarData[20]._SpeedMax 	= 165.625f;
		
		_CarData[1]._SpeedMax 	= 92.7083f;
		_CarData[6]._SpeedMax 	= 108.3333f;
		_CarData[11]._SpeedMax 	= 129.1667f;
		_CarData[16]._SpeedMax 	= 150f;
		_CarData[21]._SpeedMax 	= 170.8333f;
		// Index 22 sits in this block, which pushes 23, 24 and 25 into the following blocks.
		// Search by index, not by position.
		_CarData[22]._SpeedMax 	= 176.0417f;
		
		_CarData[2]._SpeedMax 	= 92.7083f;
		_CarData[7]._SpeedMax 	= 108.3333f;
		_CarData[12]._SpeedMax 	= 134.375f;
		_CarData[17]._SpeedMax 	= 155.2083f;
		_CarData[23]._SpeedMax 	= 181.25f;
		
		_CarData[3]._SpeedMax 	= 97.9167f;
		_CarData[8]._SpeedMax 	= 113.5417f;
		_CarData[13]._SpeedMax 	= 134.375f;
		_CarData[18]._SpeedMax 	= 160.4167f;
		_CarData[24]._SpeedMax 	= 186.4583f;
		
		_CarData[4]._SpeedMax 	= 97.9167f;
		_CarData[9]._SpeedMax 	= 118.75f;
		_CarData[14]._SpeedMax 	= 139.5833f;
		_CarData[19]._SpeedMax 	= 160.4167f;
		_CarData[25]._SpeedMax 	= 191.6667f;
		
		//car data acc
		_CarData[0]._Acc = 10.4167f;
		// These blocks differ from the _SpeedMax layout: 22 falls in the third block, and 24 and
		// 25 share the last. By index, values never decrease, from 10.4167 to 41.6667, mostly in
		// steps of about 1.5625 (10.4167 + 1.5625 ≈ 11.9791 at index 1).
		_CarData[5]._Acc = 16.6667f;
		_CarData[10]._Acc = 22.9167f;
		_CarData[15]._Acc = 29.1667f;
		_CarData[20]._Acc = 35.4167f;
		
		_CarData[1]._Acc = 11.9791f;
		_CarData[6]._Acc = 18.2292f;
		_CarData[11]._Acc = 22.9167f;
		_CarData[16]._Acc = 30.7292f;
		_CarData[21]._Acc = 35.4167f;
		
		_CarData[2]._Acc = 13.5417f;
		_CarData[7]._Acc = 19.7917f;
		_CarData[12]._Acc = 24.4792f;
		_CarData[17]._Acc = 30.7292f;
		_CarData[22]._Acc = 36.9792f;
		
		_CarData[3]._Acc = 13.5417f;
		_CarData[8]._Acc = 21.3542f;
		_CarData[13]._Acc = 26.0417f;
		_CarData[18]._Acc = 32.2917f;
		_CarData[23]._Acc = 38.5417f;
		
		_CarData[4]._Acc = 15.1042f;
		_CarData[9]._Acc = 21.3542f;
		_CarData[14]._Acc = 27.6042f;
		_CarData[19]._Acc = 33.8542f;
		_CarData[24]._Acc = 38.5417f;
		// Index 25 is added to this block, so this column has six entries.
		_CarData[25]._Acc = 41.6667f;

		//car data acc decay
		_CarData[0]._AccDecay = 2.0f;
		// Uses the same block layout as _SpeedMax, but the values run the other way. They never
		// increase by index, going from 2.0 at index 0 down to 1.6 at index 25, mostly in steps of
		// 0.02.
		_CarData[5]._AccDecay = 1.92f;
		_CarData[10]._AccDecay = 1.84f;
		_CarData[15]._AccDecay = 1.76f;
		_CarData[20]._AccDecay = 1.68f;
		
		_CarData[1]._AccDecay = 1.98f;
		_CarData[6]._AccDecay = 1.9f;
		_CarData[11]._AccDecay = 1.84f;
		_CarData[16]._AccDecay = 1.74f;
		_CarData[21]._AccDecay = 1.68f;
		_CarData[22]._AccDecay = 1.66f;

		_CarData[2]._AccDecay = 1.96f;
		_CarData[7]._AccDecay = 1.88f;
		_CarData[12]._AccDecay = 1.82f;
		_CarData[17]._AccDecay = 1.74f;
		_CarData[23]._AccDecay = 1.64f;

		_CarData[3]._AccDecay = 1.96f;
		_CarData[8]._AccDecay = 1.86f;
		_CarData[13]._AccDecay = 1.8f;
		_CarData[18]._AccDecay = 1.72f;
		_CarData[24]._AccDecay = 1.64f;
		
		_CarData[4]._AccDecay = 1.94f;
		_CarData[9]._AccDecay = 1.86f;
		_CarData[14]._AccDecay = 1.78f;
		_CarData[19]._AccDecay = 1.7f;
		_CarData[25]._AccDecay = 1.6f;

		//car data dec
		_CarData[0]._Dec = 44.4444f;
		// By index, values never decrease, from 44.4444 to 113.8889, mostly in steps of about
		// 3.4722. For example, index 3 holds 47.9166, and 47.9166 + 3.4722 = 51.3888 is index 4.
		_CarData[5]._Dec = 54.861f;
		_CarData[10]._Dec = 68.7498f;
		_CarData[15]._Dec = 82.6386f;
		_CarData[20]._Dec = 96.5274f;
		
		_CarData[1]._Dec = 44.4444f;
		_CarData[6]._Dec = 58.3332f;
		_CarData[11]._Dec = 72.222f;
		_CarData[16]._Dec = 86.1108f;
		_CarData[21]._Dec = 99.9996f;
		_CarData[22]._Dec = 103.4718f;

		_CarData[2]._Dec = 47.9166f;
		_CarData[7]._Dec = 61.8054f;
		_CarData[12]._Dec = 75.6942f;
		_CarData[17]._Dec = 89.583f;
		_CarData[23]._Dec = 103.4718f;

		_CarData[3]._Dec = 47.9166f;
		_CarData[8]._Dec = 61.8054f;
		_CarData[13]._Dec = 79.1664f;
		_CarData[18]._Dec = 89.583f;
		_CarData[24]._Dec = 106.944f;
		
		_CarData[4]._Dec = 51.3888f;
		_CarData[9]._Dec = 65.2776f;
		_CarData[14]._Dec = 79.1664f;
		_CarData[19]._Dec = 93.0552f;
		_CarData[25]._Dec = 113.8889f;

		//car data switch gear time
		_CarData[0]._SwitchGearTime = 0.5f;
		// These values fall with index, from 0.5 to 0.125, mostly in steps of 0.01875 (0.5 −
		// 0.01875 = 0.48125 at index 1). Some neighbours repeat, such as indices 10 and 11 at
		// 0.35.
		_CarData[5]._SwitchGearTime = 0.425f;
		_CarData[10]._SwitchGearTime = 0.35f;
		_CarData[15]._SwitchGearTime = 0.275f;
		_CarData[20]._SwitchGearTime = 0.2f;
		
		_CarData[1]._SwitchGearTime = 0.48125f;
		_CarData[6]._SwitchGearTime = 0.40625f;
		_CarData[11]._SwitchGearTime = 0.35f;
		_CarData[16]._SwitchGearTime = 0.25625f;
		_CarData[21]._SwitchGearTime = 0.2f;
		_CarData[22]._SwitchGearTime = 0.18125f;

		_CarData[2]._SwitchGearTime = 0.4625f;
		_CarData[7]._SwitchGearTime = 0.3875f;
		_CarData[12]._SwitchGearTime = 0.33125f;
		_CarData[17]._SwitchGearTime = 0.25625f;
		_CarData[23]._SwitchGearTime = 0.1625f;

		_CarData[3]._SwitchGearTime = 0.4625f;
		_CarData[8]._SwitchGearTime = 0.36875f;
		_CarData[13]._SwitchGearTime = 0.3125f;
		_CarData[18]._SwitchGearTime = 0.2375f;
		_CarData[24]._SwitchGearTime = 0.1625f;
		
		_CarData[4]._SwitchGearTime = 0.44375f;
		_CarData[9]._SwitchGearTime = 0.36875f;
		_CarData[14]._SwitchGearTime = 0.29375f;
		_CarData[19]._SwitchGearTime = 0.21875f;
		_CarData[25]._SwitchGearTime = 0.125f;

		//car data x sensitivity
		_CarData[0]._XSensitivity = 0.017f;
		// These values rise with index, from 0.017 to 0.0236, mostly in steps of 0.00033 (0.017 +
		// 0.00033 = 0.01733 at index 1). Several neighbours repeat, such as indices 5 and 6.
		_CarData[5]._XSensitivity = 0.01799f;
		_CarData[10]._XSensitivity = 0.01931f;
		_CarData[15]._XSensitivity = 0.02063f;
		_CarData[20]._XSensitivity = 0.02195f;
		
		_CarData[1]._XSensitivity = 0.01733f;
		_CarData[6]._XSensitivity = 0.01799f;
		_CarData[11]._XSensitivity = 0.01964f;
		_CarData[16]._XSensitivity = 0.02063f;
		_CarData[21]._XSensitivity = 0.02228f;
		_CarData[22]._XSensitivity = 0.02228f;

		_CarData[2]._XSensitivity = 0.01733f;
		_CarData[7]._XSensitivity = 0.01832f;
		_CarData[12]._XSensitivity = 0.01964f;
		_CarData[17]._XSensitivity = 0.02096f;
		_CarData[23]._XSensitivity = 0.02261f;

		_CarData[3]._XSensitivity = 0.01766f;
		_CarData[8]._XSensitivity = 0.01865f;
		_CarData[13]._XSensitivity = 0.01997f;
		_CarData[18]._XSensitivity = 0.02129f;
		_CarData[24]._XSensitivity = 0.02294f;
		
		_CarData[4]._XSensitivity = 0.01766f;
		_CarData[9]._XSensitivity = 0.01898f;
		_CarData[14]._XSensitivity = 0.0203f;
		_CarData[19]._XSensitivity = 0.02162f;
		_CarData[25]._XSensitivity = 0.0236f;

		//car data engine id
		_CarData[0]._EngineID = 3;
		// IDs lie between 0 and 4. The block a line sits in does not decide its value: index 0
		// gets 3, and index 21 gets 0, unlike the rest of their blocks.
		_CarData[5]._EngineID = 0;
		_CarData[10]._EngineID = 0;
		_CarData[15]._EngineID = 0;
		_CarData[20]._EngineID = 0;
		
		_CarData[1]._EngineID = 1;
		_CarData[6]._EngineID = 1;
		_CarData[11]._EngineID = 1;
		_CarData[16]._EngineID = 1;
		_CarData[21]._EngineID = 0;
		_CarData[22]._EngineID = 1;

		_CarData[2]._EngineID = 2;
		_CarData[7]._EngineID = 2;
		_CarData[12]._EngineID = 2;
		_CarData[17]._EngineID = 2;
		_CarData[23]._EngineID = 2;

		_CarData[3]._EngineID = 3;
		_CarData[8]._EngineID = 3;
		_CarData[13]._EngineID = 3;
		_CarData[18]._EngineID = 3;
		_CarData[24]._EngineID = 3;
		
		_CarData[4]._EngineID = 4;
		_CarData[9]._EngineID = 4;
		_CarData[14]._EngineID = 4;
		_CarData[19]._EngineID = 4;
		_CarData[25]._EngineID = 4;

		//car color
		Color [] _TempColor = new Color[17];
		
		// The palette exists only during Awake. The three-argument Color constructor sets alpha to
		// 1. Because Color is a struct, each car slot below receives its own copy, so later
		// palette edits would not reach the cars.
		_TempColor[0] = new Color(									1,			1,			1);
		// Each channel is a 0–255 byte scaled to Unity's 0–1 range. For example, 90 / 255.0f ≈
		// 0.353. The float divisor matters, since 90 / 255 in integer arithmetic is 0.
		_TempColor[1] = new Color(									90 / 255.0f,90 / 255.0f,90 / 255.0f);
		_TempColor[2] = new Color(									160 / 255.0f,160 / 255.0f,160 / 255.0f);
		
		_TempColor[3] = new Color(									199 / 255.0f,53 / 255.0f,53 / 255.0f);
		_TempColor[4] = new Color(									227 / 255.0f,53 / 255.0f,93 / 255.0f);
		// A bare 1 is a full channel, the same as 255 / 255.0f.
		_TempColor[5] = new Color(									1,			77 / 255.0f,77 / 255.0f);
		_TempColor[6] = new Color(									1,			123 / 255.0f,64 / 255.0f);
		_TempColor[7] = new Color(									1,			222 / 255.0f,60 / 255.0f);
		
		_TempColor[8] = new Color(									57 / 255.0f,110 / 255.0f,236 / 255.0f);
		_TempColor[9] = new Color(									64 / 255.0f,65 / 255.0f,1);
		_TempColor[10] = new Color(									56 / 255.0f,115 / 255.0f,1);
		_TempColor[11] = new Color(									0,			202 / 255.0f,1);
		
		_TempColor[12]	= new Color(								170 / 255.0f,70 / 255.0f,191 / 255.0f);
		_TempColor[13] = new Color(									184 / 255.0f,81 / 255.0f,249 / 255.0f);
		_TempColor[14] = new Color(									184 / 255.0f,115 / 255.0f,1);
		
		_TempColor[15] = new Color( 								73 / 255.0f,1,			127 / 255.0f);
		_TempColor[16] = new Color( 								32 / 255.0f,32 / 255.0f,32 / 255.0f);
		
		// Each car gets six colour slots, 0 to 5, and each slot names one palette entry. For
		// example, car 0's slot 0 copies entry 5: full red with 77/255 green and blue. Every index
		// used here must stay below 17, and each car's _Color array needs at least six entries.
		_CarData[0]._Color[0] = _TempColor[5];
		_CarData[0]._Color[1] = _TempColor[7];
		_CarData[0]._Color[2] = _TempColor[10];
		_CarData[0]._Color[3] = _TempColor[0];
		_CarData[0]._Color[4] = _TempColor[14];
		_CarData[0]._Color[5] = _TempColor[1];
		
		_CarData[1]._Color[0] = _TempColor[11];
		_CarData[1]._Color[1] = _TempColor[5];
		_CarData[1]._Color[2] = _TempColor[7];
		_CarData[1]._Color[3] = _TempColor[15];
		_CarData[1]._Color[4] = _TempColor[6];
		_CarData[1]._Color[5] = _TempColor[0];
		
		_CarData[2]._Color[0] = _TempColor[6];
		_CarData[2]._Color[1] = _TempColor[3];
		_CarData[2]._Color[2] = _TempColor[8];
		_CarData[2]._Color[3] = _TempColor[12];
		_CarData[2]._Color[4] = _TempColor[0];
		_CarData[2]._Color[5] = _TempColor[1];
		
		_CarData[3]._Color[0] = _TempColor[7];
		_CarData[3]._Color[1] = _TempColor[0];
		_CarData[3]._Color[2] = _TempColor[11];
		_CarData[3]._Color[3] = _TempColor[13];
		_CarData[3]._Color[4] = _TempColor[4];
		_CarData[3]._Color[5] = _TempColor[1];
		
		_CarData[4]._Color[0] = _TempColor[15];
		_CarData[4]._Color[1] = _TempColor[11];
		_CarData[4]._Color[2] = _TempColor[0];
		_CarData[4]._Color[3] = _TempColor[7];
		_CarData[4]._Color[4] = _TempColor[14];
		_CarData[4]._Color[5] = _TempColor[5];
		
		_CarData[5]._Color[0] = _TempColor[11];
		_CarData[5]._Color[1] = _TempColor[6];
		_CarData[5]._Color[2] = _TempColor[7];
		_CarData[5]._Color[3] = _TempColor[3];
		_CarData[5]._Color[4] = _TempColor[8];
		_CarData[5]._Color[5] = _TempColor[0];
		
		_CarData[6]._Color[0] = _TempColor[8];
		_CarData[6]._Color[1] = _TempColor[0];
		_CarData[6]._Color[2] = _TempColor[1];
		_CarData[6]._Color[3] = _TempColor[5];
		_CarData[6]._Color[4] = _TempColor[13];
		_CarData[6]._Color[5] = _TempColor[3];
		
		_CarData[7]._Color[0] = _TempColor[16];
		_CarData[7]._Color[1] = _TempColor[0];
		_CarData[7]._Color[2] = _TempColor[8];
		_CarData[7]._Color[3] = _TempColor[7];
		_CarData[7]._Color[4] = _TempColor[1];
		_CarData[7]._Color[5] = _TempColor[2];
		
		_CarData[8]._Color[0] = _TempColor[14];
		_CarData[8]._Color[1] = _TempColor[3];
		_CarData[8]._Color[2] = _TempColor[6];
		_CarData[8]._Color[3] = _TempColor[7];
		_CarData[8]._Color[4] = _TempColor[8];
		_CarData[8]._Color[5] = _TempColor[15];
		
		_CarData[9]._Color[0] = _TempColor[10];
		_CarData[9]._Color[1] = _TempColor[4];
		_CarData[9]._Color[2] = _TempColor[13];
		_CarData[9]._Color[3] = _TempColor[0];
		_CarData[9]._Color[4] = _TempColor[1];
		_CarData[9]._Color[5] = _TempColor[3];
		
		_CarData[10]._Color[0] = _TempColor[11];
		_CarData[10]._Color[1] = _TempColor[16];
		_CarData[10]._Color[2] = _TempColor[5];
		_CarData[10]._Color[3] = _TempColor[6];
		_CarData[10]._Color[4] = _TempColor[9];
		_CarData[10]._Color[5] = _TempColor[13];
		
		_CarData[11]._Color[0] = _TempColor[1];
		_CarData[11]._Color[1] = _TempColor[0];
		_CarData[11]._Color[2] = _TempColor[2];
		_CarData[11]._Color[3] = _TempColor[8];
		_CarData[11]._Color[4] = _TempColor[3];
		_CarData[11]._Color[5] = _TempColor[14];
		
		_CarData[12]._Color[0] = _TempColor[3];
		_CarData[12]._Color[1] = _TempColor[11];
		_CarData[12]._Color[2] = _TempColor[7];
		_CarData[12]._Color[3] = _TempColor[0];
		_CarData[12]._Color[4] = _TempColor[1];
		_CarData[12]._Color[5] = _TempColor[4];
		
		_CarData[13]._Color[0] = _TempColor[0];
		_CarData[13]._Color[1] = _TempColor[1];
		_CarData[13]._Color[2] = _TempColor[3];
		_CarData[13]._Color[3] = _TempColor[8];
		_CarData[13]._Color[4] = _TempColor[11];
		_CarData[13]._Color[5] = _TempColor[14];
		
		_CarData[14]._Color[0] = _TempColor[7];
		_CarData[14]._Color[1] = _TempColor[0];
		_CarData[14]._Color[2] = _TempColor[5];
		_CarData[14]._Color[3] = _TempColor[14];
		_CarData[14]._Color[4] = _TempColor[8];
		_CarData[14]._Color[5] = _TempColor[15];
		
		_CarData[15]._Color[0] = _TempColor[14];
		_CarData[15]._Color[1] = _TempColor[3];
		_CarData[15]._Color[2] = _TempColor[5];
		_CarData[15]._Color[3] = _TempColor[8];
		_CarData[15]._Color[4] = _TempColor[11];
		_CarData[15]._Color[5] = _TempColor[0];
		
		_CarData[16]._Color[0] = _TempColor[1];
		_CarData[16]._Color[1] = _TempColor[0];
		_CarData[16]._Color[2] = _TempColor[2];
		_CarData[16]._Color[3] = _TempColor[11];
		_CarData[16]._Color[4] = _TempColor[6];
		_CarData[16]._Color[5] = _TempColor[4];
		
		_CarData[17]._Color[0] = _TempColor[3];
		_CarData[17]._Color[1] = _TempColor[9];
		_CarData[17]._Color[2] = _TempColor[7];
		_CarData[17]._Color[3] = _TempColor[0];
		_CarData[17]._Color[4] = _TempColor[10];
		_CarData[17]._Color[5] = _TempColor[13];
		
		_CarData[18]._Color[0] = _TempColor[5];
		_CarData[18]._Color[1] = _TempColor[6];
		_CarData[18]._Color[2] = _TempColor[11];
		_CarData[18]._Color[3] = _TempColor[14];
		_CarData[18]._Color[4] = _TempColor[0];
		_CarData[18]._Color[5] = _TempColor[2];
		
		_CarData[19]._Color[0] = _TempColor[0];
		_CarData[19]._Color[1] = _TempColor[7];
		_CarData[19]._Color[2] = _TempColor[8];
		_CarData[19]._Color[3] = _TempColor[15];
		_CarData[19]._Color[4] = _TempColor[3];
		_CarData[19]._Color[5] = _TempColor[11];
		
		_CarData[20]._Color[0] = _TempColor[3];
		_CarData[20]._Color[1] = _TempColor[10];
		_CarData[20]._Color[2] = _TempColor[11];
		_CarData[20]._Color[3] = _TempColor[14];
		_CarData[20]._Color[4] = _TempColor[5];
		_CarData[20]._Color[5] = _TempColor[0];
		
		_CarData[21]._Color[0] = _TempColor[7];
		_CarData[21]._Color[1] = _TempColor[3];
		_CarData[21]._Color[2] = _TempColor[11];
		_CarData[21]._Color[3] = _TempColor[1];
		_CarData[21]._Color[4] = _TempColor[14];
		_CarData[21]._Color[5] = _TempColor[0];
		
		_CarData[22]._Color[0] = _TempColor[10];
		_CarData[22]._Color[1] = _TempColor[14];
		_CarData[22]._Color[2] = _TempColor[3];
		_CarData[22]._Color[3] = _TempColor[0];
		_CarData[22]._Color[4] = _TempColor[6];
		_CarData[22]._Color[5] = _TempColor[7];
		
		_CarData[23]._Color[0] = _TempColor[0];
		_CarData[23]._Color[1] = _TempColor[1];
		_CarData[23]._Color[2] = _TempColor[8];
		_CarData[23]._Color[3] = _TempColor[7];
		_CarData[23]._Color[4] = _TempColor[3];
		_CarData[23]._Color[5] = _TempColor[11];
		
		_CarData[24]._Color[0] = _TempColor[11];
		_CarData[24]._Color[1] = _TempColor[10];
		_CarData[24]._Color[2] = _TempColor[14];
		_CarData[24]._Color[3] = _TempColor[3];
		_CarData[24]._Color[4] = _TempColor[5];
		_CarData[24]._Color[5] = _TempColor[0];
		
		_CarData[25]._Color[0] = _TempColor[3];
		_CarData[25]._Color[1] = _TempColor[9];
		_CarData[25]._Color[2] = _TempColor[12];
		_CarData[25]._Color[3] = _TempColor[0];
		_CarData[25]._Color[4] = _TempColor[7];
		_CarData[25]._Color[5] = _TempColor[11];
		
		// Every car gets 0 or 1. Indices 3, 5, 6, 10, 11, 15 and 23 get 0, and all others get 1.
		_CarData[0]._MaterialID = 1;
		_CarData[1]._MaterialID = 1;
		_CarData[2]._MaterialID = 1;
		_CarData[3]._MaterialID = 0;
		_CarData[4]._MaterialID = 1;
		_CarData[5]._MaterialID = 0;
		_CarData[6]._MaterialID = 0;
		_CarData[7]._MaterialID = 1;
		_CarData[8]._MaterialID = 1;
		_CarData[9]._MaterialID = 1;
		_CarData[10]._MaterialID = 0;
		_CarData[11]._MaterialID = 0;
		_CarData[12]._MaterialID = 1;
		_CarData[13]._MaterialID = 1;
		_CarData[14]._MaterialID = 1;
		_CarData[15]._MaterialID = 0;
		_CarData[16]._MaterialID = 1;
		_CarData[17]._MaterialID = 1;
		_CarData[18]._MaterialID = 1;
		_CarData[19]._MaterialID = 1;
		_CarData[20]._MaterialID = 1;
		_CarData[21]._MaterialID = 1;
		_CarData[22]._MaterialID = 1;
		_CarData[23]._MaterialID = 0;
		_CarData[24]._MaterialID = 1;
		_CarData[25]._MaterialID = 1;
	}
	/// <summary>
	/// Empty: all setup happens in Awake, so it is complete before any Start runs.
	/// </summary>
	void Start ()
	{
	}
	/// <summary>
	/// Empty: nothing here changes per frame, and the fields change only through outside writes to
	/// these public members.
	/// </summary>
	void Update ()
	{
	}
}
