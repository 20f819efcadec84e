// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 异域遗迹表
// 表格定位: [A2,E40]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// One row for the singlescene asset: an int Sceneid plus four string-array columns, each array
/// starting empty so a newly built row never hands out null unless a setter stores it. Nothing here
/// keeps the four arrays the same length, so code pairing Heros with Starlevel by index has to
/// check both lengths.
/// </summary>
[System.Serializable]
public class singlesceneData
{
    [SerializeField]
    private int sceneid;
    public int Sceneid
    {
        get
        {
            return sceneid;
        }
        set
        {
            sceneid = value;
        }
    }

    [SerializeField]
    private string[] scenetype = new string[0];
    /// <summary>
    /// The getter hands back the stored array, not a copy, so edits to its elements change this
    /// row.
    /// </summary>
    public string[] Scenetype
    {
        get
        {
            return scenetype;
        }
        set
        {
            scenetype = value;
        }
    }

    [SerializeField]
    private string[] roomtype = new string[0];
    public string[] Roomtype
    {
        get
        {
            return roomtype;
        }
        set
        {
            roomtype = value;
        }
    }

    [SerializeField]
    private string[] heros = new string[0];
    public string[] Heros
    {
        get
        {
            return heros;
        }
        set
        {
            heros = value;
        }
    }

    [SerializeField]
    private string[] starlevel = new string[0];
    public string[] Starlevel
    {
        get
        {
            return starlevel;
        }
        set
        {
            starlevel = value;
        }
    }


}
