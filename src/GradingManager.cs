/*
 * Keeps match points in a lazily created singleton until the lobby applies them. addScore adds
 * them up, and isLvUp compares the total with the rank data in LoginData.
 * serviceSend_upDataGrading requests the new rank, and serviceReceive_upDataGrading writes the
 * reply back. score is kept through the reply so the promotion window can show it, and rest clears
 * it afterwards.
 */
using System;

/// <summary>
/// 段位积分：联网对战结算时记下本局积分，回到大厅后加到积分上；
/// 积分满(或不足)时向服务器提交段位升(降)级，再弹出提升段位窗口。
/// </summary>
public class GradingManager {
    private int score;          //未加上的积分
    private bool hasScore;      //是否有未加上的积分
    private int lvUp;           //提交时的升降 1:升级 -1:降级

    private static GradingManager instant;
    public static GradingManager Instant
    {
        get
        {
            if (instant == null) instant = new GradingManager();
            return instant;
        }
    }

    public void addScore(int num)
    {
        score += num;
        hasScore = true;
    }

    public bool isScore()
    {
        return hasScore;
    }

    //1:升段 -1:降段 0:不变(最高段位24，最低0)
    public int isLvUp()
    {
        LoginData data = LoginManage.Instant.loginData;
        int sum = data.surplusintegral + score;
        // Example: surplusintegral 90 plus score 15 against arenaintegralMax 100 gives 105, so 1
        // while grading is below 24; a sum of -5 gives -1 while grading is above 0.
        if (sum >= data.arenaintegralMax && data.grading < 24) return 1;
        if (sum < 0 && data.grading > 0) return -1;
        return 0;
    }

    //本地加上积分
    public void addScoreFinish()
    {
        LoginData data = LoginManage.Instant.loginData;
        // Clamps the result to 0..arenaintegralMax: 95 plus 10 with a max of 100 stores 100, and 3
        // minus 10 stores 0.
        data.surplusintegral = Math.Max(0, Math.Min(data.arenaintegralMax, data.surplusintegral + score));
        rest();
    }

    public void rest()
    {
        score = 0;
        hasScore = false;
    }

    //提交新段位
    public void serviceSend_upDataGrading()
    {
        // lvUp is stored so the reply can pass the direction to the window; a value of 0 sends the
        // current rank unchanged.
        lvUp = isLvUp();
        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GradingLvUp(LoginManage.Instant.loginData.grading + lvUp));
    }

    /// <summary>
    /// code 0: 成功，eadId新段位，prefinal段位内积分，bpNum段位积分上限
    /// </summary>
    public void serviceReceive_upDataGrading(int code, int eadId, int prefinal, int bpNum)
    {
        if (code != 0)
        {
            rest();
            return;
        }
        LoginData data = LoginManage.Instant.loginData;
        data.grading = eadId;
        data.surplusintegral = prefinal;
        data.arenaintegralMax = bpNum;
        if (LobbyHUDControl.Instance != null)
        {
            //窗口动画结束时调用rest
            LobbyHUDControl.Instance.openTishengduanwei(lvUp, score);
        }
        else
        {
            rest();
        }
    }
}
