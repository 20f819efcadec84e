// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 星级配置表
// 表格定位: [A2,E7]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the xingjiData asset: five int columns stored as SerializeField private fields
/// behind unchecked properties. There is no Add column for Spd, unlike the Hp, Att, Def, Spd and
/// Baofa set in lingjianKuiDataData.
/// </summary>
[System.Serializable]
public class xingjiDataData
{
    [SerializeField]
    private int addhp;
    public int Addhp
    {
        get
        {
            return addhp;
        }
        set
        {
            addhp = value;
        }
    }

    [SerializeField]
    private int addatt;
    public int Addatt
    {
        get
        {
            return addatt;
        }
        set
        {
            addatt = value;
        }
    }

    [SerializeField]
    private int adddef;
    public int Adddef
    {
        get
        {
            return adddef;
        }
        set
        {
            adddef = value;
        }
    }

    [SerializeField]
    private int addbaofa;
    public int Addbaofa
    {
        get
        {
            return addbaofa;
        }
        set
        {
            addbaofa = value;
        }
    }

    /// <summary>
    /// Xiaohaoexp sits beside the Add columns as a separate int, stored without checks.
    /// </summary>
    [SerializeField]
    private int xiaohaoexp;
    public int Xiaohaoexp
    {
        get
        {
            return xiaohaoexp;
        }
        set
        {
            xiaohaoexp = value;
        }
    }


}
