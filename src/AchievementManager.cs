/*
 * Keeps two integer arrays in one lazily created shared instance: per-entry received flags and
 * per-type progress, each parsed from a comma-separated string. setAchievementData must run before
 * any getter or setter indexes them. Claiming an award marks it, credits it through GameData,
 * shows the reward popup and refreshes the achievement panel. A failed claim logs, clears the
 * lobby flag, closes the panel and shows a tip.
 */
using UnityEngine;

public class AchievementManager {

    /// <summary>
    /// Indexed by receive ID; setReceiveAt writes 1 to mark an entry as received.
    /// </summary>
    private int[] isReceive;
    private int[] typeProgress;

    private static AchievementManager instant;
    public static AchievementManager Instant
    {
        get
        {
            if (instant == null) instant = new AchievementManager();

            return instant;
        }
    }

	public void setAchievementData(string receive, string progress)
    {
        isReceive = getIntArray(receive);
        typeProgress = getIntArray(progress);
    }

    public int[] getRecive()
    {
        return isReceive;
    }

    public int[] getProgress()
    {
        return typeProgress;
    }

    /// <summary>
    /// 刷新成就进度
    /// </summary>
    /// <param name="type"></param>
    /// <param name="newProgress">累加总和</param>
    public void setAchievement(int type, int newProgress)
    {
        // Overwrites the slot; type must be within the array parsed by setAchievementData.
        typeProgress[type] = newProgress;
    }

    public void setReceiveAt(int receiveID, string award)
    {
        isReceive[receiveID] = 1;

        // The award must hold three integers, e.g. "2,5,100" gives pointType 2, propType 5, count
        // 100.
        string[] infos = award.Split(',');

        int pointType = int.Parse(infos[0]);
        int propType = int.Parse(infos[1]);
        int count = int.Parse(infos[2]);

        GameData.setJiangli(pointType, propType, count);
        // The popup takes parallel arrays, so the single award is wrapped into one-element arrays.
        int[] t1 = new int[1];
        int[] t2 = new int[1];
        int[] t3 = new int[1];
        t1[0] = pointType;
        t2[0] = propType;
        t3[0] = count;
        GameData.Instance.openJianglikuang(t1, t2, t3);
        chengjiuScript.Instance.update();
    }

    public void setReceiveFail(string errorText)
    {
        Debug.LogError("领取成就奖励失败:"+ errorText);
        LobbyHUDControl.Instance.chengjiu = false;
        chengjiuScript.Instance.close();
        MyTips.Instance.openTips("数据异常");
    }


    private int[] getIntArray(string data)
    {
        // "1,0,3" becomes [1,0,3]; an empty string splits into one empty field, which int.Parse
        // rejects.
        string[] infos = data.Split(',');
        int[] array = new int[infos.Length];
        for (int i = 0; i < infos.Length; i++)
        {
            array[i] = int.Parse(infos[i]);
        }
        return array;
    }


}
