/*
 * Stores a run's near-pass, reverse-driving and high-speed counters, filled in by
 * GameScene.updateTargetData; each five-slot array has one slot per speed tier, slot 0 the lowest.
 */
using UnityEngine;

public class GameTargetData : MonoBehaviour {

	public int _NearPassCount;
	public int _NearPassCurCombo;
	public int _NearPassBestCombo;
	public float _NearPassComboTimer;

	public float _ReverseDrive;
	public float _ReverseDriveCurCombo;
	public float _ReverseDriveBestCombo;

	public float[] _HighSpeed = new float[5];
	public float[] _HighSpeedCurCombo = new float[5];
	public float[] _HighSpeedBestCombo = new float[5];
	public float[] _HighSpeedCurNNP = new float[5];
	public float[] _HighSpeedBestNNP = new float[5];

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
