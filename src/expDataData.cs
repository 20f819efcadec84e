// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 玩家经验表
// 表格定位: [A2,B2]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row with a single int column.
/// </summary>
[System.Serializable]
public class expDataData
{
    [SerializeField]
    private int exptuoluo;
    public int Exptuoluo
    {
        get
        {
            return exptuoluo;
        }
        set
        {
            exptuoluo = value;
        }
    }


}
