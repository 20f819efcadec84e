// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 托拉姓
// 表格定位: [A2,A2]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row with a single string column.
/// </summary>
[System.Serializable]
public class tuoluoXingData
{
    [SerializeField]
    private string xing;
    public string Xing
    {
        get
        {
            return xing;
        }
        set
        {
            xing = value;
        }
    }


}
