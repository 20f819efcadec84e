/*
 * Builds the battle stage in Awake. It loads the map prefab, spawns one player per entry in
 * BattleManage's list, either from local data or from server data, and sets the static Instant.
 * Each frame it then advances the match clock. Every whole second it may spawn energy balls,
 * locally or by asking the battle server, and it periodically raises attack power. When the clock
 * reaches BattleManage's countdown, it settles or reports the end once. A small state enum adds a
 * 1.5-second camera wait before fighting.
 */
using UnityEngine;
using System.Collections.Generic;
using static MyData;
public class StageCtro : MonoBehaviour
{


    [HideInInspector]
    public State state;
    /// <summary>
    /// Accumulates frame time toward the next one-second tick and is reset to 0 on each tick, so
    /// the overshoot past one second is dropped.
    /// </summary>
    private float timer = 0.0f;
    /// <summary>
    /// Whole seconds of combat elapsed, shown on the UI and compared with GetCountDown.
    /// </summary>
    public int timeCount = 0;
    /// <summary>
    /// Second after which attack next rises; Init overwrites it with DebugVariable.addAttackRate.
    /// </summary>
    private int attackAddTimer = 15;             //攻击增加计时器
    private float CameraWaitTime;
    /// <summary>
    /// Number of attack raises so far; setAtt shows 15 times this value.
    /// </summary>
    private int attackAddCount = 0;
    /// <summary>
    /// Second after which the next energy ball is due; Init sets it from
    /// DebugVariable.propBallRate.
    /// </summary>
    private int propBallTimer = 0;               //控制能量珠生成计时器
    #region 单例模式获取本类实例对象
    /// <summary>
    /// Set only when null, so the first StageCtro keeps it and later ones do not replace it.
    /// </summary>
    public static StageCtro Instant;
    #endregion

    private BattleManage battleManage;

    private MyPlayer mPlayer;

    #region  舞台上道具的存放数组
    [HideInInspector]
    public GameObject[] addBeltList;

    [HideInInspector]
    public GameObject[] cutBeltList;

    [HideInInspector]
    public GameObject[] jumpBedList;

    #endregion

    /// <summary>
    /// Makes sure the network Countdown message is sent only once.
    /// </summary>
    private bool isFinish = false;


    //出生位置
    public Transform[] playerPos;
    /// <summary>
    /// 战斗状态机---状态切换
    /// </summary>
    /// <param name="state"></param>
    public void SetState(State state)
    {
        // Entering camera wait starts a 1.5-second timer, after which Update switches to zhandou.
        this.state = state;
        if (state == State.shouhunjia_CameraWait)
        {
            CameraWaitTime = 1.5f;
        }
    }
    /// <summary>
    /// Init runs in Awake, so Instant and the spawned players exist before scene objects run Start.
    /// </summary>
    void Awake()
    {
        Init();
    }

    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {
        // The match clock runs every frame, whatever the camera state.
        CountDownGame();
        if (state == State.shouhunjia_CameraWait)
        {
            CameraWaitTime -= Time.deltaTime;
            if (CameraWaitTime <= 0)
            {
                SetState(State.zhandou);
            }
        }
    }

    #region  初始化游戏场景
    /// <summary>
    /// 初始化游戏场景
    /// </summary>
    private void Init()

    {
        if (Instant == null)
        {
            Instant = this;
        }

        //获取本地模拟的对战数据
        battleManage = BattleManage.Instant;

        timeCount = 0;


        attackAddTimer = DebugVariable.addAttackRate;
        propBallTimer = DebugVariable.propBallRate;


        // Single-player mode builds everything from local data. Network mode uses the scene and
        // plate ids in battleData.
        if (FrameworkInit.Instance.isSingleGame)
        {
            #region 单机模式
            CollectProp();
            SingleInit();


            // sceneType is "scene&plate", for example "3&1", which calls InitStage(3, 1) and loads
            // Prefabs/map/TLSC_3.
            string[] sceneValue = battleManage.sceneData.sceneType.Split('&');

            InitStage(int.Parse(sceneValue[0]), int.Parse(sceneValue[1]));

            string str = battleManage.battleData.suid + ",2";
            // Sends the status server the local suid followed by ",2" as a REQUEST_FIGHTING
            // message.
            SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_FIGHTING, str);
            #endregion
        }
        else
        {
            //将角色添加到战斗角色列表
            //开始初始化战斗场景
            #region 联网模式

            InitStage(battleManage.battleData.battleScene, battleManage.battleData.battlePlate);
            NetInit();
            #endregion
        }

