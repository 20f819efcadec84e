// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 关卡表
// 表格定位: [A2,P189]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the levelData asset: three single-value columns and twelve array columns. Every
/// array field starts as an empty array, so a newly built row hands out length-0 arrays rather than
/// null, though any setter stores whatever it is given, null included.
/// </summary>
[System.Serializable]
public class levelDataData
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

    /// <summary>
    /// Nothing here keeps Hp, Att, Def, Spd, Baofa and Lingjian the same length, so code indexing
    /// them together must check each Length.
    /// </summary>
    [SerializeField]
    private int[] hp = new int[0];
    /// <summary>
    /// The getter returns the stored array itself, not a copy, so writing Hp[i] changes this row in
    /// place; the same holds for every array property below.
    /// </summary>
    public int[] Hp
    {
        get
        {
            return hp;
        }
        set
        {
            hp = value;
        }
    }

    [SerializeField]
    private int[] att = new int[0];
    public int[] Att
    {
        get
        {
            return att;
        }
        set
        {
            att = value;
        }
    }

    [SerializeField]
    private int[] def = new int[0];
    public int[] Def
    {
        get
        {
            return def;
        }
        set
        {
            def = value;
        }
    }

    [SerializeField]
    private int[] spd = new int[0];
    public int[] Spd
    {
        get
        {
            return spd;
        }
        set
        {
            spd = value;
        }
    }

    [SerializeField]
    private int[] baofa = new int[0];
    public int[] Baofa
    {
        get
        {
            return baofa;
        }
        set
        {
            baofa = value;
        }
    }

    [SerializeField]
    private int[] lingjian = new int[0];
    public int[] Lingjian
    {
        get
        {
            return lingjian;
        }
        set
        {
            lingjian = value;
        }
    }

    /// <summary>
    /// Hpshengyu and Time hold one int per row, not arrays like the neighbouring columns.
    /// </summary>
    [SerializeField]
    private int hpshengyu;
    public int Hpshengyu
    {
        get
        {
            return hpshengyu;
        }
        set
        {
            hpshengyu = value;
        }
    }

    [SerializeField]
    private int time;
    public int Time
    {
        get
        {
            return time;
        }
        set
        {
            time = value;
        }
    }

    [SerializeField]
    private int[] addexp = new int[0];
    public int[] Addexp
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
    private int[] addgold = new int[0];
    public int[] Addgold
    {
        get
        {
            return addgold;
        }
        set
        {
            addgold = value;
        }
    }

    [SerializeField]
    private int[] adddiamond = new int[0];
    public int[] Adddiamond
    {
        get
        {
            return adddiamond;
        }
        set
        {
            adddiamond = value;
        }
    }

    [SerializeField]
    private int[] level = new int[0];
    public int[] Level
    {
        get
        {
            return level;
        }
        set
        {
            level = value;
        }
    }

    /// <summary>
    /// Odds is the only array column held as strings, so any numeric use needs parsing by the
    /// caller.
    /// </summary>
    [SerializeField]
    private string[] odds = new string[0];
    public string[] Odds
    {
        get
        {
            return odds;
        }
        set
        {
            odds = value;
        }
    }

    [SerializeField]
    private int[] tuijian = new int[0];
    public int[] Tuijian
    {
        get
        {
            return tuijian;
        }
        set
        {
            tuijian = value;
        }
    }


}
