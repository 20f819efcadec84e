// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 成就表
// 表格定位: [A2,J9]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// Holds one row for the chengjiu asset's dataArray: each column is a private field marked
/// SerializeField so Unity stores it in the asset, and a public property with a capitalised name
/// reads and writes it without any checks.
/// </summary>
[System.Serializable]
public class chengjiuData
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

    /// <summary>
    /// Type, Xuqiu, Jianglitype and Jianglinum are plain ints whose setters store any value,
    /// negative included, so limits must come from the data itself.
    /// </summary>
    [SerializeField]
    private int type;
    public int Type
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
    private int xuqiu;
    public int Xuqiu
    {
        get
        {
            return xuqiu;
        }
        set
        {
            xuqiu = value;
        }
    }

    [SerializeField]
    private int jianglitype;
    public int Jianglitype
    {
        get
        {
            return jianglitype;
        }
        set
        {
            jianglitype = value;
        }
    }

    [SerializeField]
    private int jianglinum;
    public int Jianglinum
    {
        get
        {
            return jianglinum;
        }
        set
        {
            jianglinum = value;
        }
    }

    /// <summary>
    /// Id is an ordinary column; nothing in this class enforces unique values across rows.
    /// </summary>
    [SerializeField]
    private int id;
    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }


}
