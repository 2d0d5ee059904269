using UnityEngine;
/// <summary>
/// Destroys its own GameObject once the particle system and its children have finished.
/// </summary>
public class ParticleController : MonoBehaviour
{
	private ParticleSystem _Particle;
	// Use this for initialization
	void Start ()
	{
		_Particle = GetComponent<ParticleSystem> ();
	}

	// Update is called once per frame
	void Update ()
	{
		if (!_Particle.IsAlive ()) {
			Destroy (gameObject);
		}
	}
}
