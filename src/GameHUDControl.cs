/*
 * Runs the battle HUD: it parks the panels off screen, slides them in once the battle reaches
 * Combat, then runs a timed countdown during which taps on tuoluozhuan fill the xulitiao bar, and
 * at the end it reveals the skill and equipment buttons. Each frame Update drains the bar while
 * command is 0, greys or enables buttons from the local player's power, handles one queued
 * message, and advances the single-player guide. The guide is a chain of game_jindu values: timers
 * in act_GameTutorial and ScenarioManager_YD close callbacks each set the next value, and
 * attackSkillDown and attackSkillUp refuse input until the chain reaches them. The button handlers
 * leave the battle, load scenes or show the result panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class GameHUDControl : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives this component. Update drains the bar only while it is 0, and init
    /// sets it back to 0.
    /// </summary>
    public static int command;
    /// <summary>
    /// Message kinds that messageGameHud dispatches; None is accepted and does nothing.
    /// </summary>
    public enum MessageGameHud
    {
        None,
        GameOver,
        Restart,
        MiddleEnd,
        BreakOffFight
    }
    /// <summary>
    /// Queue entry built by callers of SetMessageGameHud; messageGameHud switches only on
    /// messageType and does not read data.
    /// </summary>
    public class MessageGameHudData
    {
        public MessageGameHud messageType; //信息类型
        public string data;
        public MessageGameHudData(MessageGameHud message, string data)
        {
            messageType = message;
            this.data = data;
        }
    }
    /// <summary>
    /// Set in Awake, so Instance returns the scene's component once it has awoken.
    /// </summary>
    private static GameHUDControl _instance;
    /// <summary>
    /// Starts true and is overwritten by uiMoveCome through setPlayFaShe; fasheTime starts the
    /// countdown coroutines only when it is true.
    /// </summary>
    private bool isPlayingFashe = true;
    /// <summary>
    /// First-in, first-out queue: act_message handles index 0 and removes it, one entry per frame.
    /// Awake clears it, so anything added before this component's Awake is dropped.
    /// </summary>
    private List<MessageGameHudData> list_Message = new List<MessageGameHudData>();
    /// <summary>
    /// Looked up lazily in Update; while it stays null, the button greying for that frame is
    /// skipped.
    /// </summary>
    MyPlayer player;

    public Transform parent;

    /// <summary>
    /// Created in init, so Start must call init before the rand.Next call that picks the music.
    /// </summary>
    public System.Random rand;//全局随机数
    /// <summary>
    /// Static flag set by zailaiyijuBack, so it is still set after the next scene loads.
    /// </summary>
    public static bool zailaiyiju;
    public GameObject topPanel;
    public GameObject bottomPanel;
    public GameObject xuliPanel;
    public Image skill1;
    public GameObject skill2;
    public Image skill2Image;
    public GameObject jiasu;
    public Image jiasujiange;
    public GameObject jiasutexiao;
    public GameObject hudun;
    public Image hudunjiange;
    public GameObject huduntexiao;
    public GameObject fashe;
    public Image xulitiao;
    public Transform xulitiaoTouTexiao;
    public GameObject xulitiaoManTexiao;
    public ParticleSystem xuliTexiao;
    /// <summary>
    /// Target fill for xulitiao. tuoluozhuan adds to it, Update subtracts from it, getXuliNum
    /// clamps it to 1, and fasheTime resets it to 0.
    /// </summary>
    private float xuliNum = 0;//蓄力百分比;
    public GameObject kuaidudianji;//第一次点击蓄力提示页面
    /// <summary>
    /// Counted by tuoluozhuan. fasheTimeUpdata shows kuaidudianji only if it is still 0 after the
    /// first 1.5 seconds.
    /// </summary>
    private int dianjiNum = 0;//蓄力点击次数
    public Image fasheTimeImage;//蓄力倒计时动画
    /// <summary>
    /// Read at indexes 2, 1, then 0 by fasheTimeUpdata, so it needs at least three sprites.
    /// </summary>
    public Sprite[] fasheTimeSprite;//3 2 1倒计时图片集

    /// <summary>
    /// Appends without any check for duplicates. Each entry waits for its own frame, so three
    /// messages added in one frame take three frames to handle.
    /// </summary>
    public void SetMessageGameHud(MessageGameHudData mGHUD)
    {
        list_Message.Add(mGHUD);
    }
    /// <summary>
    /// Returns the component stored by Awake; only when none has been stored does the ?? branch
    /// construct one and cache it.
    /// </summary>
    public static GameHUDControl Instance
    {
        get { return _instance ?? (_instance = new GameHUDControl()); }
    }
    /// <summary>
    /// Awake runs before Start, so other objects' Start methods can already reach Instance.
    /// </summary>
    public void Awake()
    {
        _instance = this;
        list_Message.Clear();
    }
    // Use this for initialization
    void Start()
    {
        // Resets the per-battle counters and come, so the panels slide in again on each battle
        // load.
        dianjiNum = 0;
        jishaNum = 0;
        come = false;
        FrameworkInit.isGameFight = true;
        init();
        // rand.Next(0, 3) yields 0, 1 or 2, which map to the Chapter1, Chapter2 and Chapter3
        // tracks.
        int temp = rand.Next(0, 3);
        if (temp == 0)
        { Music.Instance().playMusic("Chapter1"); }
        else if (temp == 1)
        { Music.Instance().playMusic("Chapter2"); }
        else
        { Music.Instance().playMusic("Chapter3"); }
        // In single games the parent of xinhao[0] is hidden, so xinhao needs at least one element
        // assigned.
        if (FrameworkInit.Instance.isSingleGame)
        {
            xinhao[0].transform.parent.gameObject.SetActive(false);
        }



    }
    /// <summary>
    /// 蓄滞
    /// </summary>
    void Update()
    {


        // come makes uiMoveCome(0) fire only once, on the first frame where the battle state is
        // Combat.
        if (!come)
        {
            if (BattleManage.Instant.battleData.battleState == BattleState.Combat)
            {
                come = true;
                uiMoveCome(0);
            }
        }

        // Each frame, while command is 0 and the bar is not empty, both xuliNum and fillAmount
        // lose 0.001. The head marker is tweened to x = -300 + fill × 590, for example fill 0.5
        // gives -5. At 60 frames per second a full bar takes 1000 frames, about 16.7 seconds, to
        // drain.
        if (command == 0)
        {
            if (xulitiao.fillAmount > 0f)
            {
                xuliNum -= 0.001f;
                xulitiao.fillAmount -= 0.001f;
                xulitiaoTouTexiao.DOLocalMoveX(-300 + xulitiao.fillAmount * (890 - 300), 0.08f);
            }
        }



        // Once the player is found, jiasu and hudun turn grey when power × 10 < maxPower × 3, that
        // is, below three tenths of maxPower. For example, with maxPower 100, a power of 29 gives
        // 290 < 300 and the buttons are greyed.
        if(player==null){
            player=BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        }else{
             //装备按钮操控
             if (player.roleInfo.power * 10 < player.roleInfo.maxPower * 3)
             {
                 jiasu.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
                 hudun.GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
             }
             else
             {
                 jiasu.GetComponent<Image>().color = new Color(1f, 1f, 1f);
                 hudun.GetComponent<Image>().color = new Color(1f, 1f, 1f);
             }

             // When getSkinData()[1] is 2, the skill buttons need seven tenths of maxPower (70 of
             // 100); otherwise they need the full maxPower. Disabling always hides the glow child.
             // Enabling shows it only while neither the win flag nor the lose flag is set, so a
             // finished battle does not show it again.
             if (LoginManage.Instant.loginData.getSkinData()[1] == 2)
             {
                 if (player.roleInfo.power * 10 < player.roleInfo.maxPower * 7)  //技能按钮操控
                 {
                     skill2.gameObject.GetComponent<ETCJoystick>().activated = false;
                     skill1.color = new Color(0.5f, 0.5f, 0.5f);
                     skill2Image.color = new Color(0.5f, 0.5f, 0.5f);
                     skill1.transform.GetChild(0).gameObject.SetActive(false);
                     skill2Image.transform.GetChild(0).gameObject.SetActive(false);
                 }
                 else
                 {
                     skill2.gameObject.GetComponent<ETCJoystick>().activated = true;
                     skill1.color = new Color(1f, 1f, 1f);
                     skill2Image.color = new Color(1f, 1f, 1f);
                     if (!WinScript.Instance.win && !LoseScript.Instance.lose)
                     {
                         skill1.transform.GetChild(0).gameObject.SetActive(true);
                         skill2Image.transform.GetChild(0).gameObject.SetActive(true);
                     }
                 }
             }
             else
             {
                 if (player.roleInfo.power < player.roleInfo.maxPower) //技能按钮操控
                 {
                     skill2.gameObject.GetComponent<ETCJoystick>().activated = false;
                     skill1.color = new Color(0.5f, 0.5f, 0.5f);
                     skill2Image.color = new Color(0.5f, 0.5f, 0.5f);
                     skill1.transform.GetChild(0).gameObject.SetActive(false);
                     skill2Image.transform.GetChild(0).gameObject.SetActive(false);
                 }
                 else
                 {
                     skill2.gameObject.GetComponent<ETCJoystick>().activated = true;
                     skill1.color = new Color(1f, 1f, 1f);
                     skill2Image.color = new Color(1f, 1f, 1f);
                     if (!WinScript.Instance.win && !LoseScript.Instance.lose)
                     {
                         skill1.transform.GetChild(0).gameObject.SetActive(true);
                         skill2Image.transform.GetChild(0).gameObject.SetActive(true);
                     }
                 }
             }

        }


        // Messages are handled after the button states are refreshed, and the guide step runs last
        // in the frame.
        act_message();
        act_GameTutorial();
    }

    /// <summary>
    /// Runs only in a single game with the guide on. Timed steps: at 1, after more than 6 seconds
    /// it moves to 2 and shows the direction hint; at 3, after 1 second it moves to 4; at 4, after
    /// 1 second it moves to 5 and shows the hudun hint; at 6, after 1 second it moves to 7 and
    /// shows the jiasu hint. Other values wait for callbacks. time_Tutorial is shared and reset at
    /// each move, so every wait starts from zero.
    /// </summary>
    private void act_GameTutorial()
    {
        if (FrameworkInit.Instance.isSingleGame && FrameworkInit.Instance.isShowGuide)
        {
            switch (GameData.Instance.game_jindu)
            {
                case 1:
                    time_Tutorial += Time.deltaTime;
                    if (time_Tutorial >6)
                    {
                        time_Tutorial = 0;
                        GameData.Instance.game_jindu = 2;
                        setTutorial_FangXiangPan();
                    }
                    break;
                case 3:
                    time_Tutorial += Time.deltaTime;
                    if (time_Tutorial > 1)
                    {
                        time_Tutorial = 0;
                        GameData.Instance.game_jindu = 4;
                    }
                    break;
                case 4:
                    time_Tutorial += Time.deltaTime;
                    if (time_Tutorial > 1)
                    {
                        time_Tutorial = 0;
                        GameData.Instance.game_jindu = 5;
                        setTutorial_HuDun();
                    }
                    break;
                case 6:
                    time_Tutorial += Time.deltaTime;
                    if (time_Tutorial > 1)
                    {
                        time_Tutorial = 0;
                        GameData.Instance.game_jindu = 7;
                        setTutorial_JiaSu();
                    }
                    break;
            }
        }
    }
    public GameObject obj_Tutorial_FangXiangJian;
    /// <summary>
    /// Shows click scenario 1 on the direction control. Its close callback sets step 3, which lets
    /// act_GameTutorial's timer carry on.
    /// </summary>
    private void setTutorial_FangXiangPan()
    {
        ScenarioDele_YD closeClickDele = new ScenarioDele_YD(() =>
        {
            GameData.Instance.game_jindu = 3;
        });
        ScenarioDele_YD talkClickDele = new ScenarioDele_YD(() =>
        {
            ScenarioManager_YD._Instance.ShowClickScenario(obj_Tutorial_FangXiangJian.transform, closeClickDele);
        });
        ScenarioManager_YD._Instance.ShowClickScenario(obj_Tutorial_FangXiangJian.transform, 1, closeClickDele);
    }
    /// <summary>
    /// Locks both movement axes while the hudun hint is up. Only the close callback unlocks them
    /// and sets step 6, so if it never runs the player cannot move.
    /// </summary>
    private void setTutorial_HuDun()
    {
        ETCInput.SetAxisEnabled("Horizontal", false);
        ETCInput.SetAxisEnabled("Vertical", false);
        ScenarioDele_YD closeClickDele = new ScenarioDele_YD(() =>
        {
            GameData.Instance.game_jindu = 6;
            ETCInput.SetAxisEnabled("Horizontal", true);
            ETCInput.SetAxisEnabled("Vertical", true);

        });
        ScenarioDele_YD talkClickDele = new ScenarioDele_YD(() =>
        {
            ScenarioManager_YD._Instance.ShowClickScenario(hudun.transform, closeClickDele);
        });
        ScenarioManager_YD._Instance.ShowClickScenario(hudun.transform, 2, closeClickDele);
    }
    /// <summary>
    /// Same pattern for jiasu, with scenario 3. On close it sets step 8, spawns a tutorial prop at
    /// (14, 0, -9) and an arrow prefab above it at y 3.14, and keeps the arrow in obj_jt so that
    /// setTutorial_CreatEnemy can destroy it.
    /// </summary>
    private void setTutorial_JiaSu()
    {
        ETCInput.SetAxisEnabled("Horizontal", false);
        ETCInput.SetAxisEnabled("Vertical", false);
        ScenarioDele_YD closeClickDele = new ScenarioDele_YD(() =>
        {
            GameData.Instance.game_jindu = 8;
           CreatBall.Instant.CreatTutorialProp(2, new Vector3(14, 0, -9));
            obj_jt = Instantiate(Resources.Load("Prefabs/jiantou_jiaoxue")) as GameObject;
            obj_jt.transform.position = new Vector3(14, 3.14f, -9);
            ETCInput.SetAxisEnabled("Horizontal", true);
            ETCInput.SetAxisEnabled("Vertical", true);
        });
        ScenarioDele_YD talkClickDele = new ScenarioDele_YD(() =>
        {
            ScenarioManager_YD._Instance.ShowClickScenario(jiasu.transform, closeClickDele);
        });
        ScenarioManager_YD._Instance.ShowClickScenario(jiasu.transform, 3, closeClickDele);
    }
    private GameObject obj_jt;
    /// <summary>
    /// Destroys the arrow, sets step 9, locks movement and resets the player's direction, then
    /// shows dialog 104. After the dialog it sets step 10 and moves the player to (0, 0, -17) over
    /// 1.5 seconds with OutCubic easing. When the move completes, the nearest enemy within 999 gets
    /// ReceiveHpData(1), is placed at (-3, 10, -17), is activated with its AI movement off, and the
    /// skill step begins.
    /// </summary>
    public void setTutorial_CreatEnemy()
    {
        Destroy(obj_jt);
        GameData.Instance.game_jindu = 9;
        ETCInput.SetAxisEnabled("Horizontal", false);
        ETCInput.SetAxisEnabled("Vertical", false);
        MyPlayer mp = BattleManage.Instant.GetPlayer(LoginManage.Instant.loginData.suid);
        mp.restPlayerDirction();
        ScenarioDele_YD talkClickDele = new ScenarioDele_YD(() =>
        {
            GameData.Instance.game_jindu = 10;
            mp.transform.DOMove(new Vector3(0,0,-17), 1.5f).SetEase(Ease.OutCubic).OnComplete(()=>
            {
                MyPlayer my=BattleManage.Instant.getNearEnemy(mp,999);
               my.ReceiveHpData (1);
               my.transform.position = new Vector3(-3, 10, -17);
               my.gameObject.SetActive(true);
               my.setAiPlayerMove(false);
               setTutorial_JiNeng();
            });
        });
        ScenarioManager_YD._Instance.ShowDialogScenario(104, talkClickDele);
    }
    /// <summary>
    /// Sets step 11 before showing the hint, which opens attackSkillDown's gate (it needs at least
    /// 11). Closing the hint runs setTutorial_closeTalk, which moves the step from 11 to 12.
    /// </summary>
    private void setTutorial_JiNeng()
    {
        GameData.Instance.game_jindu = 11;
        ScenarioDele_YD closeClickDele = new ScenarioDele_YD(() =>
        {
            setTutorial_closeTalk();
        });
        ScenarioDele_YD talkClickDele = new ScenarioDele_YD(() =>
        {
            ScenarioManager_YD._Instance.ShowClickScenario(skill1.transform, closeClickDele);
        });
        ScenarioManager_YD._Instance.ShowClickScenario(skill1.transform, 4, closeClickDele);
    }
    /// <summary>
    /// Acts only at step 2 or 11; any other value is a no-op. Because of this, repeated calls from
    /// attackSkillDown advance the guide only once.
    /// </summary>
    public void setTutorial_closeTalk()
    {
        switch (GameData.Instance.game_jindu)
        {
            case 2:
                GameData.Instance.game_jindu = 3;
                ScenarioManager_YD._Instance.CloseClickScenario();
                break;
            case 11:
                GameData.Instance.game_jindu = 12;
                ScenarioManager_YD._Instance.CloseClickScenario();
                break;
        }
    }
    /// <summary>
    /// 初始化界面
    /// </summary>
    private void init() //Initcontroller
    {
        rand = new System.Random();
        //按钮面板移出顶部
        topPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 100);
        //技能面板移动到底部
        bottomPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -150);
        //隐藏蓄力面板
        xuliPanel.SetActive(false);
        //屏蔽蓄力条
        xulitiaoTouTexiao.gameObject.SetActive(false);
        //屏蔽技能
        skill1.gameObject.SetActive(false);
        skill2.SetActive(false);
        //屏蔽冷却
        jiasu.SetActive(false);
        hudun.SetActive(false);
        fashe.SetActive(true);
        jiasujiange.gameObject.SetActive(false);
        hudunjiange.gameObject.SetActive(false);
        jiasutexiao.gameObject.SetActive(false);
        huduntexiao.gameObject.SetActive(false);
        //恢复蓄力
        xulitiao.fillAmount = 0;
        command = 0;
        fasheTimeImage.gameObject.SetActive(false);
        //人物回到地位
        CameraControl.Instance.cPath.startPath();

    }
    /// <summary>
    /// 信息处理
    /// </summary>
    /// <param name="mGHUD">信息数据</param>
    private void messageGameHud(MessageGameHudData mGHUD)
    {
        switch (mGHUD.messageType)
        {
            case MessageGameHud.GameOver:
                {
                    DealGameOver();
                }
                break;
            case MessageGameHud.Restart:
                {
                    DealRestart();
                }
                break;
            case MessageGameHud.MiddleEnd:
                {
                    DealMiddleEnd();
                }
                break;
            case MessageGameHud.None:
                {

                }
                break;
            case MessageGameHud.BreakOffFight:
                {
                    DealBreakOffFight();
                }
                break;
        }
    }
    /// <summary>
    /// The entry is removed only after its handler returns, so a handler that throws leaves the
    /// entry at the head, and it is tried again on the next frame.
    /// </summary>
    private void act_message()
    {
        if (list_Message.Count > 0)
        {
            messageGameHud(list_Message[0]);
            list_Message.RemoveAt(0);
        }
    }
    /// <summary>
    /// 游戏结束镜头拉伸
    /// </summary>
    private void DealGameOver()
    {
        StartCoroutine(CameraControl.Instance.deadCamera());
    }
    /// <summary>
    /// 游戏重新开始
    /// </summary>
    private void DealRestart()
    {
        LobbyHUDControl.Instance.startGame();
    }
    /// <summary>
    /// 关卡中回城
    /// </summary>
    private void DealMiddleEnd()
    {
        StartCoroutine(CameraControl.Instance.deadCamera_InMap());
    }
    /// <summary>
    /// 战斗断开
    /// </summary>
    private void DealBreakOffFight()
    {
        Shop.Instance.openJiaChonglian(0);

        foreach (var item in BattleManage.Instant.PlayerDict)
        {
            item.Value.setAiPlayerMove(false);
        }
    }
    /// <summary>
    /// 服务器要求设置所有玩家是否加入重连状态
    /// </summary>
    private void service_AllPlayerSetType()
    {
        foreach (var item in BattleManage.Instant.PlayerDict)
        {
            item.Value.SetJoinGame();
        }
    }
    /// <summary>
    /// 结束模式
    /// </summary>
    public void GameOver()
    {
        StartCoroutine(CameraControl.Instance.deadCamera());
    }
    /// <summary>
    /// 重新开始
    /// </summary>
    private void service_Restart()
    {
        LobbyHUDControl.Instance.startGame();
    }
    /// <summary>
    /// 玩家下线
    /// </summary>
    /// <param name="suid"></param>
    private void service_PlayerOffline(string suid)
    {
        MyPlayer myPlayer = BattleManage.Instant.GetPlayer(suid);
        if (myPlayer)
        {
            myPlayer.gameObject.SetActive(false);
        }
    }
    #region 剧情
    /// <summary>
    /// Shows the dialog keyed by GameData.guanID; the camera path starts only once the dialog's
    /// callback runs.
    /// </summary>
    public void showTalk()
    {
        ScenarioDele talk1 = (() =>
        {
            CameraControl.Instance.cPath.startPath();
        });
        ScenarioManager._Instance.ShowDialogScenario(GameData.guanID, talk1);
    }
    #endregion

    #region UI动画
    /// <summary>
    /// Reset in Start and set by Update, so the bottom panel's slide-in and countdown run once per
    /// battle.
    /// </summary>
    private bool come;
    /// <summary>
    /// ui移动进入
    /// </summary>
    /// <param name="type">0底部 1头部</param>
    public void uiMoveCome(int type)
    {
        if (type == 0)
        {
            if (FrameworkInit.Instance.isSingleGame && FrameworkInit.Instance.isShowGuide)
            {
                if (GameData.Instance.game_jindu == 0)
                {
                    setPlayFaShe(false);
                }
                else {
                    setPlayFaShe(true);
                }
            }
            else
            {
                setPlayFaShe(true);
            }
            bottomPanel.GetComponent<RectTransform>().DOAnchorPosY(100, 0.3f).SetEase(Ease.OutQuart).OnComplete(fasheTime);
            xuliPanel.SetActive(true);
        }
        else if (type == 1)
        {
            topPanel.GetComponent<RectTransform>().DOAnchorPosY(-65, 0.3f).SetEase(Ease.OutQuart);
        }

    }
    /// <summary>
    /// ui移动出去
    /// </summary>
    /// <param name="type"></param>
    public void uiMoveOut(int type)
    {
        if (type == 0)
        {
            xuliPanel.SetActive(false);
        }
    }

    #endregion

    #region 按钮事件
    /// <summary>
    /// 回地图
    /// </summary>
    /// <param name="id">0未知控制  1表示拉伸镜头触发返回</param>
    public void backMap(int id)           //Gobacktomap (return of camera)
    {
        if (id == 0 && GameData.guanID == 0 && GameData.guideProgress < 4)
        {
            MyTips.Instance.openTips("正在进行新手引导，无法退出游戏");
        }
        else if (GameData.guanID == 0 && GameData.guideProgress == 100)
        {
            LoadLevel.loadLevel(LoadLevel.SceneName.LobbyHUD.ToString());
        }
        else
        {
            LoadLevel.loadLevel(LoadLevel.SceneName.MapHUD.ToString());
        }

    }
    /// <summary>
    /// 强行返回主界面
    /// </summary>
    public void backLobby()             //Force back to the main interface
    {
        if (FrameworkInit.Instance.isSingleGame)
        {
            string uid = BattleManage.Instant.battleData.suid + "," + 1;
            Debug.Log("退出战斗信息：" + uid);
            SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_FIGHTING, uid);
            if (FrameworkInit.Instance.isShowGuide)
            {
                // Leaving at guide step 12 finishes the guide: it sets step 13, sets skill to 1
                // and uploads ui_jindu. The coroutine is started on MyHttp.Instance, not on this
                // object.
                if (GameData.Instance.game_jindu == 12)
                {
                    GameData.Instance.game_jindu = 13;
                    LoginManage.Instant.loginData.skill = 1;
                    MyHttp.Instance.StartCoroutine(MyHttp.Instance.UpTempoData(GameData.Instance.ui_jindu));
                }
            }
        }
        // Shared teardown: reset the battle state, exit the fight socket, clear the single-game
        // flag, reset battle data, then load the lobby.
        Music.Instance().playSound("SureButton");
        LoadingHUDControl.fanhui = true;
        BattleManage.Instant.AlterBattleState(BattleState.Start);
        SocketManage.battleClient.ExitFight();
        FrameworkInit.Instance.isSingleGame = false;
        BattleManage.Instant.ResetBattleAllData();
        LoadLevel.loadLevel(LoadLevel.SceneName.LobbyHUD.ToString());
    }
    /// <summary>
    /// Same teardown as backLobby, but without the server request or guide handling. Type 0 sets
    /// qianghua and any other type sets zuzhuang on LoadingHUDControl.
    /// </summary>
    public void backLobbyUp(int type)             //Force back to the main interface
    {
        Music.Instance().playSound("SureButton");
        LoadingHUDControl.fanhui = true;
        if (type == 0)
        {
            LoadingHUDControl.qianghua = true;
        }
        else
        {
            LoadingHUDControl.zuzhuang = true;
        }
        BattleManage.Instant.AlterBattleState(BattleState.Start);
        SocketManage.battleClient.ExitFight();
        FrameworkInit.Instance.isSingleGame = false;
        BattleManage.Instant.ResetBattleAllData();
        LoadLevel.loadLevel(LoadLevel.SceneName.LobbyHUD.ToString());
    }
    /// <summary>
    /// Sets both restart flags, then loads the lobby without the battle teardown that backLobby
    /// does.
    /// </summary>
    public void zailaiyijuBack()
    {
        zailaiyiju = true;
        HttpData.isRestartGame = true;
        LoadLevel.loadLevel(LoadLevel.SceneName.LobbyHUD.ToString());
    }
    /// <summary>
    /// 发射驼螺转
    /// </summary>
    public void tuoluozhuan()
    {
        Music.Instance().playSound("Pull");
        dianjiNum ++;

        xuliTexiao.Play();

        xuliNum += DebugVariable.xuliNum;

        xulitiao.DOFillAmount(xuliNum, 0.08f);

        //修复蓄力在满格上增长问题
        if (xulitiao.fillAmount >1)
        {
            xulitiao.fillAmount = 1f;
            xuliNum = 1f;
        }
        // Below 0.1 fill the head marker is hidden; otherwise it moves to -330 + fill × 590, for
        // example fill 0.5 gives -35. The full effect shows above 0.6.
        if (xulitiao.fillAmount < 0.1f)
        {
            xulitiaoTouTexiao.gameObject.SetActive(false);
        }
        else
        {
            xulitiaoTouTexiao.gameObject.SetActive(true);
            xulitiaoTouTexiao.DOLocalMoveX(-330 + xulitiao.fillAmount * (890 - 300), 0.08f);
        }
        if (xulitiao.fillAmount > 0.6f)
        {
            xulitiaoManTexiao.SetActive(true);
        }
        else
        {
            xulitiaoManTexiao.SetActive(false);
        }
        ShouHunJia.instance.setGather();
    }
    /// <summary>
    /// 取得当前蓄力值，一旦取到则蓄力结束
    /// </summary>
    /// <returns></returns>
    public float getXuliNum()
    {
        xuliNum = xuliNum > 1 ? 1 : xuliNum;
        return xuliNum;
    }

    private void setPlayFaShe(bool isP) {
        isPlayingFashe = isP;
    }


    /// <summary>
    /// Runs as the completion callback of the bottom panel's slide. It starts the two coroutines
    /// only when isPlayingFashe is true, then empties the bar and snaps the marker to x -300
    /// without a tween.
    /// </summary>
    public void fasheTime()
    {
        
        fasheTimeImage.gameObject.SetActive(true);
        xulitiaoTouTexiao.gameObject.SetActive(true);
        if (isPlayingFashe)
        {
          setUpDataFaShe();
        }
        xuliNum = 0;
        xulitiao.fillAmount = xuliNum;
        xulitiaoTouTexiao.localPosition = new Vector2(-300 + xulitiao.fillAmount * (890 - 300), xulitiaoTouTexiao.localPosition.y);
    }

    /// <summary>
    /// After 5 seconds it calls setFight, then polls once per frame until isPlayerFightAction is
    /// true before calling setFightOver and switching the camera state.
    /// </summary>
    IEnumerator gatherOverToFight()
    {
        yield return new WaitForSeconds(5);  //蓄力后5秒自动触发射击
        ShouHunJia.instance.setFight();
        while (!ShouHunJia.instance.isPlayerFightAction())
        {
        	yield return null;
        }
        ShouHunJia.instance.setFightOver();
        CameraControl.Instance.stageCtro.SetState(StageCtro.State.shouhunjia_CameraWait);
    }

    /// <summary>
    /// Both coroutines start in the same frame, so the 5-second fight trigger fires 1 second before
    /// the 6-second countdown ends.
    /// </summary>
    public void setUpDataFaShe()
    {
        StartCoroutine(fasheTimeUpdata());
        StartCoroutine(gatherOverToFight());
    }

    /// <summary>
    /// Sprites change at 1.5, 3.0 and 4.5 seconds, using indexes 2, 1 and 0. Only the last change
    /// plays the sound and resizes the image. At 6.0 seconds the countdown hides, the bar panel
    /// closes, and the top panel and equipment buttons appear.
    /// </summary>
    IEnumerator fasheTimeUpdata()
    {
        yield return new WaitForSeconds(1.5f);    //发射按钮显示动画
        fasheTimeImage.sprite = fasheTimeSprite[2];

        if (dianjiNum == 0)
        {
            kuaidudianji.SetActive(true);
        }

        yield return new WaitForSeconds(1.5f);
        fasheTimeImage.sprite = fasheTimeSprite[1];

        yield return new WaitForSeconds(1.5f);
       Music.Instance().playSound("CountDown");
        fasheTimeImage.sprite = fasheTimeSprite[0];
        fasheTimeImage.SetNativeSize();

        yield return new WaitForSeconds(1.5f);
        
        fasheTimeImage.gameObject.SetActive(false);
        uiMoveOut(0);
        uiMoveCome(1);
        jiasu.SetActive(true);
        hudun.SetActive(true);
        jiasutexiao.SetActive(true);
        huduntexiao.SetActive(true);
        // loginData.skill is one-based and must be at least 1. A Type of 0 shows the skill1 image
        // button, 1 shows the skill2 joystick, and any other value leaves both hidden, as init
        // left them.
        switch (GameData.Instance.jinengObj.dataArray[(LoginManage.Instant.loginData.skill - 1)].Type)
        {
            case 0:
                skill1.gameObject.SetActive(true);
                skill1.sprite = GameData.Instance.zhudongjineng[(LoginManage.Instant.loginData.skill - 1)];
                skill2.gameObject.SetActive(false);
                break;
            case 1:
                skill1.gameObject.SetActive(false);
                skill2.gameObject.SetActive(true);
                skill2Image.sprite = GameData.Instance.zhudongjineng[(LoginManage.Instant.loginData.skill - 1)];
                break;
        }
        fashe.SetActive(false);
    }
    /// <summary>
    /// Returns when power is below three tenths of maxPower; if no player is found it carries on.
    /// The cooldown lock is jiasujiange's active state: its fill sweeps from 1 to 0 over a fixed 5
    /// seconds, while attackJiasuUp releases the lock after DebugVariable.skillCD.
    /// </summary>
    public void attackJiasu()        //Skill 1
    {
        MyPlayer player = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        if (player != null)
        {
            if (player.roleInfo.power < player.roleInfo.maxPower * 0.3f)
            {
                return;
            }
        }
        if (!jiasujiange.gameObject.activeSelf)
        {
            TalkingDataControl.OnEvent(26, 0, 1);
            jiasujiange.gameObject.SetActive(true);
            jiasujiange.fillAmount = 1;
            jiasujiange.DOFillAmount(0, 5f);
            jiasutexiao.gameObject.SetActive(false);
            StartCoroutine(attackJiasuUp());
            MyPlayer p = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
            if (p != null)
            {
                Debug.Log("释放位置4");
                p.ChangeSkillSpeed(true);
            }
        }
    }
    /// <summary>
    /// Mirrors attackJiasu with analytics event 28, the shield sound, ChangeShieldSpeed and
    /// DebugVariable.shiledCD.
    /// </summary>
    public void attackHudun()        //Skill 2
    {
        MyPlayer player = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        if (player != null)
        {
            if (player.roleInfo.power < player.roleInfo.maxPower * 0.3f)
            {
                return;
            }
        }
        if (!hudunjiange.gameObject.activeSelf)
        {
            TalkingDataControl.OnEvent(28, 0, 1);
            hudunjiange.gameObject.SetActive(true);
            hudunjiange.fillAmount = 1;
            hudunjiange.DOFillAmount(0, 5f);
            huduntexiao.gameObject.SetActive(false);
            StartCoroutine(attackHudunUp());
            MyPlayer p = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
            if (p != null)
            {
                Music.Instance().playSound("Shield");
                p.ChangeShieldSpeed(true);
            }
        }

    }
    /// <summary>
    /// Ends the cooldown: hiding the timer image lets attackJiasu fire again and shows the ready
    /// effect.
    /// </summary>
    public IEnumerator attackJiasuUp()
    {
        yield return new WaitForSeconds(DebugVariable.skillCD);
        jiasujiange.gameObject.SetActive(false);
        jiasutexiao.gameObject.SetActive(true);
    }
    public IEnumerator attackHudunUp()
    {
        yield return new WaitForSeconds(DebugVariable.shiledCD);
        hudunjiange.gameObject.SetActive(false);
        huduntexiao.gameObject.SetActive(true);
    }
    [HideInInspector]
    public bool releaSkill;//限制连点
    private float time_Tutorial;
    /// <summary>
    /// The guide gate needs step 11. In multiplayer, releaSkill is set before the power check, so a
    /// press refused for low power still blocks later presses.
    /// </summary>
    public void attackSkillDown()       //Skill 3,4,5
    {
        if (FrameworkInit.Instance.isShowGuide)
        {
            if (GameData.Instance.game_jindu < 11)
            {
                return;
            }
        }
        if (!FrameworkInit.Instance.isSingleGame)
        {
            if (releaSkill)
            {
                return;
            }
            else
            {
                releaSkill = true;
            }
        }
        TalkingDataControl.OnEvent(27, 0, 1);
        MyPlayer mp = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        // When pSkill equals pskills[2], 70% of maxPower is enough; otherwise the full amount is
        // needed. For example, with maxPower 200 the thresholds are 140 and 200.
        if (mp.roleInfo.power < (mp.roleInfo.pSkill == BattleManage.Instant.pskills[2] ? mp.roleInfo.maxPower * 0.7f : mp.roleInfo.maxPower))
        {
            return;
        }
        mp.DisplayAim();
        setTutorial_closeTalk();
    }
    /// <summary>
    /// The guide gate needs step 12, which setTutorial_closeTalk sets. The sound name is "Skill"
    /// plus the skill number, for example "Skill3", and it plays before the power check, even when
    /// the release is refused.
    /// </summary>
    public void attackSkillUp()       //Skill 3,4,5
    {
        if (FrameworkInit.Instance.isShowGuide)
        {
            if (GameData.Instance.game_jindu < 12)
            {
                return;
            }
        }
        Music.Instance().playSound("Skill" + LoginManage.Instant.loginData.skill);
        MyPlayer mp = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        if (mp.roleInfo.power < (mp.roleInfo.pSkill == BattleManage.Instant.pskills[2] ? mp.roleInfo.maxPower * 0.7f : mp.roleInfo.maxPower))
        {
            return;
        }
        mp.ReleaseSkills("0");
    }
    public GameObject jisha;
    public GameObject[] xinhao;
    public Text yanchiNum;
    /// <summary>
    /// 结算
    /// </summary>
    /// <param name="type">0胜 1负 其他平</param>
    public void jiesuan(int type)  //game over
    {
        skill1.transform.GetChild(0).gameObject.SetActive(false);
        skill2Image.transform.GetChild(0).gameObject.SetActive(false);
        if (!FrameworkInit.Instance.isSingleGame)
        {
            GameData.Instance.setRenwu(1, 1);
        }

        switch (type)
        {
            case 0:
                {
                    Music.Instance().playSound("Victory");
                    PauseScript.Instance.ClosePause();
                    WinScript.Instance.OpenShengli();
                    GameData.Instance.setChengjiu(9, 1);
                    // gameType 2 records task 7 and gameType 1 records task 8; other game types
                    // record neither.
                    if (LobbyHUDControl.gameType == 2)
                    {
                        
                        //乱斗胜利
                        GameData.Instance.setRenwu(7, 1);
                    }
                    if (LobbyHUDControl.gameType == 1)
                    {
                        
                        //勇气乱斗胜利！
                        GameData.Instance.setRenwu(8, 1);
                    }
                    if (FrameworkInit.Instance.isSingleGame)
                    {
                        
                      TalkingDataControl.onGameOver(true, null);
                    }
                }
                break;
            case 1:
                {
                    Music.Instance().playSound("Fail");
                    PauseScript.Instance.ClosePause();
                    LoseScript.Instance.OpenShibai();
                    openZhanshenlibao();
                    if (FrameworkInit.Instance.isSingleGame)
                    {

                        TalkingDataControl.onGameOver(false, BattleManage.Instant.getBattlePlayer(LoginManage.Instant.loginData.suid));
                    }
                    break;
                }
            case 2:
                {
                    PauseScript.Instance.ClosePause();
                    PingjuScript.Instance.OpenPingju();
                }
                break;
        }
        LevelControl.isMenuScreenPause = true;
    }

    /// <summary>
    /// 战神礼包
    /// </summary>
    public void openZhanshenlibao()
    {
        if (GameData.zhanshenlibao == 0)
        {
            shibaiNum++;
            if (shibaiNum >= 3)
            {
                GameData.openLibao(1);
            }
        }
    }
    /// <summary>
    /// Static: Start resets jishaNum each battle, but shibaiNum carries across battles.
    /// </summary>
    public static int jishaNum;
    public static int shibaiNum;
    /// <summary>
    /// Plays the click sound, then opens the panel; openZhandouxiangqingOK opens it without the
    /// sound.
    /// </summary>
    public void openZhandouxiangqing()
    {
        Music.Instance().playSound("SureButton");
        openZhandouxiangqingOK();
    }
    public void openZhandouxiangqingOK()
    {
        zhandouxiangqingPanel.SetActive(true);
    }
    /// <summary>
    /// 关闭战斗详情
    /// </summary>
    public void closeZhandouxiangqing()
    {
        Music.Instance().playSound("CloseButton");
        zhandouxiangqingPanel.SetActive(false);
    }
    public GameObject zhandouxiangqingPanel;
    /// <summary>
    /// 击杀显示
    /// </summary>
    public IEnumerator openJisha(BattlePlayer p1, BattlePlayer p2)
    {
        jisha.SetActive(true);
        jisha.transform.GetChild(2).gameObject.SetActive(false);
        jisha.GetComponent<RectTransform>().anchoredPosition = new Vector2(jisha.GetComponent<RectTransform>().anchoredPosition.x, -34);
        if (p1.portrait.Length < 3)
        {
            jisha.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[System.Int32.Parse(p1.portrait)];
        }
        else
        {
            jisha.transform.GetChild(1).GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(p1.portrait);
        }
        jisha.transform.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text = p1.name;
        if (p2.portrait.Length < 3)
        {
            jisha.transform.GetChild(2).GetComponent<Image>().sprite = GameData.Instance.headSprite[System.Int32.Parse(p2.portrait)];
        }
        else
        {
            jisha.transform.GetChild(2).GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(p2.portrait);
        }
        jisha.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = p2.name;
        jisha.transform.GetChild(1).gameObject.SetActive(true);
        jisha.transform.GetChild(0).GetChild(0).rectTransform().anchoredPosition = new Vector2(-40, jisha.transform.GetChild(0).GetChild(0).rectTransform().anchoredPosition.y);
        jisha.transform.GetChild(0).GetChild(0).rectTransform().DOAnchorPosX(127.5f, 0.5f);
        yield return new WaitForSeconds(0.5f);
        jisha.transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        jisha.GetComponent<RectTransform>().DOAnchorPosY(120, 0.5f);
        yield return new WaitForSeconds(0.5f);
        jisha.SetActive(false);
    }
    /// <summary>
    /// 设置攻击力加成文字
    /// </summary>
    /// <param name="num"></param>
    public GameObject addAtt;
    public Text addAttNum;
    /// <summary>
    /// Shows addAtt with a text prefix followed by num and a percent sign, so num 15 ends in "15%".
    /// </summary>
    public void setAtt(int num)
    {
        addAtt.SetActive(true);
        addAttNum.text = "攻击力" + num + "%";
    }
    /// <summary>
    /// 死掉的处理
    /// </summary>
    public void die()
    {
        skill1.gameObject.SetActive(false);
        skill2.gameObject.SetActive(false);
        jiasu.gameObject.SetActive(false);
        hudun.gameObject.SetActive(false);
    }

    #endregion
}
