/*
 * Shakes the camera sideways: startShake arms a 20-frame countdown, and Update moves x between
 * alternating, shrinking offsets before ending it at 0.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {
	private Transform _Transform;
	private int _shakeTime;
	private bool _IsShakeStarted = false;

	// Use this for initialization
	void Start () {
		_Transform = transform;
		_IsShakeStarted = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (_IsShakeStarted) {
			if (_shakeTime>0) {
				_shakeTime--;
				// Even counts move right and odd counts move left by count×0.02: 19 gives −0.38,
				// 18 gives +0.36, and 0 sets x to 0.
				if (_shakeTime%2==0 && _shakeTime != 0) {
					_Transform.position = new Vector3(_shakeTime*0.02f, _Transform.position.y, _Transform.position.z);
				}else{
					_Transform.position = new Vector3(-_shakeTime*0.02f, _Transform.position.y, _Transform.position.z);
				}
				if (_shakeTime == 0) {
					_Transform.position = new Vector3(0.0f, _Transform.position.y, _Transform.position.z);
				}
			}
		}
	}

	public void startShake () {
		_shakeTime = 20;
		_IsShakeStarted = true;
	}

	private void shake () {

	}

}
