// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 灵戒配置表
// 表格定位: [A2,K7]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the lingjianKuiData asset: thirteen columns stored as SerializeField private fields
/// so Unity writes them into the asset, each exposed by a property that reads and writes without
/// checks. Its first twelve columns match lingjianXinDataData one for one; the thirteenth is an int
/// Id here where that class has the string Jinengname.
/// </summary>
[System.Serializable]
public class lingjianKuiDataData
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
    /// Hp through Baofa hold one int per row, whereas levelDataData keeps arrays under the same
    /// names.
    /// </summary>
    [SerializeField]
    private int hp;
    public int Hp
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
    private int att;
    public int Att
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
    private int def;
    public int Def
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
    private int spd;
    public int Spd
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
    private int baofa;
    public int Baofa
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
    private int buytype;
    public int Buytype
    {
        get
        {
            return buytype;
        }
        set
        {
            buytype = value;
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

    [SerializeField]
    private int pinzhi;
    public int Pinzhi
    {
        get
        {
            return pinzhi;
        }
        set
        {
            pinzhi = value;
        }
    }

    /// <summary>
    /// Info1 is a text column separate from Info; neither setter rejects null.
    /// </summary>
    [SerializeField]
    private string info1;
    public string Info1
    {
        get
        {
            return info1;
        }
        set
        {
            info1 = value;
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
