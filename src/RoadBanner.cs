/*
 * A roadside banner's trigger tells the player car's CarControl that it is touching the left or
 * right edge. Enter and stay set _LeftLimit or _RightLimit, and exit clears it. While
 * _WillShakeOnHitBanner is set, entering also shakes the camera, plays a sound and calls
 * HitBanner.
 */
using UnityEngine;

public class RoadBanner : MonoBehaviour {
	public enum Pos
	{
		LEFT,
		RIGHT
	}
	public Pos _Pos;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider colliderInfo) {
		// The collider tagged PlayerCar is a child object, so CarControl is taken from its parent.
		if (colliderInfo.gameObject.tag == "PlayerCar") {
			if (colliderInfo.transform.parent.GetComponent<CarControl>()._WillShakeOnHitBanner) {
				// Clearing the flag first means later entries skip the shake, sound and HitBanner
				// until the flag is set true again.
				colliderInfo.transform.parent.GetComponent<CarControl>()._WillShakeOnHitBanner=false;
				GameScene._Instance.GetComponent<CameraControl>().StartShake ();
				AudioController.Instance.playSFXHitBanner ();
				colliderInfo.transform.parent.GetComponent<CarControl>().HitBanner();
			}
			if (_Pos == Pos.LEFT) {
				colliderInfo.transform.parent.GetComponent<CarControl>()._LeftLimit=true;
			} else {
				colliderInfo.transform.parent.GetComponent<CarControl>()._RightLimit=true;
			}
		}
		
    }
	/// <summary>
	/// Stay sets the limit again on each physics step of the overlap, keeping it true until
	/// OnTriggerExit.
	/// </summary>
	void OnTriggerStay(Collider colliderInfo) {
		if (colliderInfo.gameObject.tag == "PlayerCar") {
			if (_Pos == Pos.LEFT) {
				colliderInfo.transform.parent.GetComponent<CarControl>()._LeftLimit=true;
			} else {
				colliderInfo.transform.parent.GetComponent<CarControl>()._RightLimit=true;
			}
		}
    }
	void OnTriggerExit(Collider colliderInfo) {
		if (colliderInfo.gameObject.tag == "PlayerCar") {
			if (_Pos == Pos.LEFT) {
				colliderInfo.transform.parent.GetComponent<CarControl>()._LeftLimit=false;
			} else {
				colliderInfo.transform.parent.GetComponent<CarControl>()._RightLimit=false;
			}
		}
    }
}
