/*
 * Parses the text loaded for "Scenario_YD" into a list of scenario blocks, each with an id, a
 * description and ordered speaker entries that hold their dialog lines. SciList parses on its
 * first call and returns the same cached list after that. ScenarioManager_YD searches this list by
 * id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class LoadScenarioContent_YD
{
    private List<ScenarioContentInfo_YD> sciList;

    public List<ScenarioContentInfo_YD> SciList()
    {
        if (sciList == null)
        {

            LoadDialog();
        }
        return sciList;
    }

    //读取任务文本 通过ScenarioContentInfo 去存储 然后List<contentList>数据
    private void LoadDialog()
    {
        List<ScenarioContentInfo_YD> sciListTemp = new List<ScenarioContentInfo_YD>();
        string filePath = MyTools.loadTxt("Scenario_YD");
        // The dash string becomes a char array, so every single '-' is a split point.
        // RemoveEmptyEntries drops the empty pieces between consecutive dashes, so a dash line of
        // any length divides blocks.
        string[] split = filePath.Split("----------------------------------------------".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < split.Length; i++)
        {
            ScenarioContentInfo_YD sci = new ScenarioContentInfo_YD();
            int flag = -1;
            string[] everyTask = split[i].Trim().Split('\n');
            for (int j = 0; j < everyTask.Length; j++)
            {
                string[] everyLine = everyTask[j].Trim().Split('\t');
                // Each trimmed line (Trim also removes a trailing '\r') is classed by its number
                // of tab fields. Two fields form the header, e.g. "3\tIntro" gives id 3, and
                // int.Parse throws on a non-numeric id. Four fields open a new speaker entry, and
                // flag then holds that entry's index.
                if (everyLine.Length == 2)
                {
                    sci.id = int.Parse(everyLine[0]);
                    sci.explain = everyLine[1];
                }else if (everyLine.Length == 4)
                {
                    flag++;
                    EveryContentInfo_YD every = new EveryContentInfo_YD();
                    every.name = everyLine[0];
                    every.headPortrait = everyLine[1];
                    every.audioClip = everyLine[2];
                    every.leftRight = everyLine[3];
                    sci.contentList.Add(every);
                }else if (flag<sci.contentList.Count && flag >= 0)
                {
                    // Any other field count is a dialog line for the latest speaker. Lines before
                    // the first speaker (flag -1) and blank lines are dropped, and only the first
                    // field is kept.
                    if (!string.IsNullOrEmpty(everyLine[0]))
                    {
                        sci.contentList[flag].contentTextList.Add(everyLine[0].Trim());
                    }
                }

            }
            sciListTemp.Add(sci);
        }
        this.sciList = sciListTemp;
    }
}
