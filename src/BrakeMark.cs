using UnityEngine;

public class BrakeMark : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Each brake mark removes its own object one second after it appears, so the marks never
		// pile up.
		Invoke("DestroySelf",1.0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void DestroySelf () {
		Destroy (transform.gameObject);
	}
}
