using UnityEngine;
public class Preference : MonoBehaviour
{

	public Camera mainCamera;
	// Use this for initialization
	void Start ()
	{
		// 1.7778 is 16/9, so the camera renders 16:9 whatever the device screen shape.
		mainCamera.aspect = 1.7778f;
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
