/*
 * Holds the game's shared state as a scene singleton: static player, settings, ranking and switch
 * values, plus sprite arrays and config tables assigned in the inspector that only the instance
 * can reach. Network callbacks pass ranking strings to SetWorldRankList or SetFriendRankList,
 * which parse them, store the lists, refresh the lobby ranking UI and request any uncached
 * portraits; SetRanksHead later attaches each downloaded sprite by portrait key. The stat methods
 * add the per-part rows of the four part tables to cumulative rows of xingjiObj. The task and
 * achievement methods advance local progress and send each change to the server. Members that read
 * the tables need the scene copy to have run Awake, so that its references are assigned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameData : MonoBehaviour
{
    //UI界面控件贴图
    public Sprite[] headSprite;								//头像图片
    public Sprite[] xinSprite, kuiSprite, zuoSprite, jianSprite;	//组装界面陀螺皮肤图片
    public Sprite[] lingjianKui, lingjianXin, lingjianZuo, lingjianJian;	//零件界面非皮肤图片
    public Sprite[] xingxing_Xiao, xingxing_Da;							//组装界面升星
    public Sprite[] jiangliIcon, kongjianJiangliIcon;						//奖励图标
    public Sprite[] zhudongjineng, beidongjineng;							//陀螺技能展示 或者升级
    public Sprite[] itemSprite;												//道具图标
    public Sprite[] chengjiuName;											//成就名称图标
    //战斗逻辑
    public static int levelType;											//0世界地图 1 名人堂 2天梯 
    public static int guanID;												//对战关卡ID
    //玩家数据
    public static int gold = 0, diamond = 0, heroID = 0;
    public static int qiandaoNum = 0;										//签到天数
    public static string qiandaoTime;										//签到时间
    public static string oneTime;                                           //登录时间
    public static int jinriqiandao = 0;										//签到奖励 0可领取 1已领取 
    public static bool showLibao = false;                                   //半价礼包是否显示

    //配置表
    public goldData goldObj;
    public diamondData diamondObj;
    public expData expObj;
    public levelData levelObj;
    public itemData itemObj;
    public xingjiData xingjiObj;
    public lingjianXinData xinObj;
    public lingjianKuiData kuiObj;
    public lingjianZuoData zuoObj;
    public lingjianJianData jianObj;
    public heroXing heroXingObj;
    public heroMing heroMingObj;
    public tuoluoXing tuoluoXingObj;
    public tuoluoMing tuoluoMingObj;
    public shuxingMax shuxingMaxObj;
    public chengjiu chengjiuObj;
    public renwu renwuObj;
    public jineng jinengObj;
    public singlescene singleSceneObj;

    //屏幕选择
    public int ui_jindu;
    /// <summary>
    /// Both this and ui_jindu are overwritten by LoginManage.SetLoginData with the progress values
    /// from the login record.
    /// </summary>
    public int game_jindu;

    //玩家账号信息
    public static string save_Suid;
    public static string save_Account;
    public static string save_Passwold;

    //排行榜信息
    public static RankPlayer rankInWorld_mine;			//自己的排行榜数据
    public static string hero1UID;						//队伍1
    public static string hero2UID;
    public static string hero3UID;
    public static string hero4UID;
    public static Sprite hero1Head;						//队伍1
    public static Sprite hero2Head;
    public static Sprite hero3Head;
    public static Sprite hero4Head;
    public static string hero1Name;						//队伍1
    public static string hero2Name;
    public static string hero3Name;
    public static string hero4Name;
    public static int hero1Lv;							//队伍1
    public static int hero2Lv;
    public static int hero3Lv;
    public static int hero4Lv;
    public static int hero1TuoluoID;					//队伍1
    public static int hero2TuoluoID;
    public static int hero3TuoluoID;
    public static int hero4TuoluoID;
    /// <summary>
    /// Each SetWorldRankList type 0 call replaces this list as a whole instead of appending to it.
    /// </summary>
    public static List<RankPlayer> rankWorld_menu = new List<RankPlayer>();		//世界战斗力排行
    public static List<RankPlayer> rankWorld_All = new List<RankPlayer>();		//世界 全部排行
    public static List<RankPlayer> rankFriend_All = new List<RankPlayer>();		//好友 全部排行

    //开关
    public static int netWorkState = 0;										//0离线 1在线
    public static long ram = 0;												//手机运行内存
    public static int kaiguan_shangye = 0;									//商业化开关				0全部关闭
    public static int kaiguan_sdk = 0;										//sdk账户开关				0关闭
    public static int kaiguan_ziyuan = 0;									//玩家获得资源次数          0关闭
    public static int kaiguan_Debug = 0;									//debug开关

    public static int kaiguan_baoyue = 0;									//包月开关
    public static int kaiguan_liantong = 0;									//联通计费开关
    public static string oldVer = "0.00.001";								//旧版本号

    //新手和设置
    public static int guideProgress = 0;									//新手引导进度  0报名赛引导
    /// <summary>
    /// setYinyue, setYinxiao and setZhendong flip these flags and save them with SaveData.save.
    /// </summary>
    public static int yinyue = 1;                                           //音乐开关 0关 1开
    public static int yinxiao = 1;                                          //音效开关 0关 1开
    public static int zhendong = 1;                                         //震动开关 0关 1开

    public static int xinhaoID = 2;											//信号图标ID=2通讯中
    public static int setNamePrice = 100;									//修改角色名称价格
    public static int setTuoluoNamePrice = 100;								//修改陀螺名称价格
    public static int fuhuoPrice = 200;										//复活价格

    //显示
    public static float bgSpeed = 3;												//背景动画速度
    public static string severTime = "01/01/2016";

    //日期判断
    public static bool isNewDay = false;

    /// <summary>
    /// A comma-separated list of distinct mail IDs built by addOldMailID; empty means no mail has
    /// been recorded.
    /// </summary>
    public static String oldMailIDs = string.Empty;
    public static int tryOnMapID = 0;

    public static bool isteaching = false;
    public static int shouchonglibao = 0;
    public static int zhanshenlibao = 0;
    public static int baifangGM = 0;
    public static int xiugainicheng = 0;
    public static int shangchuantouxiang = 0;



    #region 初始化
    /// <summary>
    /// Set by the first GameData to run Awake, or by the Instance getter; later copies remove
    /// themselves in Awake.
    /// </summary>
    private static GameData _instance;
    public static GameData Instance
    {
        get
        {
            // If no instance has run Awake yet, this looks for a scene copy first; only when none
            // exists does it attach a new one to its own GameObject, whose table references and
            // sprites stay null.
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameData>();
                if (_instance == null)
                    _instance = new GameObject("GameData").AddComponent<GameData>();
            }
            return _instance;
        }
    }
    public void Awake()
    {
        // A second copy destroys its whole GameObject at once, so only the first registered
        // instance and its table references stay reachable; the return keeps this copy from
        // overwriting _instance.
        if (_instance != null && _instance != this)
        {
            DestroyImmediate(gameObject);
            return;
        }
        _instance = this;
    }
    #endregion
    /// <summary>
    /// 排行榜信息
    /// </summary>
    /// <param name="type">0竞技场排行榜；1全服战力排行榜</param>
    public void updataRank(int type)
    {
        // Rebuilds the lobby ranking UI from the cached static lists without parsing anything new;
        // types other than 0 and 1 do nothing, and nothing happens while no lobby HUD exists.
        switch (type)
        {
            case 0:
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.paihangList.Clear();
                    // Destroy only takes effect at the end of the frame, so childCount stays fixed
                    // while this loop visits every old row by index.
                    for (int i = 0; i < LobbyHUDControl.Instance.paihangPrefabsParent.childCount; i++)
                    {
                        Destroy(LobbyHUDControl.Instance.paihangPrefabsParent.GetChild(i).gameObject);
                    }
                    for (int i = 0; i < rankWorld_menu.Count; i++)
                    {
                        LobbyHUDControl.Instance.addPaihangPrefabs(rankWorld_menu[i]);
                    }
                    // These coroutines run on the GameData instance rather than on the HUD, so
                    // their lifetime follows this object.
                    Instance.StartCoroutine(LobbyHUDControl.Instance.setPaihangValue());
                    Instance.StartCoroutine(LobbyHUDControl.Instance.getPaihangImage());

                    // rankInWorld_mine is only set by SetWorldRankList, so calling this
                    // before any world ranking data has arrived throws on the null reference.
                    LobbyHUDControl.Instance.myRank.text = rankInWorld_mine.top.ToString();
                }
                break;
            case 1:
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.openAllPaihang(1);
                    Instance.StartCoroutine(LobbyHUDControl.Instance.getAllPaihangImage());
                    // A portrait string shorter than three characters counts as having no uploaded
                    // image, so the lobby's current head sprite is reused instead of fetching one.
                    if (rankInWorld_mine.portrait.Length < 3)
                    {
                        if (LobbyHUDControl.Instance != null)
                            LobbyHUDControl.Instance.allPaihangMyHead.sprite = LobbyHUDControl.Instance.head.sprite;//自己的头像
                    }
                    else
                    {
                        Instance.StartCoroutine(LobbyHUDControl.Instance.getMyPaihangHead());//自己的头像
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 设置全球排行榜数据
    /// </summary>
    /// <param name="rankInfos">收到的排行榜数据</param>
    /// <param name="rank_mine">自己的排行数据</param>
    public static void SetWorldRankList(int type, List<string> rankInfos, string rank_mine)
    {
        // Every string, including the caller's own entry, is parsed into a RankPlayer before the
        // type decides where the list goes. For a type other than 0 or 1 the parsed list is not
        // stored and rankInWorld_mine keeps its old value, but the portrait step below still runs.
        RankPlayer rmine = new RankPlayer(rank_mine);
        List<RankPlayer> newRankList = new List<RankPlayer>();
        foreach (string rankInfo in rankInfos)
        {
            newRankList.Add(new RankPlayer(rankInfo));
        }
        switch (type)
        {
            case 0:
                // The list is replaced rather than merged, so entries from an earlier call are
                // dropped before the UI rebuild below, which repeats updataRank type 0 with the
                // fresh data.
                rankWorld_menu = newRankList;
                rankInWorld_mine = rmine;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.paihangList.Clear();
                    for (int i = 0; i < LobbyHUDControl.Instance.paihangPrefabsParent.childCount; i++)
                    {
                        Destroy(LobbyHUDControl.Instance.paihangPrefabsParent.GetChild(i).gameObject);
                    }
                    for (int i = 0; i < rankWorld_menu.Count; i++)
                    {
                        LobbyHUDControl.Instance.addPaihangPrefabs(rankWorld_menu[i]);
                    }
                    Instance.StartCoroutine(LobbyHUDControl.Instance.setPaihangValue());
                    Instance.StartCoroutine(LobbyHUDControl.Instance.getPaihangImage());

                    LobbyHUDControl.Instance.myRank.text = rankInWorld_mine.top.ToString();
                }
                break;
            case 1:
                rankWorld_All = newRankList;
                rankInWorld_mine = rmine;
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.openAllPaihang(1);
                    Instance.StartCoroutine(LobbyHUDControl.Instance.getAllPaihangImage());
                    // In type 1 rankInWorld_mine holds the own entry parsed from this call.
                    if (rankInWorld_mine.portrait.Length < 3)
                    {
                        if (LobbyHUDControl.Instance != null)
                            LobbyHUDControl.Instance.allPaihangMyHead.sprite = LobbyHUDControl.Instance.head.sprite;//自己的头像
                    }
                    else
                    {
                        Instance.StartCoroutine(LobbyHUDControl.Instance.getMyPaihangHead());//自己的头像
                    }
                }
                break;
        }
        // uids and portraits are built as parallel comma-separated strings for one batched
        // download: two uncached entries with suids a and b and portraits p and q give "a,b" and
        // "p,q".
        string uids = string.Empty;
        string portraits = string.Empty;
        for (int i = 0; i < newRankList.Count; i++)
        {
            // This uses the same three-character rule as the UI: only longer portrait keys are
            // looked up in the cache or requested.
            if (newRankList[i].portrait.Length > 2)
            {
                Sprite head = HeadManager.Instant.getSpriteHead(newRankList[i].portrait);
                if (head != null)
                {
                    newRankList[i].sprite = head;//下载过有头像直接用
                }
                else
                {//没下载过头像要写地址
                    if (!uids.Equals(string.Empty))
                    {
                        uids += ",";
                        portraits += ",";
                    }
                    uids += newRankList[i].suid;
                    portraits += newRankList[i].portrait;
                }
            }
        }
        // The own entry is checked against the cache and appended last, and the comma is added
        // only when something comes before it.
        if (rankInWorld_mine.portrait.Length > 2)
        {
            Sprite head = HeadManager.Instant.getSpriteHead(rankInWorld_mine.portrait);
            if (head != null)
            {
                rankInWorld_mine.sprite = head;//下载过有头像直接用
            }
            else
            {//没下载过头像要写地址
                if (uids.Length > 0)
                {
                    uids += ",";
                    portraits += ",";
                }
                uids += rankInWorld_mine.suid;
                portraits += rankInWorld_mine.portrait;
            }
        }
        // One request covers all missing heads; SetRanksHead is the method that assigns a
        // downloaded sprite by its portrait key.
        if (!uids.Equals(string.Empty))
        {
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(uids, portraits, "0"));//下载没有的头像
        }
    }
    /// <summary>
    /// 设置好友排行榜数据
    /// </summary>
    /// <param name="rankInfos">收到的排行榜数据</param>
    public static void SetFriendRankList(List<string> rankInfos)
    {
        // Replaces the friend list and runs the same cache-or-request portrait pass as
        // SetWorldRankList, but it updates no UI and handles no own entry.
        List<RankPlayer> newRankList = new List<RankPlayer>();
        foreach (string rankInfo in rankInfos)
        {
            newRankList.Add(new RankPlayer(rankInfo));
        }
        rankFriend_All = newRankList;


        string uids = string.Empty;
        string portraits = string.Empty;
        for (int i = 0; i < newRankList.Count; i++)
        {
            if (newRankList[i].portrait.Length > 2)
            {
                Sprite head = HeadManager.Instant.getSpriteHead(newRankList[i].portrait);
                if (head != null)
                {
                    newRankList[i].sprite = head;//下载过有头像直接用
                }
                else
                {//没下载过头像要写地址
                    if (!uids.Equals(string.Empty))
                    {
                        uids += ",";
                        portraits += ",";
                    }
                    uids += newRankList[i].suid;
                    portraits += newRankList[i].portrait;
                }
            }
        }
        if (!uids.Equals(string.Empty))
        {
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(uids, portraits, "0"));//下载没有的头像
        }
    }
    /// <summary>
    /// 通知下载好的图片返回
    /// </summary>
    /// <param name="iuid"></param>
    /// <param name="imageSprite"></param>
    public static void SetRanksHead(string iuid, Sprite imageSprite)
    {
        // Matches on the portrait key, not on the player ID, and fills only entries whose sprite
        // is still null. Every entry that shares that portrait gets the same sprite, and heads
        // that are already set stay unchanged.
        Debug.Log("将下载好的头像 给排行榜赋值       iuid==" + iuid);
        foreach (RankPlayer rp in rankWorld_menu)
        {
            if (rp.sprite == null && rp.portrait == iuid)
            {
                rp.sprite = imageSprite;
                Debug.Log("世界排行中找到 iuid=" + iuid);
            }
        }
        foreach (RankPlayer rp in rankWorld_All)
        {
            if (rp.sprite == null && rp.portrait == iuid)
            {
                rp.sprite = imageSprite;
                Debug.Log("世界全部排行中找到 iuid=" + iuid);
            }
        }
        if (rankInWorld_mine != null && rankInWorld_mine.sprite == null && rankInWorld_mine.portrait == iuid)
        {
            rankInWorld_mine.sprite = imageSprite;
            Debug.Log("自己找到 iuid=" + iuid);

        }
    }
    //获取英雄血量、防御、伤害
    public int GetHp(string[] skin, int starLevel)							//陀螺赛的数值
    {
        // skin holds four numeric strings, one row index for each of xinObj, kuiObj, zuoObj and
        // jianObj in that order; int.Parse throws on a non-numeric entry. Only xinObj is checked,
        // so the other three tables and xingjiObj must also be assigned.
        if (xinObj == null)
            return 0;

        // For example, skin {"2","0","1","3"} with starLevel 2 adds the Hp of those four rows to
        // Addhp of star rows 0 and 1.
        int value = xinObj.dataArray[int.Parse(skin[0])].Hp
            + kuiObj.dataArray[int.Parse(skin[1])].Hp
            + zuoObj.dataArray[int.Parse(skin[2])].Hp
            + jianObj.dataArray[int.Parse(skin[3])].Hp
            + GetStarHp(starLevel);
        return value;
    }
    private int GetStarHp(int level)
    {
        int value = 0;
        // Star bonuses are cumulative: level n sums rows 0 to n-1, so level must not exceed the
        // row count of xingjiObj, and a level of 0 or less adds nothing.
        for (int i = 0; i < level; i++)
        {
            value += xingjiObj.dataArray[i].Addhp;
        }
        return value;
    }

    /// <summary>
    /// Follows the layout and preconditions of GetHp, adding the Def values to the cumulative
    /// Adddef rows.
    /// </summary>
    public int GetDefen(string[] skin, int starLevel)
    {
        if (xinObj == null)
            return 0;

        int value = xinObj.dataArray[int.Parse(skin[0])].Def
            + kuiObj.dataArray[int.Parse(skin[1])].Def
            + zuoObj.dataArray[int.Parse(skin[2])].Def
            + jianObj.dataArray[int.Parse(skin[3])].Def
            + GetStarDefen(starLevel);
        return value;
    }
    private int GetStarDefen(int level)
    {
        int value = 0;
        for (int i = 0; i < level; i++)
        {
            value += xingjiObj.dataArray[i].Adddef;
        }
        return value;
    }

    /// <summary>
    /// Follows the same pattern for Att, with the Addatt star rows.
    /// </summary>
    public int GetAttack(string[] skin, int starLevel)
    {
        if (xinObj == null)
            return 0;

        int value = xinObj.dataArray[int.Parse(skin[0])].Att
            + kuiObj.dataArray[int.Parse(skin[1])].Att
            + zuoObj.dataArray[int.Parse(skin[2])].Att
            + jianObj.dataArray[int.Parse(skin[3])].Att
            + GetStarAttack(starLevel);
        return value;
    }
    private int GetStarAttack(int level)
    {
        int value = 0;
        for (int i = 0; i < level; i++)
        {
            value += xingjiObj.dataArray[i].Addatt;
        }
        return value;
    }

    /// <summary>
    /// Follows the same pattern for Baofa, with the Addbaofa star rows.
    /// </summary>
    public int GetBlast(string[] skin, int starLevel)
    {
        if (xinObj == null)
            return 0;

        int value = xinObj.dataArray[int.Parse(skin[0])].Baofa
            + kuiObj.dataArray[int.Parse(skin[1])].Baofa
            + zuoObj.dataArray[int.Parse(skin[2])].Baofa
            + jianObj.dataArray[int.Parse(skin[3])].Baofa
            + GetStarBlast(starLevel);
        return value;
    }
    private int GetStarBlast(int level)
    {
        int value = 0;
        for (int i = 0; i < level; i++)
        {
            value += xingjiObj.dataArray[i].Addbaofa;
        }
        return value;
    }

    /// <summary>
    /// Unlike the other stat getters, speed takes no star level; the result is only the sum of the
    /// four parts' Spd values.
    /// </summary>
    public float GetSpeed(string[] skin)
    {
        if (xinObj == null)
            return 0;
        float value = xinObj.dataArray[int.Parse(skin[0])].Spd
            + kuiObj.dataArray[int.Parse(skin[1])].Spd
            + zuoObj.dataArray[int.Parse(skin[2])].Spd
            + jianObj.dataArray[int.Parse(skin[3])].Spd;
        return value;
    }

    /// <summary>
    /// 获取陀螺属性字符串
    /// </summary>
    /// <returns></returns>
    public string getFightData_TL(int tlID)
    {
        // Builds one pipe-separated record in this order: suid, uid, name, tlID, sex, portrait,
        // grading, experience, arenaintegral, wealth, diamond, skin. loginData is read directly,
        // so LoginManage.SetLoginData must already have run.
        string str = string.Empty;

        ToupieData td = BagManage.Instant.getToupie(tlID);
        string skinstr = string.Empty;
        if (td == null)
        {
            Debug.LogError("没有找到出站的陀螺 默认给测试陀螺皮肤0_0_0_0");
            skinstr = "0_0_0_0";
        }
        else
        {
            // The first four skinData values are joined with underscores, so 3, 1, 0, 2 gives
            // "3_1_0_2", the same format as the fallback.
            for (int i = 0; i < 4; i++)
            {
                skinstr += td.skinData[i];
                if (i != 3)
                    skinstr += "_";
            }
        }
        str = LoginManage.Instant.suid + "|"
            + LoginManage.Instant.loginData.uid + "|"
            + LoginManage.Instant.loginData.name + "|"
            + tlID + "|"
            + LoginManage.Instant.loginData.sex + "|"
            + LoginManage.Instant.loginData.portrait + "|"
            + LoginManage.Instant.loginData.grading + "|"
            + LoginManage.Instant.loginData.experience + "|"
            + LoginManage.Instant.loginData.arenaintegral + "|"
            + LoginManage.Instant.loginData.wealth + "|"
            + LoginManage.Instant.loginData.diamond + "|"
            + skinstr;
        return str;
    }

    #region 数据
    /// <summary>
    /// Holds the window most recently opened by openLibao; each open overwrites it.
    /// </summary>
    public static GameObject libaoObj;
    /// <summary>
    /// 初始化数据
    /// </summary>
    public static void initInfo()
    {
        //默认队伍信息
        hero1UID = null;
        // Only the four team UIDs and the four names are cleared; the heads, levels and tlIDs keep
        // their previous values.
        hero2UID = null;
        hero3UID = null;
        hero4UID = null;
        hero1Name = null;
        hero2Name = null;
        hero3Name = null;
        hero4Name = null;
    }
    /// <summary>
    /// 初始化玩家数据不用，
    /// </summary>
    void initData()
    {
    }
    /// <summary>
    /// 金币不足调用
    /// </summary>
    public static void openGold()
    {
        // While the shop panel is open, only a tip parented to the shop is shown. Otherwise
        // kaiguan_ziyuan at 1 leads to gift pack 3, and any other value shows a tip and calls
        // openShop(0). Shop.Instance must exist in both cases.
        if (Shop.Instance.shopPlane.activeSelf)
        {
            MyTips.Instance.openTips(Shop.Instance.parent, "金币不足！");
        }
        else
        {
            if (kaiguan_ziyuan == 1)
            {
                openLibao(3);
            }
            else
            {
                MyTips.Instance.openTips("金币不足！");
                Shop.Instance.openShop(0);
            }
        }
    }
    /// <summary>
    /// 钻石不足调用
    /// </summary>
    public static void openDiamond()
    {
        // Mirrors openGold, using gift pack 4 and openShop(1).
        if (Shop.Instance.shopPlane.activeSelf)
        {
            MyTips.Instance.openTips(Shop.Instance.parent, "钻石不足！");
        }
        else
        {
            if (kaiguan_ziyuan == 1)
            {
                openLibao(4);
            }
            else
            {
                MyTips.Instance.openTips("钻石不足！");
                Shop.Instance.openShop(1);
            }
        }
    }
    #endregion


    #region 商店
    /// <summary>
    /// 打开礼包
    /// </summary>
    public static void openLibao(int id)
    {
        // With kaiguan_shangye at 0 the pack opens as a Markting window on the lobby HUD, or on
        // WinScript when no lobby exists; if neither exists nothing opens and libaoObj keeps its
        // old value. Any other switch value sends an analytics event and a billing call for ids 0
        // to 4, and other ids do nothing.
        if (kaiguan_shangye == 0)
        {
            if (LobbyHUDControl.Instance != null)
            {
                libaoObj = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/Markting/Markting", 0, null);
                libaoObj.GetComponent<Libao>().init(id);
            }
            else if (WinScript.Instance != null)
            {
                libaoObj = WinScript.Instance.NewWindow("Prefabs/UI/Markting/Markting", 0, null);
                libaoObj.GetComponent<Libao>().init(id);
            }
        }
        else
        {
            switch (id)
            {
                case 0:
                    TalkingDataControl.OnEvent(18, 15, 1);
                    SdkControl.onBilling(8);
                    break;
                case 1:
                    TalkingDataControl.OnEvent(18, 16, 1);
                    SdkControl.onBilling(9);
                    break;
                case 2:
                    TalkingDataControl.OnEvent(18, 17, 1);
                    SdkControl.onBilling(10);
                    break;
                case 3:
                    TalkingDataControl.OnEvent(18, 18, 1);
                    SdkControl.onBilling(2);
                    break;
                case 4:
                    TalkingDataControl.OnEvent(18, 19, 1);
                    SdkControl.onBilling(6);
                    break;
            }
        }
    }
    /// <summary>
    /// 打开商城
    /// </summary>
    public static void openShangcheng(int id)
    {
        // Needs both LobbyHUDControl.Instance and tuoluolingjianScript.Instance; the 3D model is
        // hidden after the window opens.
        GameObject temp = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/Shop/GouMaiDaoJu_Kuang", 1, null);
        temp.GetComponent<GouMaiDaoJuScript>().init(id);

        tuoluolingjianScript.Instance.qianghuatuoluo3d.SetActive(false);
    }
    #endregion

    #region 设置
    public static void setYinyue()
    {
        // Only 0 counts as off. Turning music on plays the current Music.musicID track, turning it
        // off pauses it, and the new setting is saved on every call.
        if (yinyue == 0)
        {
            yinyue = 1;
            Music.Instance().playMusic(Music.musicID);
        }
        else
        {
            Music.Instance().PauseMusic();
            yinyue = 0;
        }
        SaveData.save();
    }
    public static void setYinxiao()
    {
        // Any value other than 0 becomes 0, so each call flips the setting, and the result is
        // saved at once.
        if (yinxiao == 0)
            yinxiao = 1;
        else
            yinxiao = 0;
        SaveData.save();
    }
    public static void setZhendong()
    {
        if (zhendong == 0)
            zhendong = 1;
        else
            zhendong = 0;
        SaveData.save();
    }

    #endregion
    /// <summary>
    /// 保存之前查看过的邮件ID
    /// </summary>
    /// <param name="id"></param>
    public void addOldMailID(int id)
    {
        // oldMailIDs stays a comma-separated set without duplicates: with "3,7", id 7 leaves it
        // unchanged and id 9 makes "3,7,9". Each stored entry is read back with int.Parse, so the
        // string must only ever contain integers and commas.
        if (oldMailIDs.Equals(string.Empty))
        {
            oldMailIDs += string.Empty + id;
        }
        else
        {
            string[] strs = oldMailIDs.Split(new char[] { ',' });
            for (int i = 0; i < strs.Length; i++)
            {
                if (id == int.Parse(strs[i]))//已存在返回
                    return;
            }
            oldMailIDs += "," + id;
        }
    }
    /// <summary>
    /// 设置1px描边
    /// </summary>
    /// <returns></returns>
    public static Color getColor()
    {
        // Always returns white.
        Color color = Color.white;
        return color;
    }
    #region 非战斗数据处理 任务/成就


    /// <summary>
    /// 设置任务进度
    /// </summary>
    /// <param name="type"></param>
    /// <param name="num"></param>
    public void setRenwu(int type, int num)
    {
        // Does nothing until MissionManager holds at least three mission IDs, because slots 0 to 2
        // are read directly; types outside 0 to 11 are ignored.
        if (MissionManager.Instant.missionID == null || MissionManager.Instant.missionID.Length < 3)
            return;
        switch (type)
        {
            case 0://登录
            case 1://升级玩家
            case 2://新手
            case 3://单人
            case 4://多人
            case 5://段位循环赛
            case 6://天梯
            case 7://发起好友
            case 8://应战好友
            case 9://添加属性
            case 10://修改自己名字
            case 11://修改陀螺名字
                // Only the first slot whose mission matches the type, is unclaimed and is below
                // its Xuqiu is advanced, then the loop breaks. Progress is not clamped: Xuqiu 5,
                // progress 4 and num 3 give 7, which is sent to the server and turns on lobby red
                // dot 2.
                for (int j = 0; j < 3; j++)
                {
                    if (renwuObj.dataArray[MissionManager.Instant.missionID[j]].Type == type &&							//任务是这个类型的
                        MissionManager.Instant.missionReceive[j] == 0 &&         //没领取过
                        MissionManager.Instant.missionProgress[j] < renwuObj.dataArray[MissionManager.Instant.missionID[j]].Xuqiu)  //没完成过
                    {
                        MissionManager.Instant.missionProgress[j] += num;										//保存进度
                        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetChangeMission(j, MissionManager.Instant.missionProgress[j]));
                        if (MissionManager.Instant.missionProgress[j] >= renwuObj.dataArray[MissionManager.Instant.missionID[j]].Xuqiu)  //完成时
                        {
                            if (LobbyHUDControl.Instance != null)
                            {
                                LobbyHUDControl.Instance.setHongdian(2, true);//给出红点提示领取
                            }
                        }
                        break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// 设置成就进度
    /// </summary>
    /// <param name="type"></param>
    /// <param name="num"></param>
    public void setChengjiu(int type, int num)
    {
        // Progress is indexed by achievement type, while the claimed flags are indexed by table
        // row j. The guard ignores type 11 and any call made before AchievementManager has
        // progress data.
        if (AchievementManager.Instant.getProgress() == null || AchievementManager.Instant.getProgress().Length < 1 || type == 11)
            return;
        switch (type)
        {
            // Types 10 and 14 overwrite progress with num as a running total; the other types add
            // num to it.
            case 10://升星 总量
            case 14://天梯晋级 总量
                // Each call considers only the first unclaimed row of this type whose Xuqiu is
                // above current progress. For example, rows needing 3 and 10 with progress 2 and
                // num 5 use the first row, set progress to 5 and turn on red dot 3.
                for (int j = 0; j < chengjiuObj.dataArray.Length; j++)
                {
                    if (chengjiuObj.dataArray[j].Type == type &&											//成就是这个类型的
                        AchievementManager.Instant.getRecive()[j] == 0 &&							//没领取过
                        AchievementManager.Instant.getProgress()[type] < chengjiuObj.dataArray[j].Xuqiu)  //没完成过
                    {
                        AchievementManager.Instant.getProgress()[type] = num;						//保存进度
                        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetChangeChengJiu(type, AchievementManager.Instant.getProgress()[type]));
                        if (AchievementManager.Instant.getProgress()[type] >= chengjiuObj.dataArray[j].Xuqiu)  //完成时
                        {
                            if (LobbyHUDControl.Instance != null)
                            {
                                LobbyHUDControl.Instance.setHongdian(3, true);//给出红点提示领取
                                LobbyHUDControl.Instance.kongjianBoo = false;
                            }
                        }
                        break;
                    }
                }
                break;
            case 0://连胜 最高
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
            case 12:
            case 13:
            case 15:
            case 16:
            case 17:
            case 18:
                for (int j = 0; j < chengjiuObj.dataArray.Length; j++)
                {
                    if (chengjiuObj.dataArray[j].Type == type && 										//成就是这个类型的
                        AchievementManager.Instant.getRecive()[j] == 0 && 				//没领取过
                        AchievementManager.Instant.getProgress()[type] < chengjiuObj.dataArray[j].Xuqiu)  //没完成过
                    {
                        AchievementManager.Instant.getProgress()[type] += num;						//保存进度
                        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetChangeChengJiu(type, AchievementManager.Instant.getProgress()[type]));
                        if (AchievementManager.Instant.getProgress()[type] >= chengjiuObj.dataArray[j].Xuqiu)  //完成时
                        {
                            if (LobbyHUDControl.Instance != null)
                            {
                                LobbyHUDControl.Instance.setHongdian(3, true);//给出红点提示领取
                                LobbyHUDControl.Instance.kongjianBoo = false;
                            }
                        }
                        break;
                    }
                }
                break;
        }
    }
    public static void setItemNum(Text text, int id)
    {
        // Leaves the text unchanged when the bag or its exp card list is missing, or when id lies
        // past the end of the list.
        if (BagManage.Instant.toupieBag == null || BagManage.Instant.toupieBag.tl_expCard == null)
            return;
        if (id >= BagManage.Instant.toupieBag.tl_expCard.Count)
            return;
        text.text = BagManage.Instant.toupieBag.tl_expCard[id].num.ToString();
    }
    public static void setJiangli(int type, int id, int num)
    {
        Debug.Log(type + "         " + id + "            " + num);
        // Types 0 to 3 do not apply num locally but reload the chips from the server. Type 4 adds
        // num to exp card id and refreshes the shop counts, 10 and 11 pass num to the gold and
        // diamond controls, and other types are ignored.
        switch (type)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetTuopieChip(LoginManage.Instant.suid));
                break;
            case 4:
                BagManage.Instant.toupieBag.tl_expCard[id].num += num;
                Shop.Instance.updateItemNum();
                break;
            case 10:
                Gold.Instance.setGold(num);
                break;
            case 11:
                Diamond.Instance.setDiamond(num);
                break;
        }
    }
    public void openJianglikuang(int[] type, int[] id, int[] num)
    {
        // type, id and num are parallel arrays handed unchanged to the reward window; without a
        // lobby HUD no sound plays and no window appears.
        if (LobbyHUDControl.Instance != null)
        {
            Music.Instance().playSound("SpeedUp");
            GameObject jianglikuang = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/huodejiangli/HuoDeJiangLi_Kuang", 1, null);
            jianglikuang.GetComponent<InitHuoDeJiangLi>().AddItem(type, id, num);
        }
    }

    /// <summary>
    /// 根据胜场 获取段位（原为胜场10换段位）新改为胜场5换段位
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public string getDuanwei(int lv)
    {
        // Each tier covers five wins: 0 to 4 gives the first label and 5 to 9 the second, up to 20
        // to 24. Any value outside 0 to 24, including negatives, falls back to the first label.
        string duanwei = "青铜    段";
        switch (lv)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
                duanwei = "青铜    段";
                break;
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
                duanwei = "白银    段";
                break;
            case 10:
            case 11:
            case 12:
            case 13:
            case 14:
                duanwei = "黄金    段";
                break;
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
                duanwei = "铂金    段";
                break;
            case 20:
            case 21:
            case 22:
            case 23:
            case 24:
                duanwei = "至尊    段";
                break;
        }
        return duanwei;
    }
    /// <summary>
    /// 根据全部胜场 获取段位内剩局数  原为10换段位（5换段位
    /// </summary>
    /// <param name="lv"></param>
    /// <returns></returns>
    public int getDuanweiNum(int lv)
    {
        // For 0 to 24 this equals 5 minus lv mod 5, so lv 7 gives 3 wins left in its tier; any
        // other value gives 0.
        int num = 0;
        switch (lv)
        {
            case 0:
            case 5:
            case 10:
            case 15:
            case 20:
                num = 5;
                break;
            case 1:
            case 6:
            case 11:
            case 16:
            case 21:
                num = 4;
                break;
            case 2:
            case 7:
            case 12:
            case 17:
            case 22:
                num = 3;
                break;
            case 3:
            case 8:
            case 13:
            case 18:
            case 23:
                num = 2;
                break;
            case 4:
            case 9:
            case 14:
            case 19:
            case 24:
                num = 1;
                break;
        }
        return num;
    }
    /// <summary>
    /// 输入升星数与升级数和皮肤编号得到数值
    /// </summary>
    /// <param name="star"></param>
    /// <param name="lv"></param>
    /// <param name="skin"></param>
    /// <returns></returns>
    public int[] getShuXing(int star, int lv, int[] skin)									//对战界面的数值
    {
        // Returns five totals in the order Att, Def, Hp, Spd, Baofa. A skin entry of -1 or lower
        // leaves that part out, and a missing xinObj gives all zeros.
        if (xinObj == null)
            return new int[5];
        int[] num = new int[5];

        if (skin[0] > -1)
        {
            num[0] += xinObj.dataArray[skin[0]].Att;
            num[1] += xinObj.dataArray[skin[0]].Def;
            num[2] += xinObj.dataArray[skin[0]].Hp;
            num[3] += xinObj.dataArray[skin[0]].Spd;
            num[4] += xinObj.dataArray[skin[0]].Baofa;
        }
        if (skin[1] > -1)
        {
            num[0] += kuiObj.dataArray[skin[1]].Att;
            num[1] += kuiObj.dataArray[skin[1]].Def;
            num[2] += kuiObj.dataArray[skin[1]].Hp;
            num[3] += kuiObj.dataArray[skin[1]].Spd;
            num[4] += kuiObj.dataArray[skin[1]].Baofa;
        }
        if (skin[2] > -1)
        {
            num[0] += zuoObj.dataArray[skin[2]].Att;
            num[1] += zuoObj.dataArray[skin[2]].Def;
            num[2] += zuoObj.dataArray[skin[2]].Hp;
            num[3] += zuoObj.dataArray[skin[2]].Spd;
            num[4] += zuoObj.dataArray[skin[2]].Baofa;
        }
        if (skin[3] > -1)
        {
            num[0] += jianObj.dataArray[skin[3]].Att;
            num[1] += jianObj.dataArray[skin[3]].Def;
            num[2] += jianObj.dataArray[skin[3]].Hp;
            num[3] += jianObj.dataArray[skin[3]].Spd;
            num[4] += jianObj.dataArray[skin[3]].Baofa;
        }

        // Star and level share one cumulative table with six rows per star: star 1 with lv 2 sums
        // rows 0 to 7. Spd at index 3 gets no row bonus.
        for (int i = 0; i < star * 6 + lv; i++)
        {
            num[0] += xingjiObj.dataArray[i].Addatt;
            num[1] += xingjiObj.dataArray[i].Adddef;
            num[2] += xingjiObj.dataArray[i].Addhp;
            num[4] += xingjiObj.dataArray[i].Addbaofa;
        }
        return num;
    }
    #endregion

}
