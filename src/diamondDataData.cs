// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 钻石数量
// 表格定位: [A2,B2]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row with a single int column.
/// </summary>
[System.Serializable]
public class diamondDataData
{
    [SerializeField]
    private int num;
    public int Num
    {
        get
        {
            return num;
        }
        set
        {
            num = value;
        }
    }


}
