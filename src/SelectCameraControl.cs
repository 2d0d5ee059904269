/*
 * Orbits the camera around _Target at distance 10. A one-finger drag changes yaw and pitch in
 * Update, and LateUpdate places the camera from those angles.
 */
using UnityEngine;
public class SelectCameraControl : MonoBehaviour
{
	
	public Transform _Target;

	public float _xRotation;
	public float _yRotation;
	public float _xSpeed = 200.0f;
	public float _ySpeed = 200.0f;
	// Use this for initialization
	void Start ()
	{
		_xRotation = 20;
		_yRotation = 120f;


	}
	
	// Update is called once per frame
	void Update ()
	{  

		if(Input.touchCount == 1){
            Touch t = Input.GetTouch(0);
        	if (t.phase == TouchPhase.Moved) {
				_yRotation += Input.GetAxis ("Mouse X") * _ySpeed * 0.5f * 0.02f;
				_xRotation += Input.GetAxis ("Mouse Y")* (-_xSpeed) * 0.5f* 0.02f;
				// Pitch stays between 20 and 60 degrees.
				_xRotation = Mathf.Clamp (_xRotation, 20f, 60f);
    		}
		}
	}

	void LateUpdate ()
	{

		Quaternion rotation = Quaternion.Euler (_xRotation, _yRotation, 0);
		// Rotating (0,0,-10) sets the camera 10 units back along its own view axis, so it always
		// faces _Target.
		Vector3 position = rotation * new Vector3 (0.0f, 0.0f, -10f) + _Target.position;
		transform.rotation = rotation;
		transform.position = position;
	}
}
