/*
 * Serializable data for one road cone: its colour, the road area it sits in, and enum choices for
 * its X and Z placement.
 */
using System;
using UnityEngine;

[Serializable]
public class RoadConeData  {
	public enum RoadConeColor{
		Red,
		Blue
	}
	public RoadConeColor _Color;
	
	public enum Area{
		Middle,
		Left,
		Right
	}
	public Area _Area;
	
	public enum PosDeltaX
	{
		DeltaXZero,
		DeltaXMinus12,
		DeltaXMinus8,
		DeltaXMinus4,
		DeltaXPlus4,
		DeltaXPlus8,
		DeltaXPlus12
	}
	public PosDeltaX _DeltaX;
	public enum PosDeltaZ
	{
		DeltaZ90,
		DeltaZ60,
		DeltaZ30
	}
	public PosDeltaZ _DeltaZ;
	

}
