/*
 * Checks text against a word list loaded on first use from "min" through MyTools.loadTxt, split on
 * '~' and trimmed.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using System;

public class MinGanCi {
    private static MinGanCi instant;
    public static MinGanCi Instant {
        get {return instant ?? (instant = new MinGanCi());}
    }

    List<string> mgcList = new List<string>();

    void init() {
        mgcList.Clear();
        string[] sArry = MyTools.loadTxt("min").Trim().Split('~');
        for (int i = 0; i < sArry.Length; i++) {
            mgcList.Add(sArry[i].Trim());
        }
    }

    public bool isMinGan(string txt) {
        // Empty source text still yields one empty entry, so loading is not retried and the check
        // returns false.
        if (mgcList.Count == 0) init();
         
        bool res = false;
        for (int i = 0; i < mgcList.Count; i++) {
            if (mgcList[i].Trim().Length > 0 && txt.IndexOf(mgcList[i]) > -1) {
                res = true;
                break;
            }
        }
        return res;
    }


}
