// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 任务表
// 表格定位: [A2,G14]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the renwu asset, with each column a SerializeField private field behind an unchecked
/// property. Its six columns have the same names, types and order as the first six of chengjiuData,
/// which adds an Id column that this class does not carry.
/// </summary>
[System.Serializable]
public class renwuData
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

    /// <summary>
    /// Xuqiu and the two Jiangli columns are ints; zero and negative values are stored as given.
    /// </summary>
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


}
