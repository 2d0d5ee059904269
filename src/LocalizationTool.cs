/*
 * Provides the game's on-screen words in eight languages, chosen by the integer saved under the
 * PlayerPrefs key "Language". The static Instance property returns the shared component: it uses
 * the cached one, adopts one already in a loaded scene, or builds a persistent one. Awake lets a
 * newly woken copy take over that cached reference. SetText maps a LabelID to a string with a
 * switch on the language index and then a switch on the ID. SetImg shows the one child image named
 * for that language. Both re-read the preference on each call and must agree on the index order 0
 * to 7.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A MonoBehaviour so that it can sit on a GameObject and survive scene loads through
/// DontDestroyOnLoad. Apart from the static shared reference, it holds no state: each lookup reads
/// the saved language at the moment it is called.
/// </summary>
public class LocalizationTool : MonoBehaviour 
{
	/// <summary>
	/// Keys for every translated label, numbered 0 to 48 with no gaps, so there are 49 members.
	/// SetText switches on these members, so a new member needs a case in each of the eight
	/// language blocks, or every language returns an empty string for it. Existing values must keep
	/// their numbers wherever a caller stores or casts them as ints.
	/// </summary>
	public enum LabelID
	{
		PLAY = 0,
		SETTINGS = 1,
		MUSIC = 2,
		SOUND = 3,
		LANGUAGE = 4,
		CAMERA = 5,
		CONTROL = 6,
		ACCELERATION = 7,
		HOOD = 8,
		TOP = 9,
		/// <summary>
		/// Kept apart from BACK (value 30) even though the English text for both is "BACK", because
		/// some language blocks give them different words. For example, the traditional Chinese
		/// block returns different strings for the two.
		/// </summary>
		CAMERABACK = 10,
		GYRO = 11,
		BUTTON = 12,
		STEERINGWHEEL = 13,
		MANUAL = 14,
		AUTO = 15,
		BUY =16,
		SPEED = 17,
		HANDLING = 18,
		BRAKE = 19,
		INUSE = 20,
		MAX = 21,
		DOUBLECOINS = 22,
		REMOVEADS = 23,
		ENDLESSMODE = 24,
		ONEWAY = 25,
		TWOWAY = 26,
		TARGET = 27,
		LEVEL = 28,
		GO = 29,
		BACK = 30,
		TOUNLOCK = 31,
		PAUSE = 32,
		SCORE = 33,
		DISTANCE = 34,
		NEARPASS = 35,
		HIGHSPEED = 36,
		REVERSEDRIVE = 37,
		TOTALCOINS = 38,
		NEARPASSCOMBO = 39,
		HIGHSPEEDCOMBO = 40,
		SPEEDNOPASS = 41,
		REVERSEDRIVECOMBO = 42,
		GAMEOVER = 43,
		YES = 44,
		NO = 45,
		COINSNOTENOUGH = 46,
		LOADING = 47,
		CHOOSECONTROLTYPE = 48,
	}
	
	/// <summary>
	/// The cached shared component, written by Awake and by the Instance getter. The null tests on
	/// it use Unity's overloaded ==, so a component whose object was destroyed reads as null, and
	/// the getter goes back to searching.
	/// </summary>
	private static LocalizationTool _Instance;
	
	/// <summary>
	/// Lazy accessor that hands back a component whether or not one existed before. The fast path
	/// returns the cached live instance. Otherwise the getter adopts an existing component in the
	/// loaded scenes, and failing that it creates a new one.
	/// </summary>
	public static LocalizationTool Instance
	{
		get
		{
			if (_Instance == null)
			{
                // FindObjectOfType only returns active objects in loaded scenes, and it has to
                // search the scene, so this path costs more than the cached one. It runs only when
                // the cache is empty or its object has been destroyed. If several components
                // exist, the code takes whichever one Unity returns.
                _Instance = FindObjectOfType(typeof(LocalizationTool)) as LocalizationTool;
				if (_Instance == null)
				{
					// Fallback for when no scene holds the component: a fresh GameObject is
					// created and kept across scene loads, so later Instance calls in other scenes
					// reuse it instead of creating more.
					GameObject go = new GameObject("_LocalizationTool");
					DontDestroyOnLoad (go);
					// AddComponent runs Awake on the new component before it returns. By then
					// Awake has already set _Instance to this component and called
					// DontDestroyOnLoad again, so this assignment stores the same reference.
					_Instance = go.AddComponent<LocalizationTool>();
				}
			}
			return _Instance;
		}
	}
	
	/// <summary>
	/// The last instance to wake becomes the shared one, so a LocalizationTool placed in a scene
	/// replaces the cached reference when that scene loads, and the earlier object is destroyed.
	/// </summary>
	void Awake()
	{
		// The copy that loses is destroyed with its whole GameObject, not just the component, so
		// any other components attached to that object are removed too.
		if (_Instance != null && _Instance != this)
		{
			Destroy (_Instance.gameObject);
		}
		_Instance = this;
		// Unity only keeps root GameObjects alive through DontDestroyOnLoad. A LocalizationTool
		// placed in a scene must sit at the top of the hierarchy to outlive the next scene load.
		DontDestroyOnLoad (_Instance.gameObject);
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Looks up the text for id in the current language: the outer switch picks the language block
	/// from the saved index, and the inner switch picks the label. Example: with "Language" saved
	/// as 3 and id LabelID.SETTINGS, the German block runs and "EINSTELLUNGEN" is returned. The
	/// method only returns the string; putting it on a UI element is up to the caller. A language
	/// chosen later affects only texts fetched after that.
	/// </summary>
	public string SetText(LabelID id)
	{
		// Starting from an empty string means that a call matching no case returns an empty
		// string, not null.
		string strSetText = string.Empty;

		// PlayerPrefs.GetInt returns 0 when the key was never saved, so a first run reads English.
		// This switch has no default branch, so a saved value below 0 or above 7 matches no case
		// and the method returns an empty string. SetImg instead falls back to English for such
		// values.
		switch(PlayerPrefs.GetInt("Language"))
		{
			// Index 0, which is also what an unsaved preference gives.
			case 0:	// English
			{
				// None of the inner switches has a default. A LabelID cast from an int outside 0
				// to 48, or a member with no case in a block, leaves the text empty for that
				// language.
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "PLAY";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "SETTINGS";
					break;
					
					case LabelID.MUSIC:
						strSetText = "MUSIC";
					break;
					
					case LabelID.SOUND:
						strSetText = "SOUND";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "LANGUAGE";
					break;
					
					case LabelID.CAMERA:
						strSetText = "CAMERA";
					break;
					
					case LabelID.CONTROL:
						strSetText = "CONTROL";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "ACCELERATION";
					break;
					
					case LabelID.HOOD:
						strSetText = "HOOD";
					break;
					
					case LabelID.TOP:
						strSetText = "TOP";
					break;
					
					// The English texts for CAMERABACK and BACK are the same, so the two labels
					// cannot be told apart here by their text. The French, German, Spanish,
					// Portuguese and Japanese blocks also give both IDs one shared string; only
					// the Korean and traditional Chinese blocks give them different strings.
					case LabelID.CAMERABACK:
						strSetText = "BACK";
					break;
					
					case LabelID.GYRO:
						strSetText = "GYRO";
					break;
					
					case LabelID.BUTTON:
						strSetText = "BUTTON";
					break;
										
					// A label whose enum member is one run-together word still gets a space in its
					// text, for example STEERINGWHEEL gives "STEERING WHEEL". The same holds for
					// IN USE, DOUBLE COINS and the combo labels.
					case LabelID.STEERINGWHEEL:
						strSetText = "STEERING WHEEL";
					break;
					
					case LabelID.MANUAL:
						strSetText = "MANUAL";
					break;
					
					case LabelID.AUTO:
						strSetText = "AUTO";
					break;
					
					case LabelID.BUY:
						strSetText = "BUY";
					break;
					
					case LabelID.SPEED:
						strSetText = "SPEED";
					break;
					
					case LabelID.HANDLING:
						strSetText = "HANDLING";
					break;
					
					case LabelID.BRAKE:
						strSetText = "BRAKE";
					break;
					
					case LabelID.INUSE:
						strSetText = "IN USE";
					break;
					
					case LabelID.MAX:
						strSetText = "MAX";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "DOUBLE COINS";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "REMOVE ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "ENDLESS MODE";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "ONE WAY";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "TWO WAY";
					break;
					
					case LabelID.TARGET:
						strSetText = "TARGET";
					break;
					
					case LabelID.LEVEL:
						strSetText = "LEVEL";
					break;
					
					case LabelID.GO:
						strSetText = "GO";
					break;
					
					case LabelID.BACK:
						strSetText = "BACK";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "TO UNLOCK";
					break;
					
					case LabelID.PAUSE:
						strSetText = "PAUSE";
					break;
					
					case LabelID.SCORE:
						strSetText = "SCORE";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "DISTANCE";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "NEAR PASS";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "HIGH SPEED";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "REVERSE DRIVE";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "TOTAL COINS";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "NEAR PASS COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "HIGH SPEED COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "SPEED NO PASS";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "REVERSE DRIVE COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "GAME OVER";
					break;
					
					case LabelID.YES:
						strSetText = "YES";
					break;
					
					case LabelID.NO:
						strSetText = "NO";
					break;
					
					// In this block the text is a statement with no question mark. In every other
					// block, the text for COINSNOTENOUGH ends in a question mark, either ASCII or
					// full-width.
					case LabelID.COINSNOTENOUGH:
						strSetText = "COINS IS NOT ENOUGH";
					break;
					
					// The Japanese block returns this same English string for LOADING.
					case LabelID.LOADING:
						strSetText = "LOADING...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "CHOOSE CONTROL TYPE";
					break;
				}
			}
			break;
			
			// Index 1, paired in SetImg with the child named "Korean". These strings use Hangul,
			// so any text component that shows them needs a font with those glyphs.
			case 1:	// Korean
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "놉니다";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "설정";
					break;
					
					case LabelID.MUSIC:
						strSetText = "음악";
					break;
					
					case LabelID.SOUND:
						strSetText = "소리";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "언어";
					break;
					
					case LabelID.CAMERA:
						strSetText = "카메라";
					break;
					
					case LabelID.CONTROL:
						strSetText = "제어";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "가속도";
					break;
					
					case LabelID.HOOD:
						strSetText = "후드";
					break;
					
					case LabelID.TOP:
						strSetText = "상단";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "뒤로";
					break;
					
					case LabelID.GYRO:
						strSetText = "자이로";
					break;
					
					case LabelID.BUTTON:
						strSetText = "단추";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "운전대";
					break;
					
					case LabelID.MANUAL:
						strSetText = "설명서";
					break;
					
					case LabelID.AUTO:
						strSetText = "자동";
					break;
					
					case LabelID.BUY:
						strSetText = "구매";
					break;
					
					case LabelID.SPEED:
						strSetText = "속도";
					break;
					
					case LabelID.HANDLING:
						strSetText = "조작";
					break;
					
					case LabelID.BRAKE:
						strSetText = "제동";
					break;
					
					case LabelID.INUSE:
						strSetText = "사용중";
					break;
					
					case LabelID.MAX:
						strSetText = "최대";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "이중 동전 적립";
					break;
					
					// As in the French, German, Spanish and Portuguese blocks, this text keeps the
					// Latin word "ADS" inside the translated phrase.
					case LabelID.REMOVEADS:
						strSetText = "없애다 ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "무한 모드";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "일방 통행";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "양방향";
					break;
					
					case LabelID.TARGET:
						strSetText = "목표";
					break;
					
					case LabelID.LEVEL:
						strSetText = "레벨";
					break;
					
					case LabelID.GO:
						strSetText = "갑니다";
					break;
					
					case LabelID.BACK:
						strSetText = "백";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "잠금 해제";
					break;
					
					case LabelID.PAUSE:
						strSetText = "포즈";
					break;
					
					case LabelID.SCORE:
						strSetText = "점수";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "거리";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "근방 통과";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "고속";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "역행";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "총 동전";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "근방 통과 콤보";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "빠른 콤보";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "고속 무 근방 통과";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "역행 콤보";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "경기 위에";
					break;
					
					case LabelID.YES:
						strSetText = "네";
					break;
					
					case LabelID.NO:
						strSetText = "아니";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "동전 충분히 일부를 구입에 갈 수 있습니까?";
					break;
					
					case LabelID.LOADING:
						strSetText = "짐싣기...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "제어 유형을 선택";
					break;
				}
			}
			break;
			
			// Index 2, paired in SetImg with the child "French". The texts are upper-case Latin
			// letters with accents such as É, È and Ô, except DOUBLECOINS and COINSNOTENOUGH,
			// which mix upper and lower case.
			case 2:	// French
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "JOUER";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "PARAMÈTRES";
					break;
					
					case LabelID.MUSIC:
						strSetText = "MUSIQUE";
					break;
					
					case LabelID.SOUND:
						strSetText = "SON";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "LANGUE";
					break;
					
					case LabelID.CAMERA:
						strSetText = "CAMÉRA";
					break;
					
					case LabelID.CONTROL:
						strSetText = "CONTRÔLE";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "ACCÉLÉRATION";
					break;
					
					case LabelID.HOOD:
						strSetText = "CAPUCHE";
					break;
					
					case LabelID.TOP:
						strSetText = "SOMMET";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "ARRIÈRE";
					break;
					
					case LabelID.GYRO:
						strSetText = "GYRO";
					break;
					
					case LabelID.BUTTON:
						strSetText = "BOUTON";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "VOLANT";
					break;
					
					case LabelID.MANUAL:
						strSetText = "MANUEL";
					break;
					
					case LabelID.AUTO:
						strSetText = "AUTO";
					break;
					
					case LabelID.BUY:
						strSetText = "ACHETER";
					break;
					
					case LabelID.SPEED:
						strSetText = "VITESSE";
					break;
					
					case LabelID.HANDLING:
						strSetText = "MANIPULATION";
					break;
					
					case LabelID.BRAKE:
						strSetText = "FREIN";
					break;
					
					case LabelID.INUSE:
						strSetText = "EN SERVICE";
					break;
					
					case LabelID.MAX:
						strSetText = "MAX";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "Gagnez des pièces DOUBLE";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "SUPPRIMER ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "SANS FIN MODE";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "UNE FAÇON";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "DEUX FAÇON";
					break;
					
					case LabelID.TARGET:
						strSetText = "CIBLE";
					break;
					
					case LabelID.LEVEL:
						strSetText = "NIVEAU";
					break;
					
					case LabelID.GO:
						strSetText = "ALLER";
					break;
					
					case LabelID.BACK:
						strSetText = "ARRIÈRE";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "OUVRIR";
					break;
					
					case LabelID.PAUSE:
						strSetText = "PAUSE";
					break;
					
					case LabelID.SCORE:
						strSetText = "BUT";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "DISTANCE";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "PROCHE PASSER";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "HAUTE VITESSE";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "INVERSER CONDUIRE";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "TOTAL PIÈCES";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "PROCHE PASSER COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "HAUTE VITESSE COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "VITESSE NON PASSER";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "INVERSER CONDUIRE COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "FIN DU JEU";
					break;
					
					case LabelID.YES:
						strSetText = "OUI";
					break;
					
					case LabelID.NO:
						strSetText = "NON";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "MONNAIES ne suffit pas, allez acheter quelques-uns?";
					break;
					
					case LabelID.LOADING:
						strSetText = "CHARGEMENT...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "CHOISIR TYPE DE COMMANDE";
					break;
				}
			}
			break;
			
			// Index 3, paired in SetImg with the child "German". Several texts use umlauts, and
			// some keep English words unchanged, such as TOP, SPEED and COMBO.
			case 3:	// German
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "SPIELEN";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "EINSTELLUNGEN";
					break;
					
					case LabelID.MUSIC:
						strSetText = "MUSIK";
					break;
					
					case LabelID.SOUND:
						strSetText = "KLINGEN";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "SPRACHE";
					break;
					
					case LabelID.CAMERA:
						strSetText = "KAMERA";
					break;
					
					case LabelID.CONTROL:
						strSetText = "KONTROLLE";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "BESCHLEUNIGUNGS";
					break;
					
					case LabelID.HOOD:
						strSetText = "HAUBE";
					break;
					
					case LabelID.TOP:
						strSetText = "TOP";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "ZURÜCK";
					break;
					
					case LabelID.GYRO:
						strSetText = "GYRO";
					break;
					
					case LabelID.BUTTON:
						strSetText = "TASTE";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "LENKRAD";
					break;
					
					case LabelID.MANUAL:
						strSetText = "HANDBUCH";
					break;
					
					case LabelID.AUTO:
						strSetText = "AUTO";
					break;
					
					case LabelID.BUY:
						strSetText = "KAUFEN";
					break;
					
					case LabelID.SPEED:
						strSetText = "SPEED";
					break;
					
					case LabelID.HANDLING:
						strSetText = "HANDHABUNG";
					break;
					
					case LabelID.BRAKE:
						strSetText = "BREMSE";
					break;
					
					case LabelID.INUSE:
						strSetText = "IN BENUTZUNG";
					break;
					
					case LabelID.MAX:
						strSetText = "MAX";
					break;
					
					// This text is 27 characters long, against 12 for the English "DOUBLE COINS".
					// Any label sized to fit the English text has to account for that difference.
					case LabelID.DOUBLECOINS:
						strSetText = "SAMMELN SIE DOPPELTE MÜNZEN";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "ENTFERNEN ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "ENDLOS MODUS";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "EINER WEG";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "ZWEI WEG";
					break;
					
					case LabelID.TARGET:
						strSetText = "ZIEL";
					break;
					
					case LabelID.LEVEL:
						strSetText = "EBENE";
					break;
					
					case LabelID.GO:
						strSetText = "GEHEN";
					break;
					
					case LabelID.BACK:
						strSetText = "ZURÜCK";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "ENTRIEGELN";
					break;
					
					case LabelID.PAUSE:
						strSetText = "PAUSE";
					break;
					
					case LabelID.SCORE:
						strSetText = "ERGEBNIS";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "ENTFERNUNG";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "NAH PASSIEREN";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "HOCH SPEED";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "UMKEHREN FAHRT";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "GESAMT MÜNZEN";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "NAH PASSIEREN COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "HOCH SPEED COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "SPEED NEIN PASSIEREN";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "UMKEHREN FAHRT COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "SPIEL IST AUS";
					break;
					
					case LabelID.YES:
						strSetText = "JA";
					break;
					
					case LabelID.NO:
						strSetText = "NEIN";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "MÜNZEN nicht genug ist, gehen, um einige KAUFEN?";
					break;
					
					case LabelID.LOADING:
						strSetText = "BELADUNG...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "WÄHLEN KONTROLLE TYP";
					break;
				}
			}
			break;
			
			// Index 4, paired in SetImg with the child "Spanish". Several texts are spelled as in
			// English: CONTROL, MANUAL, AUTO, GYRO, MAX and NO.
			case 4:	// Spanish
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "JUGAR";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "AJUSTES";
					break;
					
					case LabelID.MUSIC:
						strSetText = "MÚSICA";
					break;
					
					case LabelID.SOUND:
						strSetText = "SONIDO";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "IDIOMA";
					break;
					
					case LabelID.CAMERA:
						strSetText = "CÁMARA";
					break;
					
					case LabelID.CONTROL:
						strSetText = "CONTROL";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "ACELERACIÓN";
					break;
					
					case LabelID.HOOD:
						strSetText = "CAPUCHA";
					break;
					
					case LabelID.TOP:
						strSetText = "CIMA";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "ESPALDA";
					break;
					
					case LabelID.GYRO:
						strSetText = "GYRO";
					break;
					
					case LabelID.BUTTON:
						strSetText = "BOTÓN";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "VOLANTE";
					break;
					
					case LabelID.MANUAL:
						strSetText = "MANUAL";
					break;
					
					case LabelID.AUTO:
						strSetText = "AUTO";
					break;
					
					case LabelID.BUY:
						strSetText = "COMPRAR";
					break;
					
					case LabelID.SPEED:
						strSetText = "VELOCIDAD";
					break;
					
					case LabelID.HANDLING:
						strSetText = "MANIPULACIÓN";
					break;
					
					case LabelID.BRAKE:
						strSetText = "FRENO";
					break;
					
					case LabelID.INUSE:
						strSetText = "EN USO";
					break;
					
					case LabelID.MAX:
						strSetText = "MAX";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "GANAR MONEDAS DOBLE";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "RETIRE ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "SIN FIN MODO";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "UNO CAMINO";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "DOS CAMINO";
					break;
					
					case LabelID.TARGET:
						strSetText = "OBJETIVO";
					break;
					
					case LabelID.LEVEL:
						strSetText = "NIVEL";
					break;
					
					case LabelID.GO:
						strSetText = "IR";
					break;
					
					case LabelID.BACK:
						strSetText = "ESPALDA";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "DESBLOQUEE";
					break;
					
					case LabelID.PAUSE:
						strSetText = "PAUSA";
					break;
					
					case LabelID.SCORE:
						strSetText = "PUNTUACIÓN";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "DISTANCIA";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "CERCA PASAR";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "ALTO VELOCIDAD";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "INVERSO CONDUCIR";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "TOTAL MONEDAS";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "CERCA PASAR COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "ALTO VELOCIDAD COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "VELOCIDAD NO PASAR";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "INVERSO CONDUCIR COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "FIN DEL JUEGO";
					break;
					
					case LabelID.YES:
						strSetText = "SÍ";
					break;
					
					case LabelID.NO:
						strSetText = "NO";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "MONEDAS no es suficiente, IR A COMPRAR UN POCO?";
					break;
					
					case LabelID.LOADING:
						strSetText = "CARGANDO...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "ELEGIR TIPO DE CONTROL";
					break;
				}
			}
			break;
			
			// Index 5, paired in SetImg with the child "Portuguese". CAMERA, GYRO, MANUAL, AUTO
			// and MAX are spelled as in English.
			case 5:	// Portuguese
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "JOGAR";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "DEFINIÇÕES";
					break;
					
					case LabelID.MUSIC:
						strSetText = "MÚSICA";
					break;
					
					case LabelID.SOUND:
						strSetText = "SOM";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "IDIOMA";
					break;
					
					case LabelID.CAMERA:
						strSetText = "CAMERA";
					break;
					
					case LabelID.CONTROL:
						strSetText = "CONTROLE";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "ACELERAÇÃO";
					break;
					
					case LabelID.HOOD:
						strSetText = "CAPUZ";
					break;
					
					case LabelID.TOP:
						strSetText = "TOPO";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "COSTAS";
					break;
					
					case LabelID.GYRO:
						strSetText = "GYRO";
					break;
					
					case LabelID.BUTTON:
						strSetText = "BOTÃO";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "VOLANTE";
					break;
					
					case LabelID.MANUAL:
						strSetText = "MANUAL";
					break;
					
					case LabelID.AUTO:
						strSetText = "AUTO";
					break;
					
					case LabelID.BUY:
						strSetText = "COMPRE";
					break;
					
					case LabelID.SPEED:
						strSetText = "VELOCIDADE";
					break;
					
					case LabelID.HANDLING:
						strSetText = "MANIPULAÇÃO";
					break;
					
					case LabelID.BRAKE:
						strSetText = "FREIO";
					break;
					
					case LabelID.INUSE:
						strSetText = "EM USO";
					break;
					
					case LabelID.MAX:
						strSetText = "MAX";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "GANHAR MOEDAS DUPLOS";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "REMOVER ADS";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "SEM FIM MODO";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "SE CAMINHO";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "DOIS CAMINHO";
					break;
					
					case LabelID.TARGET:
						strSetText = "ALVO";
					break;
					
					case LabelID.LEVEL:
						strSetText = "NÍVEL";
					break;
					
					case LabelID.GO:
						strSetText = "IR";
					break;
					
					case LabelID.BACK:
						strSetText = "COSTAS";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "DESBLOQUEAR";
					break;
					
					case LabelID.PAUSE:
						strSetText = "PAUSA";
					break;
					
					case LabelID.SCORE:
						strSetText = "PONTO";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "DISTÂNCIA";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "PERTO PASSAR";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "ALTO VELOCIDADE";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "REVERSO DIRIGIR";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "TOTAL MOEDAS";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "PERTO PASSAR COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "ALTO VELOCIDADE COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "VELOCIDADE NÃO PASSAR";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "REVERSO DIRIGIR COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "FIM DE JOGO";
					break;
					
					case LabelID.YES:
						strSetText = "SIM";
					break;
					
					case LabelID.NO:
						strSetText = "NÃO";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "MOEDAS não é suficiente, GO para comprar alguns?";
					break;
					
					case LabelID.LOADING:
						strSetText = "CARREGANDO...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "ESCOLHA DE CONTROLO TIPO";
					break;
				}
			}
			break;
			// Index 6. SetImg pairs it with the child named "TChinese", which is spelled without
			// the dot used in this case comment, so a text search should try both forms. These
			// strings use traditional Han characters. The COINSNOTENOUGH text uses full-width
			// punctuation rather than ASCII.
			case 6:	// T.Chinese
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "遊玩";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "設置";
					break;
					
					case LabelID.MUSIC:
						strSetText = "音樂";
					break;
					
					case LabelID.SOUND:
						strSetText = "聲音";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "語言";
					break;
					
					case LabelID.CAMERA:
						strSetText = "相機";
					break;
					
					case LabelID.CONTROL:
						strSetText = "控制";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "加速";
					break;
					
					case LabelID.HOOD:
						strSetText = "車內";
					break;
					
					case LabelID.TOP:
						strSetText = "俯視";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "車後";
					break;
					
					case LabelID.GYRO:
						strSetText = "陀螺儀";
					break;
					
					case LabelID.BUTTON:
						strSetText = "按鍵";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "方向盤";
					break;
					
					case LabelID.MANUAL:
						strSetText = "手動";
					break;
					
					case LabelID.AUTO:
						strSetText = "自動";
					break;
					
					case LabelID.BUY:
						strSetText = "購買";
					break;
					
					case LabelID.SPEED:
						strSetText = "速度";
					break;
					
					case LabelID.HANDLING:
						strSetText = "操控";
					break;
					
					case LabelID.BRAKE:
						strSetText = "剎車";
					break;
					
					case LabelID.INUSE:
						strSetText = "使用中";
					break;
					
					case LabelID.MAX:
						strSetText = "最大";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "獲得雙倍金幣";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "刪除廣告";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "無盡模式";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "單程";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "雙向";
					break;
					
					case LabelID.TARGET:
						strSetText = "目標";
					break;
					
					case LabelID.LEVEL:
						strSetText = "級別";
					break;
					
					case LabelID.GO:
						strSetText = "前往";
					break;
					
					case LabelID.BACK:
						strSetText = "向後";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "解鎖";
					break;
					
					case LabelID.PAUSE:
						strSetText = "暫停";
					break;
					
					case LabelID.SCORE:
						strSetText = "得分";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "距離";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "擦車";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "高速行駛";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "逆向行駛";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "總金幣";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "連續擦車";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "連續高速行駛";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "高速行駛無擦車";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "連續逆向行駛";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "遊戲結束";
					break;
					
					case LabelID.YES:
						strSetText = "是";
					break;
					
					case LabelID.NO:
						strSetText = "否";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "金幣不足，去購買一些？";
					break;
					
					case LabelID.LOADING:
						strSetText = "載入中...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "選擇控制類型";
					break;
				}
			}
			break;
			
			// Index 7, paired in SetImg with the child "Japanese". The texts mix kanji and kana
			// with a few Latin pieces. Three combo labels end in the Latin "COMBO", and LOADING
			// returns the English "LOADING..." unchanged.
			case 7:	// Japanese
			{
				switch(id)
				{
					case LabelID.PLAY:
						strSetText = "遊びます";
					break;
					
					case LabelID.SETTINGS:
						strSetText = "設定";
					break;
					
					case LabelID.MUSIC:
						strSetText = "音楽";
					break;
					
					case LabelID.SOUND:
						strSetText = "サウンド";
					break;
					
					case LabelID.LANGUAGE:
						strSetText = "言語";
					break;
					
					case LabelID.CAMERA:
						strSetText = "カメラ";
					break;
					
					case LabelID.CONTROL:
						strSetText = "コントロール";
					break;
					
					case LabelID.ACCELERATION:
						strSetText = "加速";
					break;
					
					case LabelID.HOOD:
						strSetText = "フード";
					break;
					
					case LabelID.TOP:
						strSetText = "トップ";
					break;
					
					case LabelID.CAMERABACK:
						strSetText = "バック";
					break;
					
					case LabelID.GYRO:
						strSetText = "ジャイロ";
					break;
					
					case LabelID.BUTTON:
						strSetText = "ボタン";
					break;
										
					case LabelID.STEERINGWHEEL:
						strSetText = "ハンドル";
					break;
					
					case LabelID.MANUAL:
						strSetText = "手動";
					break;
					
					case LabelID.AUTO:
						strSetText = "自動";
					break;
					
					case LabelID.BUY:
						strSetText = "購入";
					break;
					
					case LabelID.SPEED:
						strSetText = "速度";
					break;
					
					case LabelID.HANDLING:
						strSetText = "操控";
					break;
					
					case LabelID.BRAKE:
						strSetText = "制動";
					break;
					
					case LabelID.INUSE:
						strSetText = "使用中で";
					break;
					
					case LabelID.MAX:
						strSetText = "最大";
					break;
					
					case LabelID.DOUBLECOINS:
						strSetText = "ダブルコインを稼ぎます";
					break;
					
					case LabelID.REMOVEADS:
						strSetText = "広告を削除";
					break;
					
					case LabelID.ENDLESSMODE:
						strSetText = "無限モード";
					break;
					
					case LabelID.ONEWAY:
						strSetText = "一方通行";
					break;
					
					case LabelID.TWOWAY:
						strSetText = "双方向";
					break;
					
					case LabelID.TARGET:
						strSetText = "目標";
					break;
					
					case LabelID.LEVEL:
						strSetText = "レベル";
					break;
					
					case LabelID.GO:
						strSetText = "行きます";
					break;
					
					case LabelID.BACK:
						strSetText = "バック";
					break;
					
					case LabelID.TOUNLOCK:
						strSetText = "ロックを解除し";
					break;
					
					case LabelID.PAUSE:
						strSetText = "ポーズ";
					break;
					
					case LabelID.SCORE:
						strSetText = "スコア";
					break;
					
					case LabelID.DISTANCE:
						strSetText = "距離";
					break;
					
					case LabelID.NEARPASS:
						strSetText = "近傍通過";
					break;
					
					case LabelID.HIGHSPEED:
						strSetText = "高速";
					break;
					
					case LabelID.REVERSEDRIVE:
						strSetText = "逆行";
					break;
					
					case LabelID.TOTALCOINS:
						strSetText = "総コイン";
					break;
					
					case LabelID.NEARPASSCOMBO:
						strSetText = "近傍通過COMBO";
					break;
					
					case LabelID.HIGHSPEEDCOMBO:
						strSetText = "高速COMBO";
					break;
					
					case LabelID.SPEEDNOPASS:
						strSetText = "高速無近傍通過";
					break;
					
					case LabelID.REVERSEDRIVECOMBO:
						strSetText = "逆行COMBO";
					break;
					
					case LabelID.GAMEOVER:
						strSetText = "ゲーム オーバー";
					break;
					
					case LabelID.YES:
						strSetText = "はい";
					break;
					
					case LabelID.NO:
						strSetText = "いいえ";
					break;
					
					case LabelID.COINSNOTENOUGH:
						strSetText = "コインが十分でない、行くいくつかを購入することですか？";
					break;
					
					case LabelID.LOADING:
						strSetText = "LOADING...";
					break;
					
					case LabelID.CHOOSECONTROLTYPE:
						strSetText = "コントロールの種類を選択";
					break;
				}
			}
			break;
		}
		
		// Returns the text chosen above, or an empty string when the language index or the id
		// matched no case. A caller that assigns the result directly shows a blank label in that
		// case.
		return strSetText;
	}
	
	/// <summary>
	/// Shows the language-specific image among the children of imgParent. All eight expected
	/// children are hidden first, and then the one for the saved index is shown, so exactly one
	/// stays active whatever was visible before. imgParent must have direct children named exactly
	/// English, French, German, TChinese, Portuguese, Spanish, Japanese and Korean. Transform.Find
	/// returns null for a missing child, and the .gameObject access that follows then throws.
	/// </summary>
	public void SetImg(Transform imgParent)
	{
		// Hiding every image first is what keeps a single image visible. Without this step,
		// switching languages would leave the previously shown image active beside the new one.
		imgParent.Find("English").gameObject.SetActive(false);
		imgParent.Find("French").gameObject.SetActive(false);
		imgParent.Find("German").gameObject.SetActive(false);
		imgParent.Find("TChinese").gameObject.SetActive(false);
		imgParent.Find("Portuguese").gameObject.SetActive(false);
		imgParent.Find("Spanish").gameObject.SetActive(false);
		imgParent.Find("Japanese").gameObject.SetActive(false);
		imgParent.Find("Korean").gameObject.SetActive(false);
		
		// Reads the same key as SetText. A changed preference shows only when SetImg is called
		// again for each parent that holds such images.
		switch(PlayerPrefs.GetInt("Language"))
		{
			case 0:	// English
			{
				imgParent.Find("English").gameObject.SetActive(true);
			}
			break;
			
			// The index order here matches the outer switch in SetText. A language added there
			// needs a matching case and child here, plus an entry in the hide list above.
			case 1:	// Korean
			{
				imgParent.Find("Korean").gameObject.SetActive(true);
			}
			break;
			
			case 2:	// French
			{
				imgParent.Find("French").gameObject.SetActive(true);
			}
			break;
			
			case 3:	// German
			{
				imgParent.Find("German").gameObject.SetActive(true);
			}
			break;
			
			case 4:	// Spanish
			{
				imgParent.Find("Spanish").gameObject.SetActive(true);
			}
			break;
			
			case 5:	// Portuguese
			{
				imgParent.Find("Portuguese").gameObject.SetActive(true);
			}
			break;
			
			// Uses the child name "TChinese" for index 6, matching the hide call at the top of
			// this method.
			case 6:	// T.Chinese
			{
				imgParent.Find("TChinese").gameObject.SetActive(true);
			}
			break;
			
			case 7:	// Japanese
			{
				imgParent.Find("Japanese").gameObject.SetActive(true);
			}
			break;
			
			// Reached for any saved value outside 0 to 7, for example 8 or -1. The English image
			// is shown, while SetText returns an empty string for the same value.
			default:
			{
				imgParent.Find("English").gameObject.SetActive(true);
			}
			break;
		}
	}
}
