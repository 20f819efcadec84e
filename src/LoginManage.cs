/*
 * Keeps the logged-in player's data and portrait bookkeeping for the rest of the game. PlayerBean
 * and RoleBean round-trip through LitJson by parsing a fresh object and copying its fields into
 * the existing one. LoginManage is a plain-class singleton created on first use:
 * SetLoginData(LoginData) stores the server record and pushes its two progress values into
 * GameData, and the other Alter methods then patch fields of that same record. Two lists keyed by
 * iuid track upload review states and downloaded heads, and each keeps one entry per key by
 * removing before adding.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class PlayerBean
{
    public string account;
    public string password;
    public string accountServers;
    public string uid;

    public void newPlayer()
    {
        account = "";
        password = "";
        accountServers = "";
        // A new player gets an empty account and uses the device's unique identifier as uid.
        uid = SystemInfo.deviceUniqueIdentifier;
    }
    public void setStringToObj(string jsonString)
    {
        // The fields are copied from a separately parsed object, so references to this instance
        // see the loaded values.
        PlayerBean oj = JsonMapper.ToObject<PlayerBean>(jsonString);
        this.account = oj.account;
        this.password = oj.password;
        this.accountServers = oj.accountServers;
        this.uid = oj.uid;
    }
    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
public class RoleBean
{
    public string nickName;
    public string head;
    public int lv;
    public int exp;
    public int gold;
    public int gem;
    public System.Collections.Generic.List<int[]> intactTL;
    public int[][] PartTL;
    public int[] currentFightSkin;
    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
    public void newRoleBean()
    {
        nickName = "玩家";
        head = "head0";
        lv = 0;
        exp = 0;
        gold = 100;
        gem = 10;
        currentFightSkin = new int[4];
        intactTL = new System.Collections.Generic.List<int[]>();
        // intactTL's first entry is the same array object as currentFightSkin, so a change made
        // through either one shows in both.
        intactTL.Add(currentFightSkin);

        // PartTL starts as four rows of eight ints, all zero.
        PartTL = new int[4][];
        PartTL[0] = new int[8];
        PartTL[1] = new int[8];
        PartTL[2] = new int[8];
        PartTL[3] = new int[8];
    }
    public void setStringToObj(string jsonString)
    {
        RoleBean oj = JsonMapper.ToObject<RoleBean>(jsonString);
        this.nickName = oj.nickName;
        this.head = oj.head;
        this.lv = oj.lv;
        this.exp = oj.exp;
        this.gold = oj.gold;
        this.gem = oj.gem;
        // Arrays and the list are taken by reference from the parsed object; JSON cannot share
        // references, so after loading, intactTL[0] and currentFightSkin are separate arrays.
        this.currentFightSkin = oj.currentFightSkin;
        this.intactTL = oj.intactTL;
        this.PartTL = oj.PartTL;
    }
}
/// <summary>
/// 登录管理: 当前玩家数据和自定义头像
/// </summary>
public class LoginManage
{
    private static LoginManage instant;
    /// <summary>
    /// Created on first access with no login data; isLogin stays false until SetLoginData runs.
    /// </summary>
    public static LoginManage Instant
    {
        get
        {
            if (instant == null)
            {
                instant = new LoginManage();
            }
            return instant;
        }
    }

    public bool isLogin = false;
    public LoginData loginData;
    /// <summary>
    /// Gives null before login instead of throwing.
    /// </summary>
    public string suid { get { return loginData == null ? null : loginData.suid; } }
    //上传头像的审核状态
    public List<HeadImageState> headImageStateList = new List<HeadImageState>();
    //下载的头像
    private List<DownHeadImage> downHeadList = new List<DownHeadImage>();

    public void SetLoginData(LoginData data)
    {
        loginData = data;
        isLogin = true;
        // Reading GameData.Instance here creates a GameData object if no scene copy exists yet.
        GameData.Instance.game_jindu = data.zdtempo;
        GameData.Instance.ui_jindu = data.jmtempo;
    }

    /// <summary>
    /// This overload and the Alter methods below write into the existing loginData, so
    /// SetLoginData(LoginData) must have run first.
    /// </summary>
    public void SetLoginData(RequestStruct data)
    {
        loginData.grading = data.level;
        loginData.wealth = data.wealth;
        loginData.diamond = data.diamond;
        loginData.experience = data.experience;
        loginData.levelExp = data.levelExp;
    }

    public void AlterLoginData(ResourceData data)
    {
        loginData.grading = data.level;
        loginData.wealth = data.wealth;
        loginData.diamond = data.diamond;
        loginData.experience = data.experience;
    }

    public void AlterLoginData(PlayerData data)
    {
        loginData.name = data.name;
        loginData.sex = data.sex;
        loginData.portrait = data.portrait;
        loginData.grading = data.grading;
        loginData.arenaintegral = data.arenaintegral;
        loginData.countgame = data.countgame;
        loginData.countkill = data.countkill;
        loginData.win = data.win;
        loginData.arenaranking = data.arenaranking;
        loginData.winRate = data.winRate;
        loginData.gyroName = data.gyroName;
    }

    //绑定账号
    public void AlterLoginData(string account, string passwold)
    {
        loginData.account = account;
        loginData.passwold = passwold;
    }

    /// <summary>
    /// 资源变化 type 0金币 1钻石
    /// </summary>
    public void AlterLoginData(int type, int num)
    {
        // Any type other than 0 changes diamonds, and a negative num subtracts.
        if (type == 0)
            loginData.wealth += num;
        else
            loginData.diamond += num;
    }

    public void AlterAddHeadStateList(List<HeadImageState> list)
    {
        foreach (HeadImageState state in list)
        {
            // Removing before adding keeps one state per iuid, even when the incoming list repeats
            // an iuid, in which case the later entry wins.
            RemoveHeadState(state.iuid);
            headImageStateList.Add(state);
        }
    }

    public void RemoveHeadState(string iuid)
    {
        headImageStateList.RemoveAll(h => h.iuid == iuid);
    }

    public void AlterAddDownHeadList(List<DownHeadImage> list)
    {
        foreach (DownHeadImage head in list)
        {
            // Uses the same replace-by-iuid rule as the state list; AddDownHeadImage sends a
            // single entry through here.
            downHeadList.RemoveAll(h => h.iuid == head.iuid);
            downHeadList.Add(head);
        }
    }

    public void AddDownHeadImage(string iuid, Sprite sprite, string imagePath)
    {
        DownHeadImage head = new DownHeadImage();
        head.iuid = iuid;
        head.spriteImage = sprite;
        head.imagePath = imagePath;
        AlterAddDownHeadList(new List<DownHeadImage> { head });
    }

    public DownHeadImage GetDownHead(string iuid)
    {
        // Returns the first entry with this iuid, or the type's default value when none was
        // stored.
        return downHeadList.Find(h => h.iuid == iuid);
    }
}
