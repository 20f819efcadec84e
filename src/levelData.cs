// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 关卡表
// 表格定位: [A2,P189]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// Asset holding the rows of one imported sheet.
/// </summary>
[System.Serializable]
public class levelData : ScriptableObject
{
    public levelDataData[] dataArray;
    [HideInInspector] [SerializeField] public string SheetName = string.Empty;
    [HideInInspector] [SerializeField] public string WorksheetName = string.Empty;
    void OnEnable()
    {
        // Guarantees an empty array rather than null, so callers can loop over dataArray without a
        // null check.
        if(dataArray == null)
        {
            dataArray = new levelDataData[0];
        }
    }
}
