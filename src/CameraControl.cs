using UnityEngine;

/// <summary>
/// Follows the player car: each LateUpdate puts the camera distance behind and height above it,
/// pitched xRotation degrees, and leaves x to CameraEffect, which shakes it around x = 0.
/// GameScene.ChangeCameraMode sets the three values.
/// </summary>
public class CameraControl : MonoBehaviour
{
	public float height = 6.0f;
	public float distance = 10.0f;
	public float xRotation = 12.0f;

	/// <summary>
	/// Set at the finish line; the camera stays where it is and scoring stops.
	/// </summary>
	public bool _stop = false;

	void LateUpdate ()
	{
		if (_stop)
			return;
		Vector3 target = GameScene._Instance._Player.position;
		transform.position = new Vector3 (transform.position.x, target.y + height, target.z - distance);
		transform.rotation = Quaternion.Euler (xRotation, 0.0f, 0.0f);
	}

	public void StopTrack ()
	{
		_stop = true;
	}

	public void StartShake ()
	{
		GetComponent<CameraEffect> ().startShake ();
	}
}
