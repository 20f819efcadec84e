// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 金币数量
// 表格定位: [A2,C2]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One sheet row holding a Num and a Price column; both are plain ints with no range check.
/// </summary>
[System.Serializable]
public class goldDataData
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

    [SerializeField]
    private int price;
    public int Price
    {
        get
        {
            return price;
        }
        set
        {
            price = value;
        }
    }


}
