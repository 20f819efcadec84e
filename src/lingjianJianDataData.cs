// 表格名称: 灵戒配置表

using System;
using UnityEngine;


/// <summary>
/// One sheet row; only the columns the game reads.
/// </summary>
[System.Serializable]
public class lingjianJianDataData
{
    /// <summary>
    /// Unity fills this private field because it is marked SerializeField, and it matches stored
    /// data to the field by its name, so renaming it loses the values already saved; the
    /// getter-only property lets other code read the row but not change it.
    /// </summary>
    [SerializeField] private string name;
    public string Name { get { return name; } }

    [SerializeField] private string info;
    public string Info { get { return info; } }

    [SerializeField] private int hp;
    public int Hp { get { return hp; } }

    [SerializeField] private int att;
    public int Att { get { return att; } }

    [SerializeField] private int def;
    public int Def { get { return def; } }

    [SerializeField] private int spd;
    public int Spd { get { return spd; } }

    [SerializeField] private int baofa;
    public int Baofa { get { return baofa; } }

    /// <summary>
    /// Like every int column here, this value stays at the default 0 when the stored row carries no
    /// value for it.
    /// </summary>
    [SerializeField] private int buytype;
    public int Buytype { get { return buytype; } }

    [SerializeField] private int price;
    public int Price { get { return price; } }

    [SerializeField] private int pinzhi;
    public int Pinzhi { get { return pinzhi; } }
}
