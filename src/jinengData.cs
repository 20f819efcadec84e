// 表格名称: 技能表

using System;
using UnityEngine;


/// <summary>
/// One sheet row; only the columns the game reads.
/// </summary>
[System.Serializable]
public class jinengData
{
    [SerializeField] private int type;
    public int Type { get { return type; } }
}
