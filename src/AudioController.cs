/*
 * Owns all game audio by adding one AudioSource per clip to its own GameObject in Awake, with
 * arrays for the five engine sounds and the two timer ticks. Callers reach it through Instance and
 * call play methods that start the matching source; engine sources loop and start only if they are
 * not already playing. Muting works through volume alone: musicOff and soundOff set volumes to
 * zero, and musicOn and soundOn restore the per-source levels that Awake first sets, so the two
 * sets of numbers must change together. No play or volume call works before Awake, because every
 * source is null until then.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	private static AudioController _Instance;		//this instance
	
	public AudioClip _ACMusicBackground;
	public AudioClip _ACSFXButtonClick;
	public AudioClip _ACSFXLevelComplete;
	public AudioClip _ACSFXAchievement;
	public AudioClip _ACSFXDie;
	public AudioClip _ACSFXJump;
	/// <summary>
	/// Needs at least five entries, because Awake reads one clip for each engine source; index i
	/// here serves engineNum i.
	/// </summary>
	public AudioClip[] _ACSFXEngine = new AudioClip[5];			//engine1-5
	public AudioClip _ACSFXSwitchGear;
	public AudioClip _ACSFXHitBanner;
	public AudioClip _ACSFXNearPass;
	public AudioClip _ACSFXBrake;
	public AudioClip _ACSFXCountCoin;
	/// <summary>
	/// Needs at least two entries, one for each timer source that playTimeCount selects with num.
	/// </summary>
	public AudioClip[] _ACSFXTimeCounter = new AudioClip[2];
	
	/// <summary>
	/// These sources are created only in Awake, and every method below assumes they exist.
	/// </summary>
	private AudioSource _ASMusicBackground;
	private AudioSource _ASSFXButtonClick;
	private AudioSource _ASSFXLevelComplete;
	private AudioSource _ASSFXAchievement;
	private AudioSource _ASSFXDie;
	private AudioSource _ASSFXJump;
	private AudioSource[] _ASSFXEngine = new AudioSource[5];
	private AudioSource _ASSFXSwitchGear;
	private AudioSource _ASSFXHitBanner;
	private AudioSource _ASSFXNearPass;
	private AudioSource _ASSFXBrake;
	private AudioSource _ASSFXCountCoin;
	private AudioSource[] _ASSFXTimeCounter = new AudioSource[2];
	
	public static AudioController Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(AudioController)) as AudioController;
				
				if (_Instance == null)
				{
					// Awake runs inside AddComponent, before anything else can set the public clip
					// fields, so a controller created here gives its sources null clips.
					GameObject game = new GameObject("_AudioController");
					DontDestroyOnLoad(game);
					_Instance = game.AddComponent<AudioController>();
				}
			}
			return _Instance;
		}
	}
	
	// Use this for initialization
	void Awake () {
		
		// The last controller to wake wins and an earlier one is destroyed, so one music source
		// plays; the lazy getter only creates one if none is found.
		if (_Instance != null && _Instance != this) {
			Destroy (_Instance.gameObject);
		}
		_Instance = this;
		
		// This also keeps a scene-placed controller alive across scene loads, which the getter
		// does not do.
		DontDestroyOnLoad(_Instance.gameObject);
		
		_ASMusicBackground = gameObject.AddComponent<AudioSource>();
		_ASMusicBackground.clip = _ACMusicBackground;
		// 0.1 is the music's on level, and musicOn restores the same value.
		_ASMusicBackground.volume = 0.1f;
		_ASMusicBackground.loop = true;
		_ASMusicBackground.Play ();
		
		_ASSFXButtonClick = gameObject.AddComponent<AudioSource>();
		_ASSFXButtonClick.clip = _ACSFXButtonClick;
		_ASSFXButtonClick.volume = 1f;
		
		_ASSFXLevelComplete = gameObject.AddComponent<AudioSource>();
		_ASSFXLevelComplete.clip = _ACSFXLevelComplete;
		_ASSFXLevelComplete.volume = 1f;
		
		_ASSFXAchievement = gameObject.AddComponent<AudioSource>();
		_ASSFXAchievement.clip = _ACSFXAchievement;
		_ASSFXAchievement.volume = 1f;
		
		_ASSFXDie = gameObject.AddComponent<AudioSource>();
		_ASSFXDie.clip = _ACSFXDie;
		_ASSFXDie.volume = 1f;
		
		_ASSFXJump = gameObject.AddComponent<AudioSource>();
		_ASSFXJump.clip = _ACSFXJump;
		// Each per-source volume set here is also its on level in soundOn, for example 0.2 for
		// jump and 0.6 for brake.
		_ASSFXJump.volume = 0.2f;
		
		for (int i1=0; i1<_ASSFXEngine.Length; i1++) {
			_ASSFXEngine[i1] = gameObject.AddComponent<AudioSource>();
			_ASSFXEngine[i1].clip = _ACSFXEngine[i1];
			_ASSFXEngine[i1].loop = true;
			// Engine sources start only through playSFXEngine, and looping keeps them going until
			// stopSFXEngine.
			_ASSFXEngine[i1].playOnAwake = false;
			_ASSFXEngine[i1].volume = 1f;
		}
		
		_ASSFXSwitchGear = gameObject.AddComponent<AudioSource>();
		_ASSFXSwitchGear.clip = _ACSFXSwitchGear;
		_ASSFXSwitchGear.volume = 0.3f;
		
		_ASSFXHitBanner = gameObject.AddComponent<AudioSource>();
		_ASSFXHitBanner.clip = _ACSFXHitBanner;
		_ASSFXHitBanner.volume = 0.2f;
		
		_ASSFXNearPass = gameObject.AddComponent<AudioSource>();
		_ASSFXNearPass.clip = _ACSFXNearPass;
		_ASSFXNearPass.volume = 0.3f;
		
		_ASSFXBrake = gameObject.AddComponent<AudioSource>();
		_ASSFXBrake.clip = _ACSFXBrake;
		_ASSFXBrake.volume = 0.6f;
		
		_ASSFXCountCoin = gameObject.AddComponent<AudioSource>();
		_ASSFXCountCoin.clip = _ACSFXCountCoin;
		_ASSFXCountCoin.volume = 1f;
		
		for (int i2=0; i2<_ASSFXTimeCounter.Length; i2++) {
			_ASSFXTimeCounter[i2] = gameObject.AddComponent<AudioSource>();
			_ASSFXTimeCounter[i2].clip = _ACSFXTimeCounter[i2];
			_ASSFXTimeCounter[i2].volume = 0.2f;
		}
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void musicOn () {
		_ASMusicBackground.volume = 0.1f;
	}
	
	public void musicOff () {
		// Music keeps playing silently, so turning it back on resumes at the current point instead
		// of restarting.
		_ASMusicBackground.volume = 0f;
	}
	
	public void soundOn () {
		_ASSFXButtonClick.volume = 1f;
		_ASSFXLevelComplete.volume = 1f;
		_ASSFXAchievement.volume = 1f;
		_ASSFXDie.volume = 1f;
		_ASSFXJump.volume = 0.2f;
		for (int i1=0; i1<_ASSFXEngine.Length; i1++) {
			_ASSFXEngine[i1].volume = 1f;
		}
		_ASSFXSwitchGear.volume = 0.3f;
		_ASSFXHitBanner.volume = 0.2f;
		_ASSFXNearPass.volume = 0.3f;
		_ASSFXBrake.volume = 0.6f;
		_ASSFXCountCoin.volume = 1f;
		for (int i2=0; i2<_ASSFXTimeCounter.Length; i2++) {
			_ASSFXTimeCounter[i2].volume = 0.2f;
		}
	}
	
	public void soundOff () {
		// Sources are silenced, not stopped, so a looping engine keeps running and is heard again
		// after soundOn.
		_ASSFXButtonClick.volume = 0f;
		_ASSFXLevelComplete.volume = 0f;
		_ASSFXAchievement.volume = 0f;
		_ASSFXDie.volume = 0f;
		_ASSFXJump.volume = 0f;
		for (int i1=0; i1<_ASSFXEngine.Length; i1++) {
			_ASSFXEngine[i1].volume = 0f;
		}
		_ASSFXSwitchGear.volume = 0f;
		_ASSFXHitBanner.volume = 0f;
		_ASSFXNearPass.volume = 0f;
		_ASSFXBrake.volume = 0f;
		_ASSFXCountCoin.volume = 0f;
		for (int i2=0; i2<_ASSFXTimeCounter.Length; i2++) {
			_ASSFXTimeCounter[i2].volume = 0f;
		}
	}
	
	public void playSFXButtonClick () {
		// AudioSource.Play restarts a clip that is already playing, so rapid calls cut off the
		// previous sound.
		_ASSFXButtonClick.Play ();
	}
	
	public void playLevelComplete () {
		_ASSFXLevelComplete.Play ();
	}
	
	public void playAchievement () {
		_ASSFXAchievement.Play ();
	}
	
	public void playSFXDie () {
		_ASSFXDie.Play ();
	}
	
	public void playSFXJump () {
		_ASSFXJump.Play ();
	}
	
	public void playSFXEngine (int engineNum) {
		// The isPlaying check lets callers request the engine every frame without the loop jumping
		// back to its start.
		if (!_ASSFXEngine[engineNum].isPlaying) {
			_ASSFXEngine[engineNum].Play ();
		}
	}
	
	public void stopSFXEngine (int engineNum) {
		_ASSFXEngine[engineNum].Stop ();
	}
	
	public void setPitchSFXEngine (int engineNum,float pitchValue) {
		// Pitch is kept between 1 and 3; for example, 0.5 becomes 1 and 4.2 becomes 3.
		pitchValue = Mathf.Clamp (pitchValue,1f,3f);
		_ASSFXEngine[engineNum].pitch = pitchValue;
	}
	
	public void playSFXSwitchGear () {
		_ASSFXSwitchGear.Play ();
	}
	
	public void playSFXHitBanner () {
		_ASSFXHitBanner.Play ();
	}
	
	public void playSFXNearPass () {
		_ASSFXNearPass.Play ();
	}
	
	public void playSFXBrake () {
		_ASSFXBrake.Play ();
	}
	
	public void playCountCoin () {
		_ASSFXCountCoin.Play ();
	}
	
	public void playTimeCount (int num) {
		// num must be 0 or 1, the only timer sources.
		_ASSFXTimeCounter[num].Play ();
	}
}
