/*
 * Serializable per-car stats, price, colours and indices; CarControl reads them and scales several
 * by upgrade levels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class CarData
{
	public int _CarPrice;

	public float _SpeedMax;

	public float _Acc;

	public float _AccDecay;

	public float _Dec;

	public float _SwitchGearTime;

	public float _XSensitivity;

	public Color[] _Color = new Color[6];

	public int _EngineID;

	public int _MaterialID;
}
