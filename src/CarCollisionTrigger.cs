using UnityEngine;
using System.Collections;

public class CarCollisionTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Any trigger tagged "Enemy" ends the run: the car loses control and stops, and the enemy is
	/// halted too. This collider is then switched off, so a later car cannot end the run again.
	/// </summary>
	void OnTriggerEnter (Collider colliderInfo) {
		if (colliderInfo.gameObject.tag == "Enemy") {
			GetComponent<BoxCollider>().enabled = false;
			transform.parent.GetComponent<CarControl>()._IsControllable = false;
			transform.parent.GetComponent<CarControl>()._CarVelocity = 0;
			transform.parent.GetComponent<CarControl>()._CurGearLevel = 0;
			colliderInfo.GetComponent<Enemy>()._Speed = 0;
			
			AudioController.Instance.stopSFXEngine (GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
			AudioController.Instance.playSFXDie ();
			GameScene._Instance.GetComponent<CameraControl>().StartShake();

			// Modes 1 and 2 are reported as finished under fixed ids "61" and "62"; any other mode
			// is reported as a failed level.
			if (DataInGame.Instance._GameMode == 1) {
				Umeng.GA.FinishLevel("61");
			}else if(DataInGame.Instance._GameMode == 2) {
				Umeng.GA.FinishLevel("62");
			}else{
				Umeng.GA.FailLevel(""+PlayerPrefs.GetInt("CurLevel"));
			}

			StartCoroutine("GameOver");
		}
	}
	
	IEnumerator GameOver () {
		// The one-second wait lets the crash sound and shake play before the result screen
		// appears.
		yield return new WaitForSeconds(1.0f);
		GameScene._Instance._UIHUD.ShowResult ();
	}
}
