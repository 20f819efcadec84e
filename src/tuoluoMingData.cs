// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 托拉名
// 表格定位: [A2,A2]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row with a single string column.
/// </summary>
[System.Serializable]
public class tuoluoMingData
{
    [SerializeField]
    private string ming;
    public string Ming
    {
        get
        {
            return ming;
        }
        set
        {
            ming = value;
        }
    }


}
