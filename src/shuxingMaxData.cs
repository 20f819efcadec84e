// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 属性上限表
// 表格定位: [A2,B7]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row; Type is a string and Num a float, the only float column among these tables.
/// </summary>
[System.Serializable]
public class shuxingMaxData
{
    [SerializeField]
    private string type;
    public string Type
    {
        get
        {
            return type;
        }
        set
        {
            type = value;
        }
    }

    [SerializeField]
    private float num;
    public float Num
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
