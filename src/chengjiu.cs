// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 成就表
// 表格定位: [A2,J9]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// Asset holding the rows of one imported sheet.
/// </summary>
[System.Serializable]
public class chengjiu : ScriptableObject
{
    public chengjiuData[] dataArray;
    [HideInInspector] [SerializeField] public string SheetName = string.Empty;
    [HideInInspector] [SerializeField] public string WorksheetName = string.Empty;
    void OnEnable()
    {
        // Guarantees an empty array rather than null, so callers can loop over dataArray without a
        // null check.
        if(dataArray == null)
        {
            dataArray = new chengjiuData[0];
        }
    }
}
