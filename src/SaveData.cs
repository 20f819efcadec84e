using UnityEngine;

/// <summary>
/// 本地存档 (PlayerPrefs): 设置, 本地进度和保存的账号
/// </summary>
public static class SaveData
{
    public static int gameNum;          //进入游戏次数
    private static float miaoStart;
    /// <summary>
    /// 计时(秒), 新的一天置0
    /// </summary>
    public static int miao
    {
        get { return (int)(Time.time - miaoStart); }
        set { miaoStart = Time.time - value; }
    }

    public static void save()
    {
        set("yinyue", GameData.yinyue);
        set("yinxiao", GameData.yinxiao);
        set("zhendong", GameData.zhendong);
        set("gold", GameData.gold);
        set("diamond", GameData.diamond);
        set("guideProgress", GameData.guideProgress);
        set("jinriqiandao", GameData.jinriqiandao);
        set("shouchonglibao", GameData.shouchonglibao);
        set("zhanshenlibao", GameData.zhanshenlibao);
        PlayerPrefs.SetString("severTime", GameData.severTime);
        PlayerPrefs.SetString("oldMailIDs", GameData.oldMailIDs);
    }

    public static void read()
    {
        GameData.yinyue = get("yinyue", GameData.yinyue);
        GameData.yinxiao = get("yinxiao", GameData.yinxiao);
        GameData.zhendong = get("zhendong", GameData.zhendong);
        GameData.gold = get("gold", GameData.gold);
        GameData.diamond = get("diamond", GameData.diamond);
        GameData.guideProgress = get("guideProgress", GameData.guideProgress);
        GameData.jinriqiandao = get("jinriqiandao", GameData.jinriqiandao);
        GameData.shouchonglibao = get("shouchonglibao", GameData.shouchonglibao);
        GameData.zhanshenlibao = get("zhanshenlibao", GameData.zhanshenlibao);
        GameData.severTime = PlayerPrefs.GetString("severTime", GameData.severTime);
        GameData.oldMailIDs = PlayerPrefs.GetString("oldMailIDs", GameData.oldMailIDs);
        gameNum = get("gameNum", gameNum);
    }

    public static void saveGameNum()
    {
        set("gameNum", gameNum);
    }

    //账号
    public static void save_ServersData()
    {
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

    private static void set(string key, int value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    private static int get(string key, int value)
    {
        return int.Parse(PlayerPrefs.GetString(key, value.ToString()));
    }
}
