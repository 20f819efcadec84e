/*
 * Saves and loads settings and progress through PlayerPrefs, mostly between GameData statics and
 * keys of the same name. read passes each current value as the default, so a missing key keeps
 * what is already in memory. gameNum and the account fields have their own save methods. miao is a
 * seconds counter held as a start time and is not stored at all.
 */
using UnityEngine;

/// <summary>
/// 本地存档 (PlayerPrefs): 设置, 本地进度和保存的账号
/// </summary>
public static class SaveData
{
    public static int gameNum;          //进入游戏次数
    /// <summary>
    /// Time.time at the moment the counter stood at zero; only differences from it are used.
    /// </summary>
    private static float miaoStart;
    /// <summary>
    /// 计时(秒), 新的一天置0
    /// </summary>
    public static int miao
    {
        // Example: miaoStart 100 with Time.time 145.7 gives 45, since the cast truncates.
        get { return (int)(Time.time - miaoStart); }
        // Setting 0 at Time.time 200 stores 200, so the counter restarts from zero; setting 30 at
        // that time stores 170.
        set { miaoStart = Time.time - value; }
    }

    /// <summary>
    /// Writes the same keys that read restores, except gameNum, which only saveGameNum writes.
    /// </summary>
    public static void save()
    {
        PlayerPrefs.SetInt("yinyue", GameData.yinyue);
        PlayerPrefs.SetInt("yinxiao", GameData.yinxiao);
        PlayerPrefs.SetInt("zhendong", GameData.zhendong);
        PlayerPrefs.SetInt("gold", GameData.gold);
        PlayerPrefs.SetInt("diamond", GameData.diamond);
        PlayerPrefs.SetInt("guideProgress", GameData.guideProgress);
        PlayerPrefs.SetInt("jinriqiandao", GameData.jinriqiandao);
        PlayerPrefs.SetInt("shouchonglibao", GameData.shouchonglibao);
        PlayerPrefs.SetInt("zhanshenlibao", GameData.zhanshenlibao);
        PlayerPrefs.SetInt("baifangGM", GameData.baifangGM);
        PlayerPrefs.SetInt("xiugainicheng", GameData.xiugainicheng);
        PlayerPrefs.SetInt("shangchuantouxiang", GameData.shangchuantouxiang);
        PlayerPrefs.SetInt("tuoluoNum", TalkingDataControl.tuoluoNum);
        PlayerPrefs.SetString("severTime", GameData.severTime);
        PlayerPrefs.SetString("oldMailIDs", GameData.oldMailIDs);
    }

    public static void read()
    {
        GameData.yinyue = PlayerPrefs.GetInt("yinyue", GameData.yinyue);
        GameData.yinxiao = PlayerPrefs.GetInt("yinxiao", GameData.yinxiao);
        GameData.zhendong = PlayerPrefs.GetInt("zhendong", GameData.zhendong);
        GameData.gold = PlayerPrefs.GetInt("gold", GameData.gold);
        GameData.diamond = PlayerPrefs.GetInt("diamond", GameData.diamond);
        GameData.guideProgress = PlayerPrefs.GetInt("guideProgress", GameData.guideProgress);
        GameData.jinriqiandao = PlayerPrefs.GetInt("jinriqiandao", GameData.jinriqiandao);
        GameData.shouchonglibao = PlayerPrefs.GetInt("shouchonglibao", GameData.shouchonglibao);
        GameData.zhanshenlibao = PlayerPrefs.GetInt("zhanshenlibao", GameData.zhanshenlibao);
        GameData.baifangGM = PlayerPrefs.GetInt("baifangGM", GameData.baifangGM);
        GameData.xiugainicheng = PlayerPrefs.GetInt("xiugainicheng", GameData.xiugainicheng);
        GameData.shangchuantouxiang = PlayerPrefs.GetInt("shangchuantouxiang", GameData.shangchuantouxiang);
        TalkingDataControl.tuoluoNum = PlayerPrefs.GetInt("tuoluoNum", TalkingDataControl.tuoluoNum);
        GameData.severTime = PlayerPrefs.GetString("severTime", GameData.severTime);
        GameData.oldMailIDs = PlayerPrefs.GetString("oldMailIDs", GameData.oldMailIDs);
        // Loaded here but written only by saveGameNum, so a change persists only after that call.
        gameNum = PlayerPrefs.GetInt("gameNum", gameNum);
    }

    public static void saveGameNum()
    {
        PlayerPrefs.SetInt("gameNum", gameNum);
    }

    //账号
    public static void save_ServersData()
    {
        // Writes suid, account and password together, so read_ServersData restores a matching set.
        PlayerPrefs.SetString("save_Suid", GameData.save_Suid);
        PlayerPrefs.SetString("save_Account", GameData.save_Account);
        PlayerPrefs.SetString("save_Passwold", GameData.save_Passwold);
    }

    public static void read_ServersData()
    {
        GameData.save_Suid = PlayerPrefs.GetString("save_Suid", GameData.save_Suid);
        GameData.save_Account = PlayerPrefs.GetString("save_Account", GameData.save_Account);
        GameData.save_Passwold = PlayerPrefs.GetString("save_Passwold", GameData.save_Passwold);
    }
}
