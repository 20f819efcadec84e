// 表格名称: 荣誉表

using System;
using UnityEngine;


/// <summary>
/// One sheet row; the game reads none of its columns.
/// </summary>
[System.Serializable]
public class rongyuData
{
}
