// this code created by ExcelAsset Tool，please do not modify
// 表格名称: 荣誉表
// 表格定位: [A2,C11]_[Sheet1]

using System;
using UnityEngine;


/// <summary>
/// Holds rongyuData rows, guaranteed non-null after OnEnable.
/// </summary>
[System.Serializable]
public class rongyu : ScriptableObject
{
    public rongyuData[] dataArray;
    [HideInInspector] [SerializeField] public string SheetName = string.Empty;
    [HideInInspector] [SerializeField] public string WorksheetName = string.Empty;
    void OnEnable()
    {
        // Guarantees an empty array rather than null, so callers can loop over dataArray without a
        // null check.
        if(dataArray == null)
        {
            dataArray = new rongyuData[0];
        }
    }
}
