// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 道具表
// 表格定位: [A2,D6]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the itemData asset, with four columns kept as SerializeField private fields so Unity
/// serializes them, and public properties giving unchecked read and write access.
/// </summary>
[System.Serializable]
public class itemDataData
{
    [SerializeField]
    private string name;
    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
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

    /// <summary>
    /// Addexp is a single int per row here, unlike the int array of the same name in levelDataData.
    /// </summary>
    [SerializeField]
    private int addexp;
    public int Addexp
    {
        get
        {
            return addexp;
        }
        set
        {
            addexp = value;
        }
    }

    [SerializeField]
    private string info;
    public string Info
    {
        get
        {
            return info;
        }
        set
        {
            info = value;
        }
    }


}
