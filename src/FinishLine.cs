using UnityEngine;

/// <summary>
/// Ends the level when the player car enters the trigger.
/// </summary>
public class FinishLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider colliderInfo) 
	{
		if (colliderInfo.gameObject.tag == "PlayerCar") {
			GameScene._Instance.FinishLevel();
		}
	}
}
