/*
 * Slides this object left 0.02 world units per physics step and jumps it 59.6 right once its local
 * x drops below −29.8.
 */
using UnityEngine;

public class UI_LevelInfoMove : MonoBehaviour {
	private Transform _Transform;
	void Start () {
		_Transform = this.transform;

	}
	
	void Update () {
	
	}

	void FixedUpdate(){
		_Transform.Translate (new Vector3 (-0.02f, 0, 0), Space.World);
		if (_Transform.localPosition.x < -29.8f) {
			_Transform.Translate (new Vector3 (59.6f, 0, 0), Space.World);
		}
	}
}
