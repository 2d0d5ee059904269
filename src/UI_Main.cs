/*
 * Sets up the main menu. On entry it creates the global controller prefab once per run and starts
 * a timer that flips DataInGame's ad-source toggle. It applies the saved music and sound settings,
 * shows the selected car in its saved colour, and keeps the title image and play label localized.
 * Handlers switch to UISelect, open or close the options panel, set music and persist it, and pass
 * rating, sharing and logout to AndroidSDK; Escape requests an interstitial, then exits.
 */
using UnityEngine;

public class UI_Main : MonoBehaviour
{
		public Transform _ButtonMusicOn;
		public Transform _ButtonMusicOff;
		public Transform _Title;
		public GameObject _GameGlobalControllerPrefab;
		public Transform logIn;
		public Transform logOut;

		/// <summary>
		/// Static, so it outlives scene loads; coming back to this menu does not instantiate a
		/// second controller.
		/// </summary>
		public static bool _DidGameGlobalControllerCreate = false;


		private Transform _PanelOption;
		private UILabel _LabelPlay;

		void Start ()
		{
				if (!_DidGameGlobalControllerCreate) {
						GameObject.Instantiate (_GameGlobalControllerPrefab);
						_DidGameGlobalControllerCreate = true;
				}
		
				DataInGame.Instance._IsFirstAdShow = false;
				if (!DataInGame.Instance._IsAdRequested) {
						DataInGame.Instance._IsAdRequested = true;
				}
				// showAD first runs after 2 s and then every 30 s.
				InvokeRepeating ("showAD", 2, 30);


				//音乐
				if (PlayerPrefs.GetInt ("IsMusicOn") == 1) {
						// Only a stored 1 turns music on; a missing key reads as 0 and leaves it
						// off. Sound below follows the same rule.
						AudioController.Instance.musicOn ();
				} else {
						AudioController.Instance.musicOff ();
				}

				//音效
				if (PlayerPrefs.GetInt ("IsSoundOn") == 1) {
						AudioController.Instance.soundOn ();
				} else {
						AudioController.Instance.soundOff ();					
				}

				Transform _CarList = GameObject.Find ("Quad/CarList").transform;
				int SelectedCar = PlayerPrefs.GetInt ("SelectedCar");
				// SelectedCar is 0-based while the child names are 1-based.
				_CarList.Find ("Car" + (SelectedCar + 1)).gameObject.SetActive (true);


				// Sets the colour on the shared body material, indexed by the car's material id,
				// using the palette entry saved for this car.
				_CarList.Find ("Car" + (SelectedCar + 1) + "/Body").GetComponent<Renderer> ().sharedMaterials [DataInGame.Instance._CarData [SelectedCar]._MaterialID].color = DataInGame.Instance._CarData [SelectedCar]._Color [PlayerPrefs.GetInt ("ColorSelected" + SelectedCar)];

				Transform uiRootTransform = GameObject.Find ("UI Root").transform;
				_PanelOption = uiRootTransform.Find ("Panel_Option");
				_LabelPlay = uiRootTransform.Find ("Button_Play/Label").GetComponent<UILabel> ();
				_Title = uiRootTransform.Find ("Sprite_Title");

				// Repeats every 0.1 s so the title image and play label follow any later language
				// change without reloading the scene.
				InvokeRepeating ("RefreshLocalization", 0.01f, 0.1f);
		
				AndroidSDK.Instance.closeBanner ();
		
				LocalizationTool.Instance.SetImg (_Title);
				// Both start hidden until showLogin or showLogout turns one of them on.
				logIn.gameObject.SetActive (false);
				logOut.gameObject.SetActive (false);
		}

		public void RefreshLocalization ()
		{
				LocalizationTool.Instance.SetImg (_Title);
				_LabelPlay.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.PLAY);
		}

		void showAD (){
				// Each call flips the flag between 0 and 1.
				if (DataInGame.Instance._ShowH5orAdmob == 0) {
						DataInGame.Instance._ShowH5orAdmob = 1;
				} else {
						DataInGame.Instance._ShowH5orAdmob = 0;
				}
		}
	
		void Update ()
		{
				if (Input.GetKeyDown (KeyCode.Escape)) {
						AndroidSDK.Instance.showInsterstitialInPos (103);
						AndroidSDK.Instance.exitGame ();
				}
		}

		void FixedUpdate ()
		{
	
		}

		public void Button_Play ()
		{
				AudioController.Instance.playSFXButtonClick ();
				Application.LoadLevel ("UISelect");
		}

		public void Button_Option ()
		{
				AudioController.Instance.playSFXButtonClick ();
				_PanelOption.gameObject.SetActive (true);
		}

		public void Button_CloseOption ()
		{
				AudioController.Instance.playSFXButtonClick ();
				_PanelOption.gameObject.SetActive (false);
		}

		public void Button_MusicOn ()
		{
				AudioController.Instance.playSFXButtonClick ();
				AudioController.Instance.musicOn ();
				_ButtonMusicOn.gameObject.SetActive (true);
				_ButtonMusicOff.gameObject.SetActive (false);
				PlayerPrefs.SetInt ("IsMusicOn", 1);
		}

		public void Button_MusicOff ()
		{
				AudioController.Instance.musicOff ();
				_ButtonMusicOn.gameObject.SetActive (false);
				_ButtonMusicOff.gameObject.SetActive (true);
				PlayerPrefs.SetInt ("IsMusicOn", 0);
		}

		public void Button_Rate ()
		{
				AudioController.Instance.playSFXButtonClick ();
				AndroidSDK.Instance.rate ();
		}

		public void Logout(){
				AndroidSDK.Instance.logOut();
		}

		public void Button_Share ()
		{
				AudioController.Instance.playSFXButtonClick ();
				AndroidSDK.Instance.share ();
		}

		public void showLogout ()
		{
				logIn.gameObject.SetActive (false);
				logOut.gameObject.SetActive (true);
		}

		public void showLogin ()
		{
				logIn.gameObject.SetActive (true);
				logOut.gameObject.SetActive (false);
		}
}