        //获取自己的在场实例对象
        mPlayer = battleManage.GetPlayer(battleManage.battleData.suid);


    }
    /// <summary>
    /// 单机模拟对战数据
    /// </summary>
    private void SingleInit()
    {
        // Players spawn only when the list size equals playerNum. Player i goes to playerPos[i],
        // so playerPos needs at least that many entries.
        if (battleManage.BattlePlayerCount() == battleManage.battleData.playerNum)
        {
            for (int i = 0; i < battleManage.BattlePlayerCount(); i++)
            {
                GameObject Instance = (GameObject)Instantiate(Resources.Load("Prefabs/NewPlayer"));

                if (!Instance)
                {
                    Debug.LogError("没有成功实例化玩家！");
                }
                MyPlayer mp = Instance.GetComponent<MyPlayer>();

                mp.setJoinGamePostion(playerPos[i].position);
                RoleInfo playerData = new RoleInfo(battleManage.battlePlayerList[i]);

                // In single-player mode with the guide shown and game_jindu at 0, the role's skill
                // is forced to 6.
                if(FrameworkInit.Instance.isSingleGame && FrameworkInit.Instance.isShowGuide && GameData.Instance.game_jindu == 0)
                {
                    playerData.skill = 6;
                }
                mp.SetProperty(playerData);
                // Players are registered by suid, which later GetPlayer lookups rely on.
                battleManage.AddPlayer(mp.roleInfo.suid, mp);

                //关闭所有角色界面的开关
                battleManage.AlterBattlePlayer(mp.roleInfo.suid, false);


                Instance.gameObject.name = "TL_" + battleManage.battlePlayerList[i].name;
            }


            //判断并，设置阵营
            for (int i = 0; i < battleManage.BattlePlayerCount(); i++)
            {
                // Camps are set in a second pass, after every player has been registered.
                MyPlayer tMyPlayer = battleManage.GetPlayer(battleManage.battlePlayerList[i].suid);

                tuoluoShuxingScript dan = tMyPlayer.GetComponent<tuoluoShuxingScript>();

                dan.SetCamp(tMyPlayer);
            }
        }
        else
        {
            Debug.Log("战斗人数与房间人数匹配不上！");
        }

    }
    /// <summary>
    /// 联网模拟对战数据
    /// </summary>
    private void NetInit()
    {
        // Spawns players as SingleInit does, then sets each other player's health bar style from
        // seat numbers. The local suid must be in the list, because myM is dereferenced.
        if (battleManage.battlePlayerList.Count == battleManage.battleData.playerNum)
        {
            //实例化角色，添加到战斗角色 添加到战斗列表中 完成数据交互
            for (int i = 0; i < battleManage.BattlePlayerCount(); i++)
            {
                GameObject Instance = (GameObject)Instantiate(Resources.Load("Prefabs/NewPlayer"));

                if (!Instance)
                {
                    Debug.LogError("没有成功实例化玩家！");
                }

                RoleInfo playerData = new RoleInfo(battleManage.battlePlayerList[i]);

                MyPlayer mp = Instance.GetComponent<MyPlayer>();

                mp.setJoinGamePostion(playerPos[i].position);
                mp.SetProperty(playerData);
                battleManage.AddPlayer(mp.roleInfo.suid, mp);

                //关闭所有角色界面的开关
                battleManage.AlterBattlePlayer(mp.roleInfo.suid, false);

                Instance.gameObject.name = "TL_" + battleManage.battlePlayerList[i].name;
            }

            MyPlayer myM = battleManage.GetPlayer(LoginManage.Instant.suid);

            for(int i = 0; i< battleManage.BattlePlayerCount(); i++)
            {
                MyPlayer tMyPlayer = battleManage.GetPlayer(battleManage.battlePlayerList[i].suid);

                if(!myM.Equals(tMyPlayer))
                {
                    tuoluoShuxingScript tMyDan = tMyPlayer.GetComponent<tuoluoShuxingScript>();
                    // Seats exactly 2 apart from the local seat get the true style. For example,
                    // from seat 1, seat 3 is true while seats 2 and 4 are false; the local player
                    // is skipped.
                    if (tMyPlayer.roleInfo.seats == myM.roleInfo.seats + 2 || tMyPlayer.roleInfo.seats == myM.roleInfo.seats - 2)
                    {
                        tMyDan.setXuetiaoSprite(true);
                    }
                    else
                    {
                        tMyDan.setXuetiaoSprite(false);
                    }
                }
                
            }
        }
        else
        {
            Debug.Log("战斗人数与房间人数匹配不上！");
        }
    }

    #endregion

    #region 倒计时        

    //比赛倒计时
    private void CountDownGame()
    {
        // While the menu pause is on, the clock freezes.
        if (LevelControl.isMenuScreenPause)
        {
            return;
        }
        // The clock advances only in Combat, and only after the local player's hp box has finished
        // moving.
        if (battleManage.battleData.battleState == BattleState.Combat  && mPlayer.hpBoxMoveOver)
        {
            if (timeCount < battleManage.GetCountDown())
            {
                timer += Time.deltaTime;
                // A tick is counted only after more than one second has accumulated.
                if (timer > 1.0f)
                {
                    timer = 0.0f;
                    timeCount++;
                    shuxingScript.Instance.setUiTime(timeCount);
                    //创建能量珠倒计时间
                    if (timeCount > propBallTimer)
                    {
                        // The check is strict. With a rate of 10, balls come at seconds 11, 21, 31
                        // and so on, because the threshold moves from 10 to 20 to 30.
                        propBallTimer += DebugVariable.propBallRate;

                        if (FrameworkInit.Instance.isSingleGame)
                        {
                            // In single-player mode balls appear only at guide progress 12 or
                            // above, or when the guide is off.
                            if (GameData.Instance.game_jindu >= 12 || FrameworkInit.Instance.isShowGuide == false)
                            {
                                CreatBall.Instant.CreatProps();
                            }

                        }
                        else
                        {
                            // Network mode requests a ball from the battle server only while fewer
                            // than 6 props exist.
                            if (CreatBall.Instant.propDict.Count < 6)
                            {
                                SocketManage.battleClient.SendClient(battleManage.battleData.suid, SocketSend.BattleSend.RequestProp, battleManage.battleData.roomId.ToString());

                            }
                        }

                    }

                    //攻击力增加倒计时
                    if (timeCount > attackAddTimer)
                    {
                        // Same strict threshold as the energy balls, using addAttackRate.
                        attackAddTimer += DebugVariable.addAttackRate;

                        attackAddCount++;
                        GameHUDControl.Instance.setAtt(15 * attackAddCount);

                        foreach (KeyValuePair<string, MyPlayer> list in BattleManage.Instant.PlayerDict)
                        {
                            if(list.Value.roleInfo.roleState != RoleState.Death)
                            {
                                // Each raise adds 15% of the current attack, truncated to int, so
                                // it compounds: 100 becomes 115 and then 132, since 115 × 0.15 is
                                // 17.25, truncated to 17. Dead players are skipped.
                                list.Value.roleInfo.attackPower += (int)(list.Value.roleInfo.attackPower*0.15f);
                            }
                        }
                    }

                }
            }
            else
            {

                //测试确保一点 发送消息的时候，必然给服务器传递了时间
                if (FrameworkInit.Instance.isSingleGame)
                {
                    // Runs on each frame while the state stays Combat after time is up.
                    battleManage.SingleSettlement();
                }
                else
                {
                    // Network mode reports the end to the battle server once, on the first frame
                    // after time runs out.
                    if (!isFinish)
                    {
                        SocketManage.battleClient.SendClient(LoginManage.Instant.suid, SocketSend.BattleSend.Countdown, string.Empty);
                        isFinish = true;
                    }
                }
            }
        }
    }
    #endregion

    #region 初始化场景  初始化拖托罗  设置移动机制 收集机关物品




    private void InitStage(int stageid, int panId)
    {
        // Loads Prefabs/map/TLSC_ followed by the stage id, parents it to this object at local
        // origin with 1.3 scale, and passes the plate id to its SceneCtro.
        GameObject Instance = (GameObject)Instantiate(Resources.Load("Prefabs/map/"+ "TLSC_" +stageid));
        Instance.transform.parent = transform;
        Instance.transform.localPosition = Vector3.zero;
        Instance.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
        Instance.GetComponent<SceneCtro>().InitTLScene(panId);
    }

    /// <summary>
    /// Finds only active objects carrying these tags at the moment of the call.
    /// </summary>
    public void CollectProp()
    {
        addBeltList = GameObject.FindGameObjectsWithTag(Tag.SpeedUpBelt.ToString());
        cutBeltList = GameObject.FindGameObjectsWithTag(Tag.SpeedCutBelt.ToString());
        jumpBedList = GameObject.FindGameObjectsWithTag(Tag.ElasticTrap.ToString());
    }
    #endregion

    public enum State
    {
        shouhunjia,
        shouhunjia_CameraWait,  //给摄像机追踪时间
        zhandou,                //战斗
        DeadFollow,             //胜利后角色状态
    }
}
