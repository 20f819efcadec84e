/*
 * Keeps battle, mail, redeem-code and friend state in memory, with lazily created singletons
 * reached through their Instant properties. BattleManage holds two linked collections keyed by
 * suid: battlePlayerList, which holds per-seat BattlePlayer records built from login data, level
 * configuration or server strings, and PlayerDict, which holds the live MyPlayer objects in the
 * scene. Single-player setup fills the list with the local player plus AI opponents read from
 * level tables, while network setup only sends the login data to the battle server. QovdData looks
 * its player up through BattleManage, so the battle list must be filled before settlement lines
 * are parsed. The other classes parse colon-, comma- or pipe-delimited server strings into records
 * and hand rewards to GameData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// 这个类主要是管理 战斗中 的 各个角色的 PlayerInit
/// 单机战斗的玩家的 PlayerInit以及  网络战斗的玩家的 PlayerInit
/// </summary>
public class BattleManage
{
    public BattleAddress battleAddress;//当前连接服务器的类型
    public BattleData battleData;//网络战斗的数据哦
    public SceneData sceneData;//关卡数据
    public SocketHouseOwner houseOwner;//客户端传输数据给网络服务器 与 socket 接口对接
    public InvitationData invitationData;

    /// <summary>
    /// Holds the eight skill indices 0 through 7; nothing in this class reads or changes the array.
    /// </summary>
    public int[] pskills = new int[] { 0, 1, 2, 3, 4, 5, 6, 7 };//当前关卡的上场技能

    /// <summary>
    /// Each entry is a seat record for one participant. Lookups use suid, but AddBattlePlayer
    /// rejects duplicates by uid.
    /// </summary>
    public List<BattlePlayer> battlePlayerList = new List<BattlePlayer>();//玩家数据
    /// <summary>
    /// 在战斗场景中实例化玩家和电脑的控制，当玩家存在时，取得BattlePlayer中的参数初始化玩家HPPlayer。
    /// </summary>
    public Dictionary<string, MyPlayer> PlayerDict = new Dictionary<string, MyPlayer>();//玩家控制所有人的 Dictionary 字典
    /// <summary>
    /// 结算详情数据
    /// </summary>
    public List<QovdData> qovdDataList = new List<QovdData>();
    /// <summary>
    /// The Alter and Get methods below write and read fields of battleData directly, so battleData
    /// must already be created by SetSingleBattlePlayer or SetNetBattlePlayer; otherwise they
    /// throw.
    /// </summary>
    public void AlterBattleState(BattleState state)
    {
        battleData.battleState = state;
    }
    public void AlterRoomId(int id)
    {
        battleData.roomId = id;
    }
    public void AlterMatchTime(int time)
    {
        battleData.matchTime = time;
    }
    /// <summary>
    /// BattleManage is not a MonoBehaviour, so the countdown coroutine is hosted on the
    /// LobbyHUDControl instance and stops if that component is destroyed.
    /// </summary>
    public void AlterReadyTime(int time)
    {
        battleData.readyTime = time;
        LobbyHUDControl.Instance.StartCoroutine(readyTime(time));
    }
    /// <summary>
    /// 准备时间
    /// </summary>
    IEnumerator readyTime(int time)
    {
        yield return null;
        int timeMax = time;
        while (true)
        {
            yield return new WaitForSeconds(1);
            battleData.readyTime = --timeMax;
            if (timeMax <= 0)
            {
                SocketManage.battleClient.ReceiveType2014(null);
                break;
            }
        }
    }
    public void AlterBattleScene(int scene, int plate)
    {
        battleData.battleScene = scene;
        battleData.battlePlate = plate;
    }
    public void AlterCountDown(int time)
    {
        battleData.countDown = time;
    }
    public int GetCountDown()
    {
        return battleData.countDown;
    }
    public void AlterPause(bool state)
    {
        battleData.pause = state;
    }
    public bool GetPause()
    {
        return battleData.pause;
    }
    /// <summary>
    /// Deduplicates on uid, not suid, so a record whose uid is already present is silently ignored
    /// even if its suid differs.
    /// </summary>
    public void AddBattlePlayer(BattlePlayer battlePlayer)
    {
        foreach (var item in battlePlayerList)
        {
            if (item.uid.Equals(battlePlayer.uid))
                return;
        }
        battlePlayerList.Add(battlePlayer);
    }
    /// <summary>
    /// Linear search by suid. It returns the first match, or null with a log line. QovdData relies
    /// on this to attach settlement lines to seats.
    /// </summary>
    public BattlePlayer GetBattlePlayer(string suid)
    {
        foreach (var item in battlePlayerList)
        {
            if (item.suid.Equals(suid))
                return item;
        }
        Debug.Log("没有找到 suid=" + suid + " 的DataStorage.PlayerInit");
        return null;
    }
    /// <summary>
    /// Iterates from the end so that removing an element does not shift entries that have not been
    /// checked yet. It removes every record with that suid.
    /// </summary>
    public void RemoveBattlePlayer(string suid)
    {
        for (int i = battlePlayerList.Count - 1; i >= 0; i--)
        {
            if (battlePlayerList[i].suid.Equals(suid))
                battlePlayerList.Remove(battlePlayerList[i]);
        }
    }
    public void ClearBattlePlayer()
    {
        battlePlayerList.Clear();
    }
    public int BattlePlayerCount()
    {
        return battlePlayerList.Count;
    }
    /// <summary>
    /// Updates every record with the matching suid, not just the first one. A missing suid is a
    /// silent no-op.
    /// </summary>
    public void AlterBattlePlayer(string suid, bool ready)
    {
        foreach (var item in battlePlayerList)
        {
            if (item.suid.Equals(suid))
                item.isReady = ready;
        }
    }
    public void AlterBattlePlayer(string suid, int progress)
    {
        foreach (var item in battlePlayerList)
        {
            if (item.suid.Equals(suid))
                item.progress = progress;
        }
    }
    /// <summary>
    /// Hands a seat over to AI control in the seat records: it stores the AI id, copies the
    /// battle's sessionId and marks the seat as NPlayer. AlterSwitch does the same on the live
    /// MyPlayer instead.
    /// </summary>
    public void AlterTakeOver(string suid, int Ai)
    {
        foreach (var item in battlePlayerList)
        {
            if (item.suid.Equals(suid))
            {
                item.aiId = Ai;
                item.sessionId = battleData.sessionId;
                item.roleType = RoleType.NPlayer;
            }
        }
    }
    /// <summary>
    /// Mirrors AlterTakeOver on the in-scene object's roleInfo. It does nothing if the suid has no
    /// live player yet.
    /// </summary>
    public void AlterSwitch(string suid, int Ai)
    {
        if (PlayerDict.ContainsKey(suid))
        {
            PlayerDict[suid].roleInfo.aiId = Ai;
            PlayerDict[suid].roleInfo.sessionId = battleData.sessionId;
            PlayerDict[suid].roleInfo.roleType = RoleType.NPlayer;
        }
    }
    /// <summary>
    /// Same lookup as GetBattlePlayer but compares with ==, which also tolerates a null suid on a
    /// record.
    /// </summary>
    public BattlePlayer getBattlePlayer(string suid)
    {
        for (int i = 0; i < battlePlayerList.Count; i++)
        {
            if (battlePlayerList[i].suid == suid)
            {
                return battlePlayerList[i];
            }
        }
        Debug.Log(string.Format("[getBattlePlayer找不到suid={0}]",suid));
        return null;
    }
    public MyPlayer GetPlayer(string suid)
    {
        if (PlayerDict.ContainsKey(suid))
            return PlayerDict[suid];
        Debug.Log(string.Format("[找不到suid={0}]", suid));
        return null;
    }
    /// <summary>
    /// The first object registered under a suid wins; later adds with the same key are ignored
    /// rather than replacing it.
    /// </summary>
    public void AddPlayer(string suid, MyPlayer player)
    {
        if (!PlayerDict.ContainsKey(suid))
            PlayerDict.Add(suid, player);
    }
    public void DeletePlayer(string suid)
    {
        if (PlayerDict.ContainsKey(suid))
            PlayerDict.Remove(suid);
    }
    public void ClearPlayer()
    {
        PlayerDict.Clear();
    }
    public void ClearQovd()
    {
        qovdDataList.Clear();
    }

    /// <summary>
    /// Clears only the live scene objects and keeps seat records and settlement data, unlike
    /// ResetBattleAllData.
    /// </summary>
    public void ResetBattle()
    {
        ClearPlayer();
    }
    public void ResetBattleAllData()
    {
        ClearPlayer();

        ClearQovd();

        ClearBattlePlayer();
    }
    /// <summary>
    /// Builds a complete offline battle. It reads the scene row for GameData.guanID at difficulty
    /// GameData.levelType, creates battleData with a 180-second countdown, adds the local player at
    /// seat 1, and then adds AI seats according to roomType. Seats 1 and 3 are Friend and seats 2
    /// and 4 are Enemy (see BattlePlayer), so the seat numbers chosen per room type decide team
    /// layout.
    /// </summary>
    public void SetSingleBattlePlayer()
    {
        //清空 battlePlayerList 和 PlayerDict
        ResetBattleAllData();
        //设置场景数据
        sceneData = new SceneData(
            GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Sceneid,
            GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Scenetype[GameData.levelType],
            int.Parse(GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Roomtype[GameData.levelType])
            , GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Heros[GameData.levelType],
            GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Starlevel[GameData.levelType]);

        Debug.Log("当前单机场景信息" + sceneData.ToString());
        //设置战斗数据
        battleData = new BattleData(this.sceneData.roomType, 1000);
        battleData.countDown = 180;
        //初始化 玩家
        BattlePlayer battlePlayer = new BattlePlayer(LoginManage.Instant.loginData, battleData.roomId, 1, RoleType.MPlayer);
        // A game_jindu of 0 overrides the player's own skin with the fixed four-part skin string.
        if (GameData.Instance.game_jindu == 0) //第一关皮肤
        {
            battlePlayer.skin = "5_0_0_0";
        }
        AddBattlePlayer(battlePlayer);

        //生产电脑陀螺资料 添加到 battlePlayerList
        if (battleData.roomType == 0)
        {

            //先产生玩家该关的英雄和星级
            string[] newSkin = sceneData.heros.Split('&');
            // heros and starLevel are '&'-separated lists read in parallel. Each star value packs
            // two numbers: value / 6 is the advance level and value % 6 is the star level, so 14
            // gives advance 2 and starlevel 2.
            string[] newStarLevel = sceneData.starLevel.Split('&');
            //加和初始化电脑的玩家资料
            BattlePlayer aiplayer = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[0])), battleData.roomId, 2, RoleType.NPlayer);
            // Each AI gets a random sessionId from 0 to 4 (the int overload of Random.Range
            // excludes the upper bound).
            aiplayer.sessionId = Random.Range(0, 5);
            aiplayer.advance = int.Parse(newStarLevel[0]) / 6;
            aiplayer.starlevel = int.Parse(newStarLevel[0]) % 6;
            AddBattlePlayer(aiplayer);
        }
        if (battleData.roomType == 4)
        {


            string[] newSkin = sceneData.heros.Split('&');
            string[] newStarLevel = sceneData.starLevel.Split('&');
            // The hero list must hold exactly heroNum - 1 entries, one per AI, because the local
            // player fills the remaining slot. Otherwise no AI is added and only a log line is
            // written.
            if (newSkin.Length == sceneData.heroNum - 1)
            {
                // Room type 4 puts the first hero at seat 3 as an ally and the second at seat 2 as
                // an enemy, giving two against one.
                BattlePlayer aiplayer = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[0])), battleData.roomId, 3, RoleType.NPlayer);
                aiplayer.sessionId = Random.Range(0, 5);
                aiplayer.advance = int.Parse(newStarLevel[0]) / 6;
                aiplayer.starlevel = int.Parse(newStarLevel[0]) % 6;
                AddBattlePlayer(aiplayer);
                BattlePlayer aiplayer1 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[1])), battleData.roomId, 2, RoleType.NPlayer);
                aiplayer1.sessionId = Random.Range(0, 5);
                aiplayer1.advance = int.Parse(newStarLevel[1]) / 6;
                aiplayer1.starlevel = int.Parse(newStarLevel[1]) % 6;
                AddBattlePlayer(aiplayer1);
            }
            else
            {
                Debug.Log("数据配置有问题");
            }
        }
        if (battleData.roomType == 3)
        {
            string[] newSkin = sceneData.heros.Split('&');
            string[] newStarLevel = sceneData.starLevel.Split('&');
            if (newSkin.Length == sceneData.heroNum - 1)
            {
                // Room type 3 uses seats 2 and 4, so both AIs are enemies and the player fights
                // alone against two.
                BattlePlayer aiplayer = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[0])), battleData.roomId, 2, RoleType.NPlayer);
                aiplayer.sessionId = Random.Range(0, 5);
                aiplayer.advance = int.Parse(newStarLevel[0]) / 6;
                aiplayer.starlevel = int.Parse(newStarLevel[0]) % 6;
                AddBattlePlayer(aiplayer);
                Debug.Log("boss"+int.Parse(newSkin[0]));

                BattlePlayer aiplayer1 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[1])), battleData.roomId, 4, RoleType.NPlayer);
                aiplayer1.sessionId = Random.Range(0, 5);
                aiplayer1.advance = int.Parse(newStarLevel[1]) / 6;
                aiplayer1.starlevel = int.Parse(newStarLevel[1]) % 6;
                AddBattlePlayer(aiplayer1);
                Debug.Log("boss1"+int.Parse(newSkin[1]));
            }
            else
            {
                Debug.Log("数据配置有问题");
            }
        }
        if (battleData.roomType == 1)
        {
            //4个玩家

            string[] newSkin = sceneData.heros.Split('&');
            string[] newStarLevel = sceneData.starLevel.Split('&');
            if (newSkin.Length == sceneData.heroNum - 1)
            {
                // Room type 1 places an ally at seat 3 and enemies at seats 2 and 4, for two
                // against two.
                BattlePlayer aiplayer = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[0])), battleData.roomId, 3, RoleType.NPlayer);
                aiplayer.sessionId = Random.Range(0, 5);
                aiplayer.advance = int.Parse(newStarLevel[0]) / 6;
                aiplayer.starlevel = int.Parse(newStarLevel[0]) % 6;
                AddBattlePlayer(aiplayer);
                BattlePlayer aiplayer1 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[1])), battleData.roomId, 2, RoleType.NPlayer);
                aiplayer1.sessionId = Random.Range(0, 5);
                aiplayer1.advance = int.Parse(newStarLevel[1]) / 6;
                aiplayer1.starlevel = int.Parse(newStarLevel[1]) % 6;
                AddBattlePlayer(aiplayer1);
                BattlePlayer aiplayer2 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[2])), battleData.roomId, 4, RoleType.NPlayer);
                aiplayer2.sessionId = Random.Range(0, 5);
                aiplayer2.advance = int.Parse(newStarLevel[2]) / 6;
                aiplayer2.starlevel = int.Parse(newStarLevel[2]) % 6;
                AddBattlePlayer(aiplayer2);
            }
            else
            {
                Debug.Log("数据配置有问题");
            }
        }
        if (battleData.roomType == 2)
        {

            string[] newSkin = sceneData.heros.Split('&');
            string[] newStarLevel = sceneData.starLevel.Split('&');
            if (newSkin.Length == sceneData.heroNum - 1)
            {
                // Room type 2 has the same two-against-two layout as type 1, but the hero order
                // differs: the first hero is an enemy at seat 2 and the second is the ally at seat
                // 3.
                BattlePlayer aiplayer = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[0])), battleData.roomId, 2, RoleType.NPlayer);
                aiplayer.sessionId = Random.Range(0, 5);
                aiplayer.advance = int.Parse(newStarLevel[0]) / 6;
                aiplayer.starlevel = int.Parse(newStarLevel[0]) % 6;
                AddBattlePlayer(aiplayer);
                BattlePlayer aiplayer1 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[1])), battleData.roomId, 3, RoleType.NPlayer);
                aiplayer1.sessionId = Random.Range(0, 5);
                aiplayer1.advance = int.Parse(newStarLevel[1]) / 6;
                aiplayer1.starlevel = int.Parse(newStarLevel[1]) % 6;
                AddBattlePlayer(aiplayer1);
                BattlePlayer aiplayer2 = new BattlePlayer(GetSinglePlayer(int.Parse(newSkin[2])), battleData.roomId, 4, RoleType.NPlayer);
                aiplayer2.sessionId = Random.Range(0, 5);
                aiplayer2.advance = int.Parse(newStarLevel[2]) / 6;
                aiplayer2.starlevel = int.Parse(newStarLevel[2]) % 6;
                AddBattlePlayer(aiplayer2);
            }
            else
            {
                Debug.Log("数据配置有问题");
            }
        }
    }

    //新手教程和单机通过调用该方法确定当前战斗角色中有几个是电脑,不包括玩家
    public int getThisBattleAINum()
    {
        // Counts records whose portrait string is exactly four characters long. This length test
        // is the only thing that separates AI from the player here.
        int aiNum = 0;
        for (int i = 0; i < battlePlayerList.Count; i++)
        {
            if (battlePlayerList[i].portrait.Length == 4)
            {
                aiNum += 1;
            }
        }
        return aiNum;
    }

    //手动创建电脑的数据
    LoginData GetSinglePlayer(int heroId = 0)
    {
        // suid and uid are built from a timestamp followed by heroId. If two AIs get the same
        // timestamp and heroId, the strings match and AddBattlePlayer keeps only the first. The
        // portrait is a random index into headSprite, and the skin joins the first four Lingjian
        // values with '_', for example "5_0_0_0".
        return new LoginData
        {
            suid = Utility.GetTimestampe().ToString() + heroId,
            uid = Utility.GetTimestampe().ToString() + heroId,
            name = GameData.Instance.levelObj.dataArray[heroId].Name,
            // 头像
            portrait = Random.Range(0, GameData.Instance.headSprite.Length).ToString(),
            // 皮肤
            skin = GameData.Instance.levelObj.dataArray[heroId].Lingjian[0] + "_" +
                    GameData.Instance.levelObj.dataArray[heroId].Lingjian[1] + "_" +
                    GameData.Instance.levelObj.dataArray[heroId].Lingjian[2] + "_" +
                    GameData.Instance.levelObj.dataArray[heroId].Lingjian[3],
        };
    }

    /// <summary>
    /// 调用该方法开启网络对战
    /// </summary>
    /// <param name="type">type参数，0=随机匹配，1=约战匹配，2=房间匹配</param>
    public void SetNetBattlePlayer(int type)
    {
        //初始化战斗数据
        battleData = new BattleData(type);

        //发送玩家数据
        string sendString = LoginManage.Instant.loginData.ToString();//发送的数据

        Debug.Log("发送的玩家对战信息" + sendString);


        // Only types 0, 1 and 2 send anything. Any other value still replaces battleData but sends
        // no request.
        if (type == 0)
        {
            SocketManage.battleClient.SendClient(LoginManage.Instant.loginData.suid, SocketSend.BattleSend.Random, sendString);
        }
        if (type == 1)
        {
            SocketManage.battleClient.SendClient(LoginManage.Instant.loginData.suid, SocketSend.BattleSend.Against, sendString);
        }

        if (type == 2)
        {
            SocketManage.battleClient.SendClient(LoginManage.Instant.loginData.suid, SocketSend.BattleSend.Ported, sendString);
        }
    }
    //单机结算
    public void SingleSettlement()
    {
        LevelControl.isGameOver = true;
        // The 180-second limit matches the countDown set in SetSingleBattlePlayer. Running out of
        // time is a loss even when every enemy is dead.
        if (StageCtro.Instant.timeCount >= 180)
        {
            Debug.Log("挑战失败");
            GameHUDControl.Instance.jiesuan(1);
        }
        else
        {
            // Without a timeout, the player loses only when KillCamp reports the whole Friend camp
            // dead. Any other end counts as a win, passing 0 to jiesuan for a win and 1 for a
            // loss.
            if (KillCamp(RoleCamp.Friend))
            {
                Debug.Log("挑战失败");
                GameHUDControl.Instance.jiesuan(1);
            }
            else
            {
                Debug.Log("挑战胜利");
                GameHUDControl.Instance.jiesuan(0);
            }
        }
    }
    /// <summary>
    /// Returns true only if the camp has at least one member and all of them are in Death state.
    /// The flag is set on each dead member and cleared with an early exit on the first living one,
    /// so a camp with no members also yields false.
    /// </summary>
    public bool KillCamp(RoleCamp camp)
    {
        bool isAllDeath = false;
        foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
        {
            if (keyValue.Value.roleInfo.roleCamp == camp)
            {
                if (keyValue.Value.roleInfo.roleState == RoleState.Death)
                {
                    isAllDeath = true;
                }
                else
                {
                    isAllDeath = false;
                    break;
                }
            }
        }
        return isAllDeath;
    }
    /// <summary>
    /// Returns the closest player of another camp whose distance is strictly below minDL, or null
    /// when none is inside that radius. For example, with minDL 5 and enemies at 3 and 4 units the
    /// one at 3 is returned, while a single enemy at 6 gives null. Dead players are not filtered
    /// out. The 999 start value is only an upper bound for the first comparison.
    /// </summary>
    public MyPlayer getNearEnemy(MyPlayer player, float minDL = 5f)
    {
        RoleCamp camp = player.roleInfo.roleCamp;
        MyPlayer nearEnemyRole = null;
        float inDole = minDL;
        float nearDistance = 999;
        foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
        {
            if(camp!= keyValue.Value.roleInfo.roleCamp)
            {
                float tempDistance = Vector3.Distance(keyValue.Value.transform.position, player.transform.position);
                if (tempDistance < inDole && tempDistance < nearDistance)
                {
                    nearDistance = tempDistance;
                    nearEnemyRole = keyValue.Value;
                }
            }
        }
        return nearEnemyRole;
    }

    private static BattleManage instant;
    public BattleManage()
    {

    }
    /// <summary>
    /// Creates the instance on first access and returns the same one afterwards. The public
    /// constructor still allows separate instances that do not share this state.
    /// </summary>
    public static BattleManage Instant
    {
        get
        {
            BattleManage i = instant;
            if (i == null)
                i = new BattleManage();
            instant = i;
            return i;
        }
    }
}

/// <summary>
/// 对战玩家数据
/// </summary>
public class BattlePlayer
{
    public string suid;
    public string uid;
    public string name;
    public int id;
    public string sex;
    public string portrait;
    public int level;
    public int experience;
    public int arenaintegral;
    public int wealth;
    public int diamond;
    public string skin;
    public int starlevel;
    public int advance;//进阶等级
    public int levelExp;
    public int roomId;
    public int seats;
    public int skill;//无限冲刺技能Id
    public float winRate;//胜率
    //////////////auto/////////////////
    public RoleType roleType;
    public RoleCamp roleCamp;
    public int sessionId;
    public int aiId;
    public bool isReady;
    public int progress;
    /// <summary>
    /// Parses a '|'-separated server record with 19 fields in fixed order: room, seat, suid, uid,
    /// name, id, sex, portrait, level, experience, arena score, wealth, diamond, skill, skin,
    /// starlevel, levelExp, winRate and advance. Fewer fields or non-numeric numeric fields throw.
    /// </summary>
    public BattlePlayer(string initInfo)
    {
        string[] split = initInfo.Split('|');
        roomId = int.Parse(split[0]);
        seats = int.Parse(split[1]);
        suid = split[2];
        uid = split[3];
        name = split[4];
        id = int.Parse(split[5]);
        sex = split[6];
        portrait = split[7];
        level = int.Parse(split[8]);
        experience = int.Parse(split[9]);
        arenaintegral = int.Parse(split[10]);
        wealth = int.Parse(split[11]);
        diamond = int.Parse(split[12]);
        skill = int.Parse(split[13]);
        skin = split[14];
        starlevel = int.Parse(split[15]);
        levelExp = int.Parse(split[16]);
        winRate = float.Parse(split[17]);
        advance = int.Parse(split[18]);
        //公共
        roleType = LoginManage.Instant.suid.Equals(suid) ? RoleType.MPlayer : RoleType.NPlayer;
        // Seats 1 and 3 form the Friend camp, and every other seat number is Enemy.
        roleCamp = seats == 1 || seats == 3 ? RoleCamp.Friend : RoleCamp.Enemy;
        isReady = false;
        progress = 0;
        //auto
        sessionId = roleType == RoleType.MPlayer ? 1 : 2;
        aiId = 0;
    }
    /// <summary>
    /// Copies profile fields from login data. The profile's grading becomes level, and winRate and
    /// sex are left at their defaults.
    /// </summary>
    public BattlePlayer(LoginData player, int roomId, int seats, RoleType roleType)
    {
        suid = player.suid;
        uid = player.uid;
        name = player.name;
        portrait = player.portrait;
        level = player.grading;
        experience = player.experience;
        arenaintegral = player.arenaintegral;
        wealth = player.wealth;
        diamond = player.diamond;
        id = player.id;
        skin = player.skin;
        skill = player.skill;
        starlevel = player.starlevel;
        advance = player.advance;
        levelExp = player.levelExp;
        //房间座位
        this.roomId = roomId;
        this.seats = seats;
        this.roleType = roleType;
        roleCamp = seats == 1 || seats == 3 ? RoleCamp.Friend : RoleCamp.Enemy;
        isReady = false;
        progress = 0;
        //auto
        sessionId = this.roleType == RoleType.MPlayer ? 1 : 2;       
        aiId = 0;
    }
    //除了这两个字段只能得到外，其他战斗中不会用到和保存（即数据可能都是错的！）
    public BattlePlayer(string tl_skin, int tl_advance, int tl_starlevel, int tl_level)
    {
        skin = tl_skin;
        advance = tl_advance;
        starlevel = tl_starlevel;
        level = tl_level;
    }
    /// <summary>
    /// 得挑物皮肤的数据
    /// </summary>
    /// <returns></returns>
    public int[] GetSkinData()
    {
        string[] splitString = skin.Split('_');
        int[] getSkin = new int[splitString.Length];
        for (int i = 0; i < getSkin.Length; i++)
        {
            getSkin[i] = int.Parse(splitString[i]);
        }
        return getSkin;
    }

    public override string ToString()
    {
        return "suid:" + suid + "uid:" + uid + "name:" + name + "skin:" + skin;
    }
}
/// <summary>
/// 结算消息
/// </summary>
public class QovdData
{
    public string suid;
    public string name;
    public int getWealth;
    public int getExp;
    public int getScore;
    public int killNum;
    public int state;//状态
    public float grade;//评分
    public string suid_mvp;//mvpsid
    public int winOrLose;
    public int getDiamond;
    public BattlePlayer player;//玩家
    ////////////将结算信息存在结算数据中结算详情////////////
    public float makeDamage;//输出伤害
    public float bearDamage;//承受伤害
    public float propNum;//道具使用
    /////////////////////////////////////////////
    public Sprite image;
    /// <summary>
    /// Parses a ',' -separated settlement line: suid, wealth, exp, score, kills, state, grade, mvp
    /// suid and win/lose flag. The seat is found through BattleManage, so the battle list must
    /// still contain this suid, or player is null and reading its name throws.
    /// </summary>
    public QovdData(string qovd)
    {
        string[] message = qovd.Split(',');
        this.suid = message[0];
        player = BattleManage.Instant.GetBattlePlayer(suid);
        this.name = player.name;
        this.getWealth = int.Parse(message[1]);
        this.getExp = int.Parse(message[2]);
        this.getScore = int.Parse(message[3]);
        this.killNum = int.Parse(message[4]);
        this.state = int.Parse(message[5]);
        this.grade = float.Parse(message[6]);
        this.suid_mvp = message[7];
        this.winOrLose = int.Parse(message[8]);

        makeDamage = 0;
        bearDamage = 0;
        propNum = 0;

        //将头像设置到 对保结算数据中
        if (player.portrait.Length > 2)
        {
            if (LoginManage.Instant.GetDownHead(player.portrait) != null)
                this.image = LoginManage.Instant.GetDownHead(player.portrait).spriteImage;
        }
        else
        {
            this.image = GameData.Instance.headSprite[int.Parse(player.portrait)];
        }
        // Only the local player's own line adds its score to GradingManager, so parsing the same
        // line twice adds the score twice.
        if (suid.Equals(LoginManage.Instant.loginData.suid))
            GradingManager.Instant.addScore(getScore);
    }
    /// <summary>
    /// The player is MVP when the mvp suid in the line equals its own suid.
    /// </summary>
    public bool isMvp()
    {
        if (suid_mvp.Equals(suid))
            return true;
        return false;
    }
    /// <summary>
    /// 占用内存，等比赛结算的时候计算（现在的做法是只要有一个玩家在结算就会把所有玩家的数据计算）
    /// </summary>
    /// <param name="makeDamage"></param>
    /// <param name="bearDamage"></param>
    /// <param name="propNum"></param>
    public void SetDetailData(float makeDamage, float bearDamage, float propNum)
    {
        this.makeDamage = makeDamage;
        this.bearDamage = bearDamage;
        this.propNum = propNum;
    }
    public override string ToString()
    {
        return string.Format("[结算消息:suid={0},getWealth={1},getExp={2},getScore={3}, makeDamage={4},bearDamage={5},propNum={6}]",
            suid, getWealth, getExp, getScore, makeDamage, bearDamage, propNum);
    }
}
/// <summary>
/// 兑换码管理
/// </summary>
public class CDKManage
{
    private static CDKManage instant;
    private List<CDKItem_TL> tl = new List<CDKItem_TL>();
    private List<int[]> item = new List<int[]>();
    public CDKManage()
    {
    }
    public static CDKManage Instant
    {
        get
        {
            CDKManage i = instant;
            if (i == null)
                i = new CDKManage();
            instant = i;
            return i;
        }
    }
    /// <summary>
    /// Code 0 means success, and data is a ','-list of ':'-separated entries. Type 12 entries
    /// become top rewards from name and skin, and all others are stored as integer arrays of type,
    /// id and count. Codes 1 and 2 and any other value only show a tip. Both lists are cleared
    /// first, so results from an earlier redeem never leak into this one.
    /// </summary>
    public void setCdkData(int code, string data)
    {
        tl.Clear();
        item.Clear();
        if (code == 0)
        {
            string[] servicedata = data.Split(',');
            for (int i = 0; i < servicedata.Length; i++)
            {
                string[] jiangli = servicedata[i].Split(':');
                int type = int.Parse(jiangli[0]);
                if (type == 12)
                {
                    tl.Add(new CDKItem_TL(jiangli[1], jiangli[2]));
                }
                else
                {
                    item.Add(MyTools.getArrayInt(servicedata[i], ':'));
                }
            }
            // Only the success branch grants rewards and closes the redeem window.
            setCDKItem();
        }
        else if (code == 1)
        {
            MyTips.Instance.openTips("兑换码有误");
        }
        else if (code == 2)
        {
            MyTips.Instance.openTips("兑换码已被使用");
        }
        else
        {
            MyTips.Instance.openTips("兑换失败");
        }
    }
    /// <summary>
    /// Builds one message starting with "获得:" and adds a comma-terminated part per reward. For
    /// example, "12:A:5_0_0_0,10:0:100" yields "获得:陀螺(A),金币100,". Top entries only trigger a
    /// refresh of the top list and are not passed to setJiangli, whereas every other entry is
    /// granted through setJiangli and then saved.
    /// </summary>
    private void setCDKItem()
    {
        string jiangli = "获得:";
        if (tl.Count > 0)
        {
            for (int i = 0; i < tl.Count; i++)
            {
                jiangli += "陀螺(" + tl[i].name + "),";
            }
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetToupieList(string.Empty));
        }
        if (item.Count > 0)
        {
            for (int j = 0; j < item.Count; j++)
            {
                // Types 0 through 3 are part chips read from four different tables. One chip-list
                // request is enough no matter how many such entries there are, hence the break.
                if (item[j][0] > -1 && item[j][0] < 4)
                {
                    MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetTuopieChip(LoginManage.Instant.suid));
                    break;
                }
            }
            for (int i = 0; i < item.Count; i++)
            {
                switch (item[i][0])
                {
                    case 0:
                        jiangli += GameData.Instance.xinObj.dataArray[item[i][1]].Name + item[i][2] + ",";
                        break;
                    case 1:
                        jiangli += GameData.Instance.kuiObj.dataArray[item[i][1]].Name + item[i][2] + ",";
                        break;
                    case 2:
                        jiangli += GameData.Instance.zuoObj.dataArray[item[i][1]].Name + item[i][2] + ",";
                        break;
                    case 3:
                        jiangli += GameData.Instance.jianObj.dataArray[item[i][1]].Name + item[i][2] + ",";
                        break;
                    case 4:
                        switch (item[i][1])
                        {
                            // Sub-ids outside 0 to 4 add no text, but the reward is still granted
                            // below.
                            case 0: jiangli += "经验卷小" + item[i][2] + ","; break;
                            case 1: jiangli += "经验卷中" + item[i][2] + ","; break;
                            case 2: jiangli += "经验卷大" + item[i][2] + ","; break;
                            case 3: jiangli += "一级进阶卡" + item[i][2] + ","; break;
                            case 4: jiangli += "二级进阶卡" + item[i][2] + ","; break;
                        }
                        break;
                    case 10:
                        jiangli += "金币" + item[i][2] + ",";
                        break;
                    case 11:
                        jiangli += "钻石" + item[i][2] + ",";
                        break;
                }
                // Types not listed in the switch, such as 5 to 9, add no text but are still passed
                // to setJiangli.
                GameData.setJiangli(item[i][0], item[i][1], item[i][2]);
            }

        }
        MyTips.Instance.openTips(jiangli);
        gerenxinxiScript.Instance.closeDuihuanma();
        // Saving happens after every grant so that redeemed rewards are persisted together.
        SaveData.save();
    }

}
public class CDKItem_TL
{
    public string name;
    public int[] skin;
    public CDKItem_TL(string name, string st_skin)
    {
        this.name = name;
        this.skin = MyTools.getArrayInt(st_skin, '_');
    }
}
/// <summary>
/// 邮箱消息
/// </summary>
public class EmailData
{
    public int mid;//邮件编号，自动生产
    public int mailType;//系统，好友，市场通知
    public string account;//账号
    public string content;//内容
    public string sendersuid;//发送者suid
    public string addresser;//发货人
    public string adjunct;//附件
    public string adddate;//添加时间 2017-01-17 17:24:49
    public string opentime;//查看时间2017/1/17/15:59:52
    public int adjunctType;//附件领取状态 0可以领取 1领取成功 2过期
    private string emailTime;//以前 天 周 月 ？ 昨天 今天 
    private List<int[]> accessory;
    public EmailData()
    {

    }
    /// <summary>
    /// Must run before GetAccessory or getEmailTime are used, as setNewMailList does. An empty
    /// adjunct leaves accessory unset, and each non-empty ',' part must have three ':' numbers:
    /// reward type, id and count. A part with fewer numbers throws.
    /// </summary>
    public void setAccessory()
    {
        if (adjunct.Equals(string.Empty))
        {
            Debug.Log("无附件内容 mid=" + mid);
        }
        else
        {
            accessory = new List<int[]>();
            string[] accessory_1 = adjunct.Split(',');
            for (int i = 0; i < accessory_1.Length; i++)
            {
                string[] accessory_2 = accessory_1[i].Split(':');
                int[] jl_int = new int[3];
                jl_int[0] = int.Parse(accessory_2[0]);//奖励类型
                jl_int[1] = int.Parse(accessory_2[1]);//奖励编号
                jl_int[2] = int.Parse(accessory_2[2]);//奖励数量
                accessory.Add(jl_int);
            }
        }
        // Produces "今天" for 0 days, "昨天" for 1, and "N天前" otherwise. The day difference is
        // computed from adddate to the current local time.
        int timex = ExecDateDiff(Convert.ToDateTime(adddate), DateTime.Now);
        switch (timex)
        {
            case 0: emailTime = "今天"; break;
            case 1: emailTime = "昨天"; break;
            default: emailTime = timex + "天前"; break;
        }
    }
    public void upDataMessage()
    {
        content = EmailManage.Instant.getReceiveServerMessage(content);
    }
    public List<int[]> GetAccessory()
    {
        return accessory;
    }
    /// <summary>
    /// Any non-null opentime counts as opened. OpenEmail sets a placeholder string instead of a
    /// real time.
    /// </summary>
    public bool isOpenMail()
    {
        return opentime != null;
    }
    public string getEmailTime()
    {
        return emailTime;
    }
    /// <summary>
    /// Rebuilds both dates from year, month and day only, so the time of day is ignored. For
    /// example, 23:50 on one day to 00:10 on the next counts as 1 day, and the result is negative
    /// if dateBegin is later.
    /// </summary>
    public static int ExecDateDiff(DateTime dateBegin, DateTime dateEnd)
    {
        DateTime date1 = Convert.ToDateTime(string.Format("{0}-{1}-{2}", dateBegin.Year,
            dateBegin.Month, dateBegin.Day));
        DateTime date2 = Convert.ToDateTime(string.Format("{0}-{1}-{2}", dateEnd.Year,
            dateEnd.Month, dateEnd.Day));
        return date2.Subtract(date1).Days;
    }
}
/// <summary>
/// 处理邮件的一些操作。
/// </summary>
public class EmailManage
{
    private static EmailManage instant;
    /// <summary>
    /// 邮件列表
    /// </summary>
    public List<EmailData> emailList = new List<EmailData>();

    public EmailManage()
    {

    }
    public static EmailManage Instant
    {
        get
        {
            EmailManage i = instant;
            if (i == null)
                i = new EmailManage();
            instant = i;
            return i;
        }
    }
    /// <summary>
    /// 清除邮件
    /// </summary>
    public void ClearEmail()
    {
        emailList.Clear();
    }
    /// <summary>
    /// 删除邮件
    /// </summary>
    /// <param name="id"></param>
    public void DeleteEmail(int id)
    {
        foreach (EmailData email in emailList)
        {
            if (email.mid == id)
            {
                emailList.Remove(email);
                ContentCtr.Instance.mailInfoObj.GetComponent<ButtonCall>().CloseThisWindow();
                ContentCtr.Instance.updata();
                break;
            }
        }
    }
    /// <summary>
    /// 领取邮件附件
    /// </summary>
    /// <param name="id"></param>
    public void EmailReceiveAward(int id)
    {
        EmailData emailData = null;
        foreach (EmailData email in emailList)
        {
            if (email.mid == id && email.adjunctType == 0)
            {
                emailData = email;
                break;
            }
        }
        if (emailData == null)
            return;
        emailData.adjunctType = 1;
        int[] jinglileixing = new int[emailData.GetAccessory().Count];
        int[] jianglibianhao = new int[emailData.GetAccessory().Count];
        int[] jiangliNum = new int[emailData.GetAccessory().Count];
        for (int i = 0; i < emailData.GetAccessory().Count; i++)
        {
            jinglileixing[i] = emailData.GetAccessory()[i][0];
            jianglibianhao[i] = emailData.GetAccessory()[i][1];
            jiangliNum[i] = emailData.GetAccessory()[i][2];
            GameData.setJiangli(emailData.GetAccessory()[i][0], emailData.GetAccessory()[i][1], emailData.GetAccessory()[i][2]);
            // Gold rewards (type 10) also advance achievement entry 8 by one for each gold line.
            if (emailData.GetAccessory()[i][0] == 10)//领取金币的任务
            {
                GameData.Instance.setChengjiu(8, 1);
            }
        }
        GameData.Instance.openJianglikuang(jinglileixing, jianglibianhao, jiangliNum);
        ContentCtr.Instance.mailInfoObj.GetComponent<ButtonCall>().CloseThisWindow();
        ContentCtr.Instance.updata();
    }
    /// <summary>
    /// 打开邮件
    /// </summary>
    /// <param name="mid"></param>
    public void OpenEmail(int mid)
    {
        foreach (EmailData email in emailList)
        {
            if (email.mid == mid && email.isOpenMail() == false)
            {
                email.opentime = "打开";
                for (int i = 0; i < EmailManage.Instant.emailList.Count; i++)
                {
                    if (EmailManage.Instant.emailList[i].mid == mid)
                    {
                        ContentCtr.Instance.MailContent.GetChild(i).GetComponent<mailObjScript>().openOK(i);
                        break;
                    }
                }
                break;
            }
        }
    }

    /// <summary>
    /// Replaces the whole list with the given one, not a copy. Each mail then parses its
    /// attachments and date and turns the server's escape characters back into spaces and plus
    /// signs.
    /// </summary>
    public void setNewMailList(List<EmailData> list)
    {
        emailList = list;
        for (int i = 0; i < emailList.Count; i++)
        {
            emailList[i].setAccessory();
            emailList[i].upDataMessage();
        }
    }

    ///服务器转义规则 $对应空格" " 及 £对应加号"+"
    public string getSendServerMessage(string message)
    {
        string newStr = message;
        newStr = newStr.Replace(" ", "$");
        newStr = newStr.Replace("+", "£");
        return newStr;
    }
    public string getReceiveServerMessage(string message)
    {
        string newStr = message;
        newStr = newStr.Replace("$", " ");
        newStr = newStr.Replace("£", "+");
        return newStr;
    }
}
/// <summary>
/// 好友模型
/// </summary>
public class Friend
{
    public string suid;
    public string portrait;
    public string name;
    public string grading;
    public string winrate;
    public int score;//积分
    public int given;
    public int online;
    public string message;
    public Sprite head;

    public Friend()
    {

    }
    /// <summary>
    /// Parses a ':'-separated record of nine fields: suid, portrait, name, grading, winrate, score,
    /// given, online and message. The literal text "null" becomes an empty message. Portraits
    /// shorter than three characters are built-in head indices, and longer ones leave head unset.
    /// </summary>
    public void setFriendData(string str)
    {
        string[] st = str.Split(':');
        this.suid = st[0];
        this.portrait = st[1];
        this.name = st[2];
        this.grading = st[3];
        this.winrate = st[4];
        this.score = int.Parse(st[5]);
        this.given = int.Parse(st[6]);
        this.online = int.Parse(st[7]);
        this.message = st[8].Equals("null") ? string.Empty : st[8];
        if (portrait.Length < 3)
        {
            head = GameData.Instance.headSprite[int.Parse(portrait)];
        }
    }
}
