/*
 * Keeps the daily missions in a lazily created singleton as parallel arrays parsed from
 * comma-separated server strings, plus the flag for the total reward. A successful claim grants
 * the reward through GameData.setJiangli, shows it, and refreshes renwuScript if it is open. A
 * failed claim closes that panel and shows a tip.
 */
using UnityEngine;

/// <summary>
/// 每日任务：三个任务的id(任务表下标)、进度、领取状态，由服务器逗号分隔的字符串解析。
/// </summary>
public class MissionManager {
    public int[] missionID;             //任务id
    public int[] missionProgress;       //任务进度
    public int[] missionReceive;        //领取状态 0:未领取 1:已领取
    public int allMissionReceive;       //总奖励 0:未领取 其他:已领取

    private static MissionManager instant;
    public static MissionManager Instant
    {
        get
        {
            if (instant == null) instant = new MissionManager();
            return instant;
        }
    }

    /// <summary>
    /// Mind the argument order: setMission takes ids, receive, then progress, while this method
    /// takes ids, progress, then receive.
    /// </summary>
    public void setMissionData(int allProgress, string iuidStr, string progressStr, string receiveStr)
    {
        allMissionReceive = allProgress;
        setMission(iuidStr, receiveStr, progressStr);
    }

    public void setMission(string iuidStr, string receiveStr, string progressStr)
    {
        missionID = getIntArray(iuidStr);
        missionReceive = getIntArray(receiveStr);
        missionProgress = getIntArray(progressStr);
    }

    /// <summary>
    /// 领取任务奖励，奖励字符串同成就 "type,id,num"
    /// </summary>
    public void setReceive(int index, string award)
    {
        // index must be within missionReceive. The mission is marked claimed before the award
        // string is parsed, so a malformed award string still leaves it marked.
        missionReceive[index] = 1;
        string[] infos = award.Split(',');
        int type = int.Parse(infos[0]);
        int id = int.Parse(infos[1]);
        int num = int.Parse(infos[2]);
        GameData.setJiangli(type, id, num);
        // Wraps each value in a one-element array because the reward window takes parallel type,
        // id and count arrays.
        GameData.Instance.openJianglikuang(new int[] { type }, new int[] { id }, new int[] { num });
        if (renwuScript.Instance != null) renwuScript.Instance.updata();
    }

    public void setReceiveFail(string errorText)
    {
        Debug.LogError("领取任务奖励失败:" + errorText);
        LobbyHUDControl.Instance.renwu = false;
        if (renwuScript.Instance != null) renwuScript.Instance.close();
        MyTips.Instance.openTips("数据异常");
    }

    //总奖励领取记录
    public void setReceiveAll(string records)
    {
        allMissionReceive = int.Parse(records);
        if (renwuScript.Instance != null) renwuScript.Instance.updata();
    }

    //code 2: 已经领取过
    public void setReceiveAllFail(int code, string errorText)
    {
        if (code == 2)
        {
            // A repeated claim is treated as success on this side, and the total reward is marked
            // claimed.
            allMissionReceive = 1;
            if (renwuScript.Instance != null) renwuScript.Instance.updata();
            MyTips.Instance.openTips("奖励已经领取");
        }
        else
        {
            setReceiveFail(errorText);
        }
    }

    private int[] getIntArray(string data)
    {
        // Example: "3,7,12" gives {3,7,12}; an empty string yields one empty part, and int.Parse
        // throws on it.
        string[] infos = data.Split(',');
        int[] array = new int[infos.Length];
        for (int i = 0; i < infos.Length; i++)
        {
            array[i] = int.Parse(infos[i]);
        }
        return array;
    }
}
