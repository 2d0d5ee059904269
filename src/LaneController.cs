using UnityEngine;

public class LaneController : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "PlayerCar") {
			// Moves this parent to the next 1000 boundary ahead; at z = 2450 it goes to 3000.
			transform.parent.position = new Vector3(0,0, (Mathf.FloorToInt(other.transform.position.z/1000f) + 1) * 1000);
		}
	}
}
