/*
 * Serializable data model for a level: its length, its completion targets and its traffic, nested
 * as waves that hold single-row formations that hold individual cars. The Header and Range
 * attributes label and limit these fields in the Unity Inspector. The endless controller fills
 * WaveData, FormationData and EnemyData at runtime and uses the enum ordinals as indexes and lane
 * numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class LevelData
{
	[Header("关卡长度 单位KM")]
	public int _Length;

    [Header("关卡目标")]
	public List<TargetData> _TargetData = new List<TargetData>();

    [Header("NPC生成")]
	public List<WaveData> _WaveData = new List<WaveData>();

	public enum Length
	{
        Distance200,
        Distance300,
        Distance400,
        Distance500,
        Distance600
	}
}


[Serializable]
public class TargetData
{
	[Header("目标类型")]
	public TargetData.Target _Target;

    [Header("目标完成需要达到的值")]
	public float _TargetValue;

	public enum Target
	{
        NearPass,    //靠近通过
        NPCombo,    //NP达成  
        HighSpeed100,    //高速通过100
        HSContinuous100,    //高速持续100   
        HSNoNP100,    //高速无靠近100  
        HighSpeed120,    //高速通过120
        HSContinuous120,    //高速持续120 
        HSNoNP120,    //高速无靠近120                  
        HighSpeed150,    //高速通过150
        HSContinuous150,    //高速持续150
        HSNoNP150,    //高速无靠近150
        HighSpeed175,    //高速通过175
        HSContinuous175,    //高速持续175 
        HSNoNP175,    //高速无靠近175
        HighSpeed200,    //高速通过200
        HSContinuous200,    //高速持续200
        HSNoNP200,    //高速无靠近200
        ReverseDrive,  //逆向行驶
        RDContinuous, //逆向持续
	}
}

[Serializable]
public class WaveData
{
    /// <summary>
    /// The endless controller multiplies this by 100 and adds it to a running total, so it is the
    /// gap from the previous wave.
    /// </summary>
    [Header("两波NPC之间的距离 单位100M")]
	public int _WDistanceZ;

    [Header("每波中包含的NPC单排阵型")]
	public List<FormationData> _FormationData = new List<FormationData>();
}

[Serializable]
public class FormationData
{
    /// <summary>
    /// The endless controller scales this by 30 m and sums it across rows, so each row's position
    /// also includes the deltas of the rows before it.
    /// </summary>
    [Header("单排阵型在每波中的Z轴位置 单位20M")]
	public int _FPosZDelta;

    [Header("单排阵型中包含的NPC信息")]
	public List<EnemyData> _EnemyData = new List<EnemyData>();
}

[Serializable]
public class EnemyData
{
    [Header("NPC车模型")]
	public EnemyData.CarID _CarID;
    
    [Header("NPC速度")]
	public EnemyData.Speed _Speed;

    [Header("NPC转向")]
	public EnemyData.Turn _TurnDirection;

    [Header("NPC前进方向")]
	public EnemyData.Direction _Direction;

    [Header("NPC在阵型中的位置")]
	public EnemyData.EPosX _EPosX;


    [Header("NPC Z轴偏移值 0到8米")]
    [Range(0f, 8f)]
    public float _EPosZ;

	/// <summary>
	/// Ordinal i indexes the prefab loaded as EnemyCar(i+1), so this order must match those 26
	/// assets.
	/// </summary>
	public enum CarID
	{
        Car1,Car2,Car3,Car4,Car5,
        Car6,Car7,Car8,Car9,Car10,
        Car11,Car12,Car13,Car14,Car15,
        Car16,Car17,Car18,Car19,Car20,
        Car21,Car22,Car23, Car24, Car25,
         Car26
	}

	public enum Speed
	{
        Speed40,Speed45,Speed50,Speed55,
        Speed60,Speed65,Speed70,Speed75
	}

	public enum Turn
	{
        None,Left,Right
	}

	public enum Direction
	{
        Foward,Reverse
	}

	/// <summary>
	/// In the endless controller, ordinal n sets x = -10.5 + 7n, and in mode 2 Pos1 and Pos2 drive
	/// in reverse.
	/// </summary>
	public enum EPosX
	{
        Pos1,Pos2,Pos3,Pos4
	}
}
