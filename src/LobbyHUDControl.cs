/*
 * Drives the lobby scene. Start syncs currency, queues an online-state notice and requests
 * rankings; init then fills the profile, red dots, entry animations, any pending page redirect and
 * the tutorial step. Update handles messages_lobby one entry per frame, so other code hands work
 * to the lobby by appending MessageLobby values. Panel methods switch the same top, left, mode and
 * 3D objects on and off, and most refuse to act while Pipeifangjian.Instance.pipeizhuangtai is 1.
 * GameData.Instance.ui_jindu is the shared tutorial counter: several actions advance it and call
 * showTask, which maps the value to a dialog, a highlight or a tip window.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

using System.Collections.Generic;
using UnityEngine.UI;

using System;



public class LobbyHUDControl : MonoBehaviour
{

    static LobbyHUDControl _instance;
    /// <summary>
    /// Returns the component that Awake stored in _instance. The == null test uses Unity's
    /// overloaded check, so a destroyed lobby object also counts as missing.
    /// </summary>
    public static LobbyHUDControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LobbyHUDControl();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Default parent for windows built by NewWindow when no explicit parent is passed.
    /// </summary>
    public Transform parent; //父节点
    public System.Random rand;

    public GameObject[] heroMoxing = new GameObject[5];
    public GameObject topPanel;
    public GameObject bottomPanel;
    public GameObject leftPanel;

    public GameObject moshiInfo;
    public GameObject[] hero3dInfo;
    public GameObject[] moshiTextInfo;
    public GameObject duizhanInfo;
    public GameObject[] long3d;
    public GameObject[] duizhanUI;
    public GameObject levelInfo;

    public bool moxingOK = false;
    public GameObject moxingCamera;
    public Text lianwang;

    /// <summary>
    /// Arguments for the downPiPeiHead message. Whoever queues that message sets these first,
    /// because messageLobby reads them only when it handles the entry, which can be one or more
    /// frames later. An empty Suid makes the handler do nothing.
    /// </summary>
    public static bool downHead_piPeiOpen = false;
    public static string downHead_Suid = "";
    public static string downHead_Iuid = "";
    public static string downHead_type = "";

    //个人信息
    public Image head;
    public Text myName;
    public Text myLv;
    public Text myDuanwei;
    public Text myExp;
    public Image myExpTiao;
    public Text myPower;
    public GameObject[] xinhao;
    public GameObject[] xinhao1;
    public GameObject[] xinhao2;
    public GameObject[] xinhao3;
    public Text duizhanPower;

    //排名
    public Sprite[] paimingKuang;
    public Sprite[] paimingBgSprite;
    public Scrollbar paimingScrollbar;
    public Text myRank;

    public Transform allPaihangPrefabsParent;
    public GameObject allPaihangPrefabs;
    public Sprite[] allPaihangTopSprite;
    public GameObject allPaihangPanel;
    public Transform allPaihangObj;
    public Sprite[] allPaimingBgSprite; //allPaihangPrefabs
    public Sprite[] allPaimingSprite;
    public Scrollbar allPaimingScrollbar;
    public Image allPaihangMyHead;
    public Text allPaihangMyRank;
    public Text allPaihangMyName;
    public Text allPaihangMyShenglv;
    public Text allPaihangMyJifen;
    public Text allPaihangMyLv;
    public Image allPaihangTop;
    /// <summary>
    /// -1 means no list is built. setAllPaihangType returns early when asked for the type already
    /// shown, and closeAllPaihang1 puts this back to -1 so the next open rebuilds the rows.
    /// </summary>
    public int allPaihangType = -1;
    public GameObject allPaihangShijie;
    public GameObject allPaihangHaoyou;
    /// <summary>
    /// Set to 0 when Start requests the world ranking and to 1 when openAllPaihang has to fetch it
    /// before it can open, so it records which request was made last.
    /// </summary>
    public int paihangType;
    /// <summary>
    /// Rows of the full ranking panel, in the same order as the rank list they were built from, so
    /// openPaihangInfo and getAllPaihangImage can use one index for both.
    /// </summary>
    private List<GameObject> allPaihangList = new List<GameObject>();

    /// <summary>
    /// Handled first-in first-out by act_message, one entry per Update; OnDestroy empties it.
    /// </summary>
    public List<MessageLobby> messages_lobby = new List<MessageLobby>(); // 主线程消息队列、
    public enum MessageLobby
    {
        closeGameInfo,
        startGame,
        closeRoom,
        startDaoJiShiPiPei,
        downPiPeiHead,
        onlineState,
        battle_waitFristSendMessage,
    }

    //详细
    public GameObject paihangInfoPanel;

    /// <summary>
    /// Head images of the lobby's short ranking, built by addPaihangPrefabs; setMyPaiHangHead and
    /// getPaihangImage pair index i with GameData.rankWorld_menu[i].
    /// </summary>
    public List<GameObject> paihangList = new List<GameObject>();

    public GameObject putong;//普通关卡
    public GameObject jingying;//精英关卡
    public Sprite[] levelBgSprite;//图片背景
    public Sprite[] levelKuangSprite;//关卡外边框
    public Sprite[] levelLongSprite;//龙
    public Sprite[] levelRenSprite;//人
    public Sprite[] levelNameSprite;//名称的图片
    public Text danjiPower;

    public Transform paihangPrefabsParent;
    public GameObject paihangPrefabs;

    public Transform levelPrefabsParent;
    public GameObject levelPrefabs;
    public Scrollbar levelScrollbar;

    //红点
    public GameObject[] hongdian;
    /// <summary>
    /// Shows or hides one red-dot marker by index; type must be inside the hongdian array.
    /// </summary>
    public void setHongdian(int type, bool boo)
    {
        hongdian[type].SetActive(boo);
    }


    public GameObject[] libaoButton;
    public Text[] goldText; 
    public Text[] diamondText;

    /// <summary>
    /// Amounts waiting to be credited when the lobby initialises. init passes each positive value
    /// to Gold.Instance.setGold or Diamond.Instance.setDiamond and then zeroes it, so a reward is
    /// applied only once.
    /// </summary>
    public static int addGold = 0;
    public static int addDiamond = 0;
    /// <summary>
    /// Writes the same gold and diamond figures into every paired label. goldText and diamondText
    /// are walked with one index, so diamondText needs at least as many entries as goldText.
    /// </summary>
    public void setGold(int num1, int num2)
    {
        for (int i = 0; i < goldText.Length; i++)
        {
            goldText[i].text = num1.ToString();
            diamondText[i].text = num2.ToString();
        }
    }

    public bool openHaoyou = false;
    public bool shenqingliebiaoBoo = false;
    public static int kongjianID;
    public bool openHaoyouduizhan = false;
    public bool isCreatRoomSucceed = false;
    /// <summary>
    /// Hides the gift buttons for packs already bought. A positive shouchonglibao hides lobby
    /// buttons 0, 2, 4 and 6 plus the shouchongButton on each other panel; a positive zhanshenlibao
    /// hides buttons 1, 3, 5 and 7 plus each panel's zhanshenButton. Panels whose Instance is null
    /// are skipped, so calling this again later also reaches the panels open at that moment.
    /// libaoButton needs eight entries.
    /// </summary>
    public void setLibaoButton()
    {
        //礼包
        if (GameData.shouchonglibao > 0)
        {
            libaoButton[0].SetActive(false);
            libaoButton[2].SetActive(false);
            libaoButton[4].SetActive(false);
            libaoButton[6].SetActive(false);
            if (chengjiuScript.Instance != null)
            {
                chengjiuScript.Instance.shouchongButton.SetActive(false);
            }
            if (haoyouScript.Instance != null)
            {
                haoyouScript.Instance.shouchongButton.SetActive(false);
            }
            if (haoyouduizhanScript.Instance != null)
            {
                haoyouduizhanScript.Instance.shouchongButton.SetActive(false);
            }
            if (KongJianPannelInit.Instance != null)
            {
                KongJianPannelInit.Instance.shouchongButton.SetActive(false);
            }
            if (renwuScript.Instance != null)
            {
                renwuScript.Instance.shouchongButton.SetActive(false);
            }
            if (ContentCtr.Instance != null)
            {
                ContentCtr.Instance.shouchongButton.SetActive(false);
            }
        }
        if (GameData.zhanshenlibao > 0)
        {
            libaoButton[1].SetActive(false);
            libaoButton[3].SetActive(false);
            libaoButton[5].SetActive(false);
            libaoButton[7].SetActive(false);
            if (chengjiuScript.Instance != null)
            {
                chengjiuScript.Instance.zhanshenButton.SetActive(false);
            }
            if (haoyouScript.Instance != null)
            {
                haoyouScript.Instance.zhanshenButton.SetActive(false);
            }
            if (haoyouduizhanScript.Instance != null)
            {
                haoyouduizhanScript.Instance.zhanshenButton.SetActive(false);
            }
            if (KongJianPannelInit.Instance != null)
            {
                KongJianPannelInit.Instance.zhanshenButton.SetActive(false);
            }
            if (renwuScript.Instance != null)
            {
                renwuScript.Instance.zhanshenButton.SetActive(false);
            }
            if (ContentCtr.Instance != null)
            {
                ContentCtr.Instance.zhanshenButton.SetActive(false);
            }
        }
    }

    public GameObject[] yindao;
    public bool kongjianBoo = false;

    /// <summary>
    /// Static, so it outlives a reload of the lobby scene. Once init has checked for a gift popup
    /// it becomes 1, whether or not a popup opened, and later lobby loads in the same run skip the
    /// offer.
    /// </summary>
    static int libaoIndex = 0;


    /// <summary>
    /// Registers this component as the singleton before any Start runs. Calling daojishiStart here
    /// only creates the countdown enumerator. Its body, including the reset of
    /// isGetMessage80011Exit, runs only when a caller starts iEnumerator as a coroutine.
    /// </summary>
    public void Awake()
    {
        _instance = this;
        iEnumerator = daojishiStart();
    }


    static bool isFristPing = true;

    void Start()
    {
        if (isFristPing)
        {
            isFristPing = false;
        }
        // The labels show the server totals from the login data before init runs.
        setGold(LoginManage.Instant.loginData.wealth, LoginManage.Instant.loginData.diamond);

        // Clears battle state left from an earlier match before any lobby action can start a new
        // one.
        BattleManage.Instant.ResetBattle();

        // Queued rather than sent here: the first Update passes it to messageLobby, which resets
        // the matching state and reports the player's lobby state to the server.
        messages_lobby.Add(MessageLobby.onlineState);

        paihangType = 0;
        // Started on MyHttp's component, so the request runs independently of this lobby object.
        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetWordRankingList(LoginManage.Instant.suid, 0));

        //开启组装陀螺，请求玩家拥有的陀螺和碎片
        if (LoadingHUDControl.fanhui)
        {
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetToupieList(LoginManage.Instant.suid));
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetTuopieChip(LoginManage.Instant.suid));
            // Cleared so only the first lobby load after LoadingHUDControl sets the flag repeats
            // these two requests.
            LoadingHUDControl.fanhui = false;
        }

        // Only the difference goes to the animated counters. For example, wealth 500 against a
        // local gold of 450 passes 50 to setGold1; equal values skip the call.
        if (LoginManage.Instant.loginData.wealth != GameData.gold)
        {
            Gold.Instance.setGold1(LoginManage.Instant.loginData.wealth - GameData.gold);
        }
        if (LoginManage.Instant.loginData.diamond != GameData.diamond)
        {
            Diamond.Instance.setDiamond1(LoginManage.Instant.loginData.diamond - GameData.diamond);
        }

        init();

        // The reconnect path runs only in network mode. HttpData.isRestartGame is cleared before
        // zhunbeijiuxu is called, so a later lobby load does not repeat it.
        if (!FrameworkInit.Instance.isSingleGame)
        {
            lianwang.text = "联网";

            //断线重连
            if (HttpData.isRestartGame)
            {
                HttpData.isRestartGame = false;
                Pipeifangjian.Instance.zhunbeijiuxu();
            }
        }
        else
        {
            lianwang.text = "单机";
        }
        isCreatRoomSucceed = false;
    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On Android, while matching (state 1), the back key only shows a tip. Otherwise
                // an open shop is closed and the scene returns to the start screen.
                if (Pipeifangjian.Instance.pipeizhuangtai == 1)
                {
                    MyTips.Instance.openTips("正在匹配，请稍后");
                }
                else
                {
                    if (Shop.Instance.shopPlane.activeSelf)
                    {
                        Shop.Instance.closeShop1();
                    }
                    back();
                }
            }
        }
        // Handles at most one queued lobby message per frame.
        act_message();

        //好友邀请
        InvitationManager.Instant.updata();
    }

    /// <summary>
    /// Lays out the lobby once, from Start, in this order: gift buttons, music, static data,
    /// profile texts, red dots, pending rewards and the entry animation. It then runs any page
    /// redirect, the staggered background requests, the tutorial step and finally a pending grading
    /// result.
    /// </summary>
    void init()
    {
        //礼包
        setLibaoButton();

        FrameworkInit.isGameFight = false;
        if (!StartHUDControl.musicOpen)
        {
            Music.Instance().playMusic("MainScene");
        }

        GameData.initInfo();
        rand = new System.Random();

        //异步加载头像
        StartCoroutine( getHead());

        myName.text = LoginManage.Instant.loginData.name;
        myLv.text = GameData.Instance.getDuanwei(LoginManage.Instant.loginData.grading);
        myDuanwei.text = GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading) + "";
        myExp.text = LoginManage.Instant.loginData.surplusintegral + "/" + LoginManage.Instant.loginData.arenaintegralMax;
        // Fill ratio of the score bar. For example, 30 of 120 points gives 0.25; the multiply by
        // 1.0f makes the division floating-point, since integer division would give 0.
        myExpTiao.fillAmount = LoginManage.Instant.loginData.surplusintegral * 1.0f / LoginManage.Instant.loginData.arenaintegralMax;
        // The same getPower value feeds both the network-mode label and the single-player label.
        myPower.text = "战斗力：" + getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData());
        danjiPower.text = getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData()) + "";

        // All red dots are hidden first, and each flag below that is still under 1 turns its dot
        // back on. Dot 7 is shared: it shows when either the avatar upload (dot 5) or the nickname
        // change (dot 6) is still pending.
        for (int i = 0; i < hongdian.Length; i++)
        {
            setHongdian(i, false);
        }
        if (GameData.baifangGM < 1)
        {
            setHongdian(0, true);
        }
        if (GameData.shangchuantouxiang < 1)
        {
            setHongdian(5, true);
            setHongdian(7, true);
        }
        if (GameData.xiugainicheng < 1)
        {
            setHongdian(6, true);
            setHongdian(7, true);
        }

        // Credits the rewards parked in the static fields, then zeroes them so the next lobby load
        // does not credit them again.
        if (addGold > 0)
        {
            Gold.Instance.setGold(addGold);
            addGold = 0;
        }
        if (addDiamond > 0)
        {
            Diamond.Instance.setDiamond(addDiamond);
            addDiamond = 0;
        }

        uiCome();

        //检查是否需要切换到指定的页面
        if (GameData.Instance.ui_jindu >= 200)
        {
            // The redirect runs only once ui_jindu has reached 200. The checks are ordered:
            // qianghua, then zuzhuang, then danji, then a pending duel type. The first three clear
            // all three flags, so that redirect happens once. gameType stays set, so the duel view
            // reopens on each lobby load until closeDuizhan puts it back to -1.
            if (LoadingHUDControl.qianghua)
            {
                LoadingHUDControl.qianghua = false;
                LoadingHUDControl.zuzhuang = false;
                danji = false;

                openQianghua();
            }
            else if (LoadingHUDControl.zuzhuang)
            {
                LoadingHUDControl.qianghua = false;
                LoadingHUDControl.zuzhuang = false;
                danji = false;

                openZuzhuang();
            }
            else if (danji)
            {
                LoadingHUDControl.qianghua = false;
                LoadingHUDControl.zuzhuang = false;
                danji = false;
                openLevelInfo();
            }
            else if (gameType > -1)
            {
                openDuizhan();
            }


            // Offers the first-charge pack when it is unbought, otherwise the zhanshen pack when
            // that is unbought.
            if (libaoIndex == 0)
            {
                if (GameData.shouchonglibao == 0)
                {
                    GameData.openLibao(0);
                }
                else if (GameData.zhanshenlibao == 0)
                {
                    GameData.openLibao(1);
                }
                libaoIndex++;
            }
        }
        // The background requests start after the layout is done; httpSend spaces them half a
        // second apart.
        StartCoroutine(httpSend());
        showTask();


        // Runs only when a score change is pending. A nonzero isLvUp copies the new grading,
        // integral and cap into this component's fields and sends the grading update to the
        // server. Zero finishes the pending score and refreshes the score label and bar.
        if (GameData.Instance.ui_jindu >= 200 && GradingManager.Instant.isScore())
        {
            int isLvUp = GradingManager.Instant.isLvUp();
            if (isLvUp != 0)
            {
                grading = LoginManage.Instant.loginData.grading;
                surplusintegral = LoginManage.Instant.loginData.surplusintegral;
                arenaintegralMax = LoginManage.Instant.loginData.arenaintegralMax;
                Debug.Log("保存段位:" + grading + " " + surplusintegral + "/" + arenaintegralMax);
                GradingManager.Instant.serviceSend_upDataGrading();
            }
            else
            {
                GradingManager.Instant.addScoreFinish();
                myExp.text = LoginManage.Instant.loginData.surplusintegral + "/" + LoginManage.Instant.loginData.arenaintegralMax;
                myExpTiao.fillAmount = LoginManage.Instant.loginData.surplusintegral * 1.0f / LoginManage.Instant.loginData.arenaintegralMax;
            }
        }
    }

    #region 网络请求
    /// <summary>
    /// Each flag is set once its list window has been shown through openShop. When it is true,
    /// openShop opens the window directly instead of requesting the list again.
    /// </summary>
    public bool renwu = false;
    public bool chengjiu = false;
    public bool youjian = false;
    public bool jiangli = false;
    /// <summary>
    /// Spaces the list requests 0.5 s apart, so the last one starts about 2.5 s after the call. The
    /// first five run as coroutines of this lobby and stop if it is destroyed; the friend ranking
    /// request runs on MyHttp's component instead.
    /// </summary>
    IEnumerator httpSend()
    {
        StartCoroutine(MyHttp.Instance.GetMissionList());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MyHttp.Instance.GetChengJiuList());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MyHttp.Instance.GetSignList());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MyHttp.Instance.GetFriendRequestList());
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(MyHttp.Instance.GetEmailList());
        yield return new WaitForSeconds(0.5f);
        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetFirendRankingList());
    }

    #endregion


    #region 教学


    /// <summary>
    /// Hides every guide highlight. showTask calls it first, so only the highlight for the current
    /// step remains.
    /// </summary>
    public void closeTask()
    {
        for (int i = 0; i < yindao.Length; i++)
        {
            yindao[i].SetActive(false);
        }
    }
    /// <summary>
    /// Chooses how the current tutorial step starts. Steps 0, 1, 3, 7, 11, 15, 20, 50, 53, 56, 100,
    /// 101 and 105 first play a dialog scenario (ids 200 to 214) and show the highlight from its
    /// callback. The other listed steps show it at once, and any unlisted value, such as 200 or
    /// more, shows nothing. Steps 1, 20, 50, 53, 100 and 105 also log an analytics event.
    /// </summary>
    public void showTask()
    {
        closeTask();
        Debug.Log("GameData.Instance.ui_jindu===============" + GameData.Instance.ui_jindu);
        switch (GameData.Instance.ui_jindu)
        {
            case 0:
                ScenarioDele_YD scenarioDele = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(200, scenarioDele);
                break;
            case 1:
                TalkingDataControl.OnEvent(1, 0, 1);
                // At step 1 the lobby shows a power of 0; step 20 writes the real value back.
                myPower.text = "战斗力：0";
                ScenarioDele_YD scenarioDele1 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(201, scenarioDele1);
                break;
            case 2:
                showYindao();
                break;
            case 3:
                ScenarioDele_YD scenarioDele2 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(202, scenarioDele2);
                break;
            case 4:
                //引导盾牌
                showYindao();
                break;
            case 5:
                //引发陀螺
                showYindao();
                break;
            case 6:
                showYindao();
                break;
            case 7:
                ScenarioDele_YD scenarioDele3 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(204, scenarioDele3);
                break;
            case 8:
                showYindao();
                break;
            case 9:
                showYindao();
                break;
            case 10:
                showYindao();
                break;
            case 11:
                ScenarioDele_YD scenarioDele4 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(205, scenarioDele4);
                break;
            case 12:
                //强化历练
                showYindao();
                break;
            case 13:
                showYindao();
                break;
            case 14:
                showYindao();
                break;
            case 15:
                ScenarioDele_YD scenarioDele5 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(206, scenarioDele5);
                break;
            case 16:
                //铸造之变
                showYindao();
                break;
            case 17:
                showYindao();
                break;
            case 18:
                //手动强化
                showYindao();
                break;
            case 19:
                showYindao();
                break;
            case 20:
                TalkingDataControl.OnEvent(2, 0, 1);
                myPower.text = "战斗力：" + getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData());
                ScenarioDele_YD scenarioDele6 = () =>
              {
                  showYindao();
              };
                ScenarioManager_YD._Instance.ShowDialogScenario(207, scenarioDele6);
                break;
            case 21:
                showYindao();
                break;
            case 22:
                showYindao();
                break;
            case 50:
                TalkingDataControl.OnEvent(3, 0, 1);
                ScenarioDele_YD scenarioDele7 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(211, scenarioDele7);
                break;
            case 51:
                //手动强化
                showYindao();
                break;
            case 52:
                //历练功能
                showYindao();
                break;
            case 53:
                TalkingDataControl.OnEvent(5, 0, 1);
                ScenarioDele_YD scenarioDele8 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(209, scenarioDele8);
                break;
            case 54:
                //铸造之变
                showYindao();
                break;
            case 55:
                showYindao();
                break;
            case 56:
                ScenarioDele_YD scenarioDele9 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(210, scenarioDele9);
                break;
            case 57:
                //选择好友进行对战
                showYindao();
                break;
            case 58:
                //选择好友进行对战	确定对战
                showYindao();
                break;
            case 100:
                TalkingDataControl.OnEvent(4, 0, 1);
                ScenarioDele_YD scenarioDele10 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(212, scenarioDele10);
                break;
            case 101:
                ScenarioDele_YD scenarioDele11 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(213, scenarioDele11);
                break;
            case 102:
                showYindao();
                break;
            case 103:
                showYindao();
                break;
            case 104:
                showYindao();
                break;
            case 105:
                TalkingDataControl.OnEvent(6, 0, 1);
                ScenarioDele_YD scenarioDele12 = () =>
                {
                    showYindao();
                };
                ScenarioManager_YD._Instance.ShowDialogScenario(214, scenarioDele12);
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Maps the step to the object to reveal. Several steps share an index: steps 3, 5, 7, 9, 11,
    /// 13, 15 and 17 all show yindao[3]. Steps 4, 8, 12 and 16 build a part tip window instead,
    /// with types 0 to 3. The highest index used is 20, so yindao needs at least 21 entries.
    /// </summary>
    void showYindao()
    {
        switch (GameData.Instance.ui_jindu)
        {
            case 0:
                yindao[0].SetActive(true);
                break;
            case 1:
                MyTips.Instance.openTips(yindao[1].transform.parent, "组装陀螺功能已解锁");
                yindao[1].SetActive(true);
                break;
            case 2:
                yindao[2].SetActive(true);
                break;
            case 3:
                yindao[3].SetActive(true);
                break;
            case 4:
                //引导盾牌
                openYindaoTishi(0);
                break;
            case 5:
                yindao[3].SetActive(true);
                break;
            case 6:
                yindao[4].SetActive(true);
                break;
            case 7:
                yindao[3].SetActive(true);
                break;
            case 8:
                openYindaoTishi(1);
                break;
            case 9:
                yindao[3].SetActive(true);
                break;
            case 10:
                yindao[5].SetActive(true);
                break;
            case 11:
                yindao[3].SetActive(true);
                break;
            case 12:
                //强化历练
                openYindaoTishi(2);
                break;
            case 13:
                yindao[3].SetActive(true);
                break;
            case 14:

                yindao[6].SetActive(true);
                break;
            case 15:
                yindao[3].SetActive(true);
                break;
            case 16:
                //铸造之变
                openYindaoTishi(3);
                break;
            case 17:
                yindao[3].SetActive(true);
                break;
            case 18:
                //手动强化
                yindao[7].SetActive(true);
                break;
            case 19:
                yindao[10].SetActive(true);
                break;
            case 20:
                yindao[8].SetActive(true);
                break;
            case 21:
                yindao[0].SetActive(true);
                break;
            case 22:
                yindao[9].SetActive(true);
                break;
            case 50:
                yindao[1].SetActive(true);
                break;
            case 51:
                //手动强化
                yindao[7].SetActive(true);
                break;
            case 52:
                //历练功能
                yindao[11].SetActive(true);
                break;
            case 53:
                yindao[12].SetActive(true);
                break;
            case 54:
                //铸造之变
                yindao[8].SetActive(true);
                break;
            case 55:
                yindao[13].SetActive(true);
                break;
            case 56:
                yindao[14].SetActive(true);
                break;
            case 57:
                //选择好友进行对战
                yindao[15].SetActive(true);
                break;
            case 58:
                //选择好友进行对战	确定对战
                yindao[16].SetActive(true);
                break;
            case 100:
                yindao[17].SetActive(true);
                break;
            case 101:
                yindao[18].SetActive(true);
                break;
            case 102:
                yindao[19].SetActive(true);
                break;
            case 103:
                yindao[20].SetActive(true);
                break;
            case 104:
                yindao[19].SetActive(true);
                break;
            case 105:
                yindao[8].SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Builds the part tip window under the parent of yindao[3] and fills it from row 0 of one part
    /// table: type 0 uses xinObj, 1 kuiObj, 2 zuoObj and 3 jianObj. Under child 0/0 of the window,
    /// child 0 is the icon, 1 the name, 2 the stat line, 3 holds the price text and 4 the info
    /// text. Types 2 and 3 hide the info text.
    /// </summary>
    void openYindaoTishi(int type)
    {
        string str = "";
        GameObject go = NewWindow("Prefabs/UI/yindao/yindaoTishi", 1, yindao[3].transform.parent);
        switch (type)
        {
            case 0:
                go.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.lingjianXin[0];
                go.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[0].Name + "";
                go.transform.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[0].Price + "";
                go.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[0].Info + "";

                // The stat line lists each positive stat in the order life, attack, defence,
                // speed, burst, with a full-width comma before every entry except the first. For
                // example, Hp 100, Att 0 and Def 20 give 生命+100，防御+20. Stats of 0 or less are left
                // out, so an all-zero row leaves the line empty.
                if (GameData.Instance.xinObj.dataArray[0].Hp > 0)
                {
                    str += ("生命+" + GameData.Instance.xinObj.dataArray[0].Hp);
                }
                if (GameData.Instance.xinObj.dataArray[0].Att > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，攻击+" + GameData.Instance.xinObj.dataArray[0].Att);
                    }
                    else
                    {
                        str += ("攻击+" + GameData.Instance.xinObj.dataArray[0].Att);
                    }
                }
                if (GameData.Instance.xinObj.dataArray[0].Def > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，防御+" + GameData.Instance.xinObj.dataArray[0].Def);
                    }
                    else
                    {
                        str += ("防御+" + GameData.Instance.xinObj.dataArray[0].Def);
                    }
                }
                if (GameData.Instance.xinObj.dataArray[0].Spd > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，速度+" + GameData.Instance.xinObj.dataArray[0].Spd);
                    }
                    else
                    {
                        str += ("速度+" + GameData.Instance.xinObj.dataArray[0].Spd);
                    }
                }
                if (GameData.Instance.xinObj.dataArray[0].Baofa > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，爆发+" + GameData.Instance.xinObj.dataArray[0].Baofa);
                    }
                    else
                    {
                        str += ("爆发+" + GameData.Instance.xinObj.dataArray[0].Baofa);
                    }
                }
                break;
            case 1:
                go.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.lingjianKui[0];
                go.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[0].Name + "";
                go.transform.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[0].Price + "";
                // The kui table's description comes from Info1, not Info.
                go.transform.GetChild(0).GetChild(0).GetChild(4).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[0].Info1 + "";

                if (GameData.Instance.kuiObj.dataArray[0].Hp > 0)
                {
                    str += ("生命+" + GameData.Instance.kuiObj.dataArray[0].Hp);
                }
                if (GameData.Instance.kuiObj.dataArray[0].Att > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，攻击+" + GameData.Instance.kuiObj.dataArray[0].Att);
                    }
                    else
                    {
                        str += ("攻击+" + GameData.Instance.kuiObj.dataArray[0].Att);
                    }
                }
                if (GameData.Instance.kuiObj.dataArray[0].Def > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，防御+" + GameData.Instance.kuiObj.dataArray[0].Def);
                    }
                    else
                    {
                        str += ("防御+" + GameData.Instance.kuiObj.dataArray[0].Def);
                    }
                }
                if (GameData.Instance.kuiObj.dataArray[0].Spd > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，速度+" + GameData.Instance.kuiObj.dataArray[0].Spd);
                    }
                    else
                    {
                        str += ("速度+" + GameData.Instance.kuiObj.dataArray[0].Spd);
                    }
                }
                if (GameData.Instance.kuiObj.dataArray[0].Baofa > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，爆发+" + GameData.Instance.kuiObj.dataArray[0].Baofa);
                    }
                    else
                    {
                        str += ("爆发+" + GameData.Instance.kuiObj.dataArray[0].Baofa);
                    }
                }
                break;
            case 2:
                go.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.lingjianZuo[0];
                go.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[0].Name + "";
                go.transform.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[0].Price + "";
                go.transform.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);

                if (GameData.Instance.zuoObj.dataArray[0].Hp > 0)
                {
                    str += ("生命+" + GameData.Instance.zuoObj.dataArray[0].Hp);
                }
                if (GameData.Instance.zuoObj.dataArray[0].Att > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，攻击+" + GameData.Instance.zuoObj.dataArray[0].Att);
                    }
                    else
                    {
                        str += ("攻击+" + GameData.Instance.zuoObj.dataArray[0].Att);
                    }
                }
                if (GameData.Instance.zuoObj.dataArray[0].Def > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，防御+" + GameData.Instance.zuoObj.dataArray[0].Def);
                    }
                    else
                    {
                        str += ("防御+" + GameData.Instance.zuoObj.dataArray[0].Def);
                    }
                }
                if (GameData.Instance.zuoObj.dataArray[0].Spd > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，速度+" + GameData.Instance.zuoObj.dataArray[0].Spd);
                    }
                    else
                    {
                        str += ("速度+" + GameData.Instance.zuoObj.dataArray[0].Spd);
                    }
                }
                if (GameData.Instance.zuoObj.dataArray[0].Baofa > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，爆发+" + GameData.Instance.zuoObj.dataArray[0].Baofa);
                    }
                    else
                    {
                        str += ("爆发+" + GameData.Instance.zuoObj.dataArray[0].Baofa);
                    }
                }
                break;
            case 3:
                go.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.lingjianJian[0];
                go.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[0].Name + "";
                go.transform.GetChild(0).GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[0].Price + "";
                go.transform.GetChild(0).GetChild(0).GetChild(4).gameObject.SetActive(false);

                if (GameData.Instance.jianObj.dataArray[0].Hp > 0)
                {
                    str += ("生命+" + GameData.Instance.jianObj.dataArray[0].Hp);
                }
                if (GameData.Instance.jianObj.dataArray[0].Att > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，攻击+" + GameData.Instance.jianObj.dataArray[0].Att);
                    }
                    else
                    {
                        str += ("攻击+" + GameData.Instance.jianObj.dataArray[0].Att);
                    }
                }
                if (GameData.Instance.jianObj.dataArray[0].Def > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，防御+" + GameData.Instance.jianObj.dataArray[0].Def);
                    }
                    else
                    {
                        str += ("防御+" + GameData.Instance.jianObj.dataArray[0].Def);
                    }
                }
                if (GameData.Instance.jianObj.dataArray[0].Spd > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，速度+" + GameData.Instance.jianObj.dataArray[0].Spd);
                    }
                    else
                    {
                        str += ("速度+" + GameData.Instance.jianObj.dataArray[0].Spd);
                    }
                }
                if (GameData.Instance.jianObj.dataArray[0].Baofa > 0)
                {
                    if (str.Length > 0)
                    {
                        str += ("，爆发+" + GameData.Instance.jianObj.dataArray[0].Baofa);
                    }
                    else
                    {
                        str += ("爆发+" + GameData.Instance.jianObj.dataArray[0].Baofa);
                    }
                }
                break;
            default:
                break;
        }

        go.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Text>().text = str;
    }
    #endregion

    #region 强化
    /// <summary>
    /// The qianghua and zuzhuang redirects both open the same top panel through openTuoluo; the
    /// variants ending in 1 go straight to the star-up and assembly views.
    /// </summary>
    void openQianghua()
    {
        tuoluolingjianScript.Instance.openTuoluo();
    }
    void openQianghua1()
    {
        tuoluolingjianScript.Instance.openUpStarOK();
    }
    #endregion
    #region 组装
    void openZuzhuang()
    {
        tuoluolingjianScript.Instance.openTuoluo();
    }
    void openZuzhuang1()
    {
        tuoluolingjianScript.Instance.openZuzhuang();
    }
    #endregion

    /// <summary>
    /// Empties the message queue as the lobby is torn down.
    /// </summary>
    public void OnDestroy()
    {
        messages_lobby.Clear();
    }

    /// <summary>
    /// Reads the oldest entry, handles it, then removes it. A message queued while handling lands
    /// behind it and waits for a later frame.
    /// </summary>
    void act_message()
    {
        if (messages_lobby.Count > 0)
        {
            MessageLobby message = messages_lobby[0];
            messageLobby(message);
            messages_lobby.RemoveAt(0);
        }
    }
    void messageLobby(MessageLobby message)
    {
        switch (message)
        {
            // This case only closes the battle socket. The lobby panels are restored by the public
            // closeGameInfo method, which this case does not call.
            case MessageLobby.closeGameInfo:
                SocketManage.battleClient.CloseClient();
                break;
            case MessageLobby.startGame:
                startGame();
                break;
            case MessageLobby.closeRoom:
                closeRoom();
                break;
            case MessageLobby.startDaoJiShiPiPei:
                //开始匹配倒计时
                Pipeifangjian.Instance.kaishipipei1();
                break;

            case MessageLobby.downPiPeiHead:
                //开始下载匹配放假好友头像
                if (!downHead_Suid.Equals(""))
                {
                    MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(downHead_Suid, downHead_Iuid, downHead_type));
                }
                break;
            case MessageLobby.onlineState:
                //游戏大厅 state=1
                if (Pipeifangjian.Instance != null)
                {
                    Pipeifangjian.Instance.pipeizhuangtai = 0;
                }
                // The message text is the player's suid and 1 joined by a comma, for example
                // 1001,1. The matching state is reset first only when the matching panel's
                // Instance exists.
                string strText = "" + LoginManage.Instant.loginData.suid + "," + 1;
                SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_ChangeMyState, strText);
                break;
            case MessageLobby.battle_waitFristSendMessage:
                MyHttp.Instance.StartCoroutine(MyHttp.Instance.battleClient_waitSendFristMessage());
                break;
            default:
                break;
        }
    }

    //异步加载头像
    IEnumerator getHead()
    {
        // Checks once a second, and the first check comes only after the first wait. A portrait
        // string shorter than 3 characters is a built-in avatar index parsed into headSprite, so
        // "4" selects headSprite[4]. A longer one is a downloaded avatar, and the loop keeps
        // polling until LoginManage has its sprite.
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (LoginManage.Instant.loginData.portrait.Length < 3)
            {
                head.sprite = GameData.Instance.headSprite[int.Parse(LoginManage.Instant.loginData.portrait)];
                break;
            }
            else if (LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait) != null && LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait).spriteImage != null)
            {
                head.sprite = LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait).spriteImage;
                break;
            }
        }

    }

    /// <summary>
    /// Replays the lobby entrance. Each panel is first moved off its rest spot and then tweened
    /// back over 0.5 s: top from y 40 to -35.499, bottom from -40 to 33.001, left from x -50 to 39.
    /// The two 3D button children slide to fixed local points. Setting the start position before
    /// each tween lets every close method call this to play the slide again.
    /// </summary>
    public void uiCome()
    {
        LoadObj.Instance.load();

        topPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 40);
        bottomPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -40);
        topPanel.GetComponent<RectTransform>().DOAnchorPosY(-35.499f, 0.5f);
        bottomPanel.GetComponent<RectTransform>().DOAnchorPosY(33.001f, 0.5f);

        leftPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
        leftPanel.GetComponent<RectTransform>().DOAnchorPosX(39f, 0.5f);

        tuoluolingjianScript.Instance.anniutuoluo3d.transform.GetChild(0).localPosition = new Vector2(5.67f, -5.14f);
        tuoluolingjianScript.Instance.anniutuoluo3d.transform.GetChild(0).DOLocalMove(new Vector2(-3.69f, -0.92f), 0.5f);
        tuoluolingjianScript.Instance.anniutuoluo3d.transform.GetChild(1).localPosition = new Vector2(5.75f, -3.96f);
        tuoluolingjianScript.Instance.anniutuoluo3d.transform.GetChild(1).DOLocalMove(new Vector2(-3.6f, 0.26f), 0.5f);
    }

    void uiOut()
    {
    }

    public void showInfo(int type)
    {
    }

    #region 对战
    /// <summary>
    /// 游戏类型0为1v1
    /// </summary>
    public static int gameType = -1;
    public bool openDuizhanBoo = false;
    public void openDuizhan()
    {
        // closeLevelInfo runs first, re-enabling the lobby panels and playing its close sound. The
        // lines after it hide those panels again, so this order leaves the duel view as the only
        // one shown.
        closeLevelInfo();

        Music.Instance().playSound("SureButton");
        duizhanInfo.SetActive(true);
        duizhanPower.text = getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData()) + "";
        // long3d and duizhanUI share one index, so duizhanUI needs at least as many entries as
        // long3d.
        for (int i = 0; i < long3d.Length; i++)
        {
            long3d[i].SetActive(true);
            duizhanUI[i].SetActive(true);
        }
        topPanel.SetActive(false);
        moshiInfo.SetActive(false);
        for (int i = 0; i < hero3dInfo.Length; i++)
        {
            hero3dInfo[i].SetActive(false);
        }
        for (int i = 0; i < moshiTextInfo.Length; i++)
        {
            moshiTextInfo[i].SetActive(false);
        }
        leftPanel.SetActive(false);

        //引导
        if (GameData.Instance.ui_jindu == 55)
        {
            // Each guide check moves the step forward by one and reruns showTask, so the highlight
            // follows the player's click.
            GameData.Instance.ui_jindu = 56;
            Instance.showTask();
        }
    }
    /// <summary>
    /// Refused with a tip while matching. Otherwise it replays the entrance, restores the lobby
    /// panels and sets gameType to -1 so init no longer redirects to the duel view. It then sets
    /// the short ranking's scrollbar to 1 after 0.1 s through setPaihangValue.
    /// </summary>
    public void closeDuizhan()
    {
        Music.Instance().playSound("CloseButton");
        if (Pipeifangjian.Instance.pipeizhuangtai == 1)
        {
            MyTips.Instance.openTips("正在匹配，请稍后");
            return;
        }
        uiCome();

        duizhanInfo.SetActive(false);
        gameType = -1;
        for (int i = 0; i < long3d.Length; i++)
        {
            long3d[i].SetActive(false);
            duizhanUI[i].SetActive(false);
        }
        topPanel.SetActive(true);
        moshiInfo.SetActive(true);
        for (int i = 0; i < hero3dInfo.Length; i++)
        {
            hero3dInfo[i].SetActive(true);
        }
        for (int i = 0; i < moshiTextInfo.Length; i++)
        {
            moshiTextInfo[i].SetActive(true);
        }
        leftPanel.SetActive(true);

        StartCoroutine(setPaihangValue());
    }

    /// <summary>
    /// Stores the chosen mode in gameType before the friend-battle panel is built, so the
    /// countdown, which indexes per-mode arrays with gameType, sees the new value. Refused while
    /// matching. Step 56 advances to 57.
    /// </summary>
    public void openGameInfo(int type)
    {
        Music.Instance().playSound("SureButton");
        Debug.Log("Pipeifangjian.Instance.pipeizhuangtai=============" + Pipeifangjian.Instance.pipeizhuangtai);
        if (Pipeifangjian.Instance.pipeizhuangtai == 1)
        {
            MyTips.Instance.openTips("正在匹配，请稍后");
            return;
        }
        gameType = type;
        openHaoyouduizhan = true;
        NewWindow("Prefabs/UI/haoyouduizhan/haoyouduizhan_panel", 0);

        //引导
        if (GameData.Instance.ui_jindu == 56)
        {
            GameData.Instance.ui_jindu = 57;
            Instance.showTask();
        }
    }

    /// <summary>
    /// Restores every lobby panel, including the bottom one, and resets the matching panel through
    /// Pipeifangjian.Instance.init; refused while matching.
    /// </summary>
    public void closeGameInfo()
    {
        if (Pipeifangjian.Instance.pipeizhuangtai == 1)
        {
            MyTips.Instance.openTips("正在匹配，请稍后");
            return;
        }
        topPanel.SetActive(true);
        bottomPanel.SetActive(true);
        leftPanel.SetActive(true);
        StartCoroutine(setPaihangValue());
        moshiInfo.SetActive(true);
        for (int i = 0; i < hero3dInfo.Length; i++)
        {
            hero3dInfo[i].SetActive(true);
        }
        for (int i = 0; i < moshiTextInfo.Length; i++)
        {
            moshiTextInfo[i].SetActive(true);
        }
        Pipeifangjian.Instance.init();
    }

    #endregion

    #region 关卡
    /// <summary>
    /// Static flag set by levelNext. When it is true and ui_jindu is at least 200, the next init
    /// reopens the level list and clears it.
    /// </summary>
    public static bool danji = false;
    public GameObject levelInfiObj;
    /// <summary>
    /// At step 0 the list is skipped: level 0 starts at once through levelNext and the step becomes
    /// 1. Otherwise, unless matching, it closes the duel view, refreshes the map archive and opens
    /// the level list. Step 21 advances to 22 here.
    /// </summary>
    public void openLevelInfo()
    {
        if (GameData.Instance.ui_jindu == 0)
        {
            GameData.guanID = 0;
            GameData.Instance.ui_jindu = 1;
            levelNext();
            TalkingDataControl.OnEvent(0, 0, 1);
        }
        else
        {
            if (Pipeifangjian.Instance.pipeizhuangtai == 1)
            {
                MyTips.Instance.openTips("正在匹配，请稍后");
                return;
            }
            closeDuizhan();
            ArchiveManager.Instant.setMapArchive();
            openLevelOK();
            if (GameData.Instance.ui_jindu == 21)
            {
                GameData.Instance.ui_jindu = 22;
                showTask();
            }
        }
    }

    /// <summary>
    /// Hides the lobby panels and rebuilds the level rows for the difficulty last stored in
    /// GameData.levelType; setNandu also plays the confirm sound.
    /// </summary>
    public void openLevelOK()
    {
        levelInfo.SetActive(true);

        topPanel.SetActive(false);
        moshiInfo.SetActive(false);
        for (int i = 0; i < hero3dInfo.Length; i++)
        {
            hero3dInfo[i].SetActive(false);
        }
        for (int i = 0; i < moshiTextInfo.Length; i++)
        {
            moshiTextInfo[i].SetActive(false);
        }
        leftPanel.SetActive(false);
        setNandu(GameData.levelType);
    }
    public void closeLevelInfo()
    {
        Music.Instance().playSound("CloseButton");
        uiCome();

        levelInfo.SetActive(false);
        topPanel.SetActive(true);
        moshiInfo.SetActive(true);
        for (int i = 0; i < hero3dInfo.Length; i++)
        {
            hero3dInfo[i].SetActive(true);
        }
        for (int i = 0; i < moshiTextInfo.Length; i++)
        {
            moshiTextInfo[i].SetActive(true);
        }
        leftPanel.SetActive(true);

        StartCoroutine(setPaihangValue());
    }

    /// <summary>
    /// Rebuilds the level list for a difficulty and selects the next level to play. Type 0 reads
    /// mapArchive_PT and any other value reads mapArchive_JY. The pick is the count of cleared
    /// entries, capped at 7 when all 8 are cleared. For example, 3 cleared gives guanID 3 with the
    /// scrollbar at 0, 5 gives 5 with it at 1, and 8 gives 7 with it at 1.
    /// </summary>
    public void setNandu(int type)
    {
        Music.Instance().playSound("SureButton");
        for (int i = 0; i < levelPrefabsParent.childCount; i++)
        {
            Destroy(levelPrefabsParent.GetChild(i).gameObject);
        }
        // Destroy takes effect only at the end of the frame. Detaching removes the old rows from
        // the parent now, so childCount and GetChild see only the rows added below.
        levelPrefabsParent.DetachChildren();
        GameData.levelType = type;
        if (type == 0)
        {
            putong.SetActive(false);
            jingying.SetActive(true);
            // One row per entry in levelObj. Because guanID can reach 7, levelObj needs at least 8
            // rows for the GetChild call below.
            for (int i = 0; i < GameData.Instance.levelObj.dataArray.Length; i++)
            {
                addLevelPrefabs(i);
            }
            GameData.guanID = 0;
            if (ArchiveManager.Instant.mapArchive_PT.Count == 8)
            {
                GameData.guanID = 7;
                levelScrollbar.value = 1;
            }
            else
            {
                GameData.guanID = ArchiveManager.Instant.mapArchive_PT.Count;
                if (GameData.guanID < 4)
                {
                    levelScrollbar.value = 0;
                }
                else
                {
                    levelScrollbar.value = 1;
                }
            }
            // Child 10 of a level row is the marker that addLevelPrefabs hides on every row; only
            // the selected row shows it. The old rows were detached, so the new ones are in index order.
            levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(true);
        }
        else
        {
            putong.SetActive(true);
            jingying.SetActive(false);
            for (int i = 0; i < GameData.Instance.levelObj.dataArray.Length; i++)
            {
                addLevelPrefabs(i);
            }
            GameData.guanID = 0;
            if (ArchiveManager.Instant.mapArchive_JY.Count == 8)
            {
                GameData.guanID = 7;
                levelScrollbar.value = 1;
            }
            else
            {
                GameData.guanID = ArchiveManager.Instant.mapArchive_JY.Count;
                if (GameData.guanID < 4)
                {
                    levelScrollbar.value = 0;
                }
                else
                {
                    levelScrollbar.value = 1;
                }
            }
            levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Opens the level intro window for GameData.guanID at difficulty GameData.levelType. The mode
    /// label comes from singleSceneObj's Roomtype string parsed as an int: 0 is 1v1, 1 is 2v2, 2 is
    /// free-for-all, 3 is 1v2 and 4 is 2v1. Other values leave the label as the prefab has it.
    /// </summary>
    public void openLevelInfo1()
    {
        levelInfiObj = NewWindow("Prefabs/UI/level/GuanKaJianJie", 1);
        switch (int.Parse(GameData.Instance.singleSceneObj.dataArray[GameData.guanID].Roomtype[GameData.levelType]))
        {
            case 0:
                levelInfiObj.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "1v1";
                break;
            case 1:
                levelInfiObj.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "2v2";
                break;
            case 2:
                levelInfiObj.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "大乱斗";
                break;
            case 3:
                levelInfiObj.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "1v2";
                break;
            case 4:
                levelInfiObj.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = "2v1";
                break;
            default:
                break;
        }
        levelInfiObj.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Text>().text = "推荐战斗力：" + GameData.Instance.levelObj.dataArray[GameData.guanID].Tuijian[GameData.levelType];
        levelInfiObj.transform.GetChild(0).GetChild(5).GetChild(1).GetComponent<Text>().text = "当前战斗力：" + getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData());

        int passCount = 0;
        if (GameData.levelType == 0)
        {
            passCount = ArchiveManager.Instant.mapArchive_PT.Count;
        }
        else
        {
            passCount = ArchiveManager.Instant.mapArchive_JY.Count;
        }
        // A replay of a cleared level shows half the gold reward, hides the diamond reward and
        // moves the gold icon to (-30, -21.5). A first clear shows both full amounts. For example,
        // Addgold 100 shows x50 on a replay and x100 on a first clear.
        if (GameData.guanID < passCount)
        {
            levelInfiObj.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(-30f, -21.5f);
            levelInfiObj.transform.GetChild(0).GetChild(6).GetChild(0).GetChild(0).GetComponent<Text>().text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType] / 2;
            levelInfiObj.transform.GetChild(0).GetChild(6).GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            levelInfiObj.transform.GetChild(0).GetChild(6).GetChild(0).GetChild(0).GetComponent<Text>().text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType];
            levelInfiObj.transform.GetChild(0).GetChild(6).GetChild(1).GetChild(0).GetComponent<Text>().text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Adddiamond[GameData.levelType];
        }
    }

    /// <summary>
    /// Switches to single-player, prepares the single battle player and starts loading after
    /// startGame's delay. Setting danji to true makes the next lobby init reopen the level list. At
    /// step 22 it jumps to step 50, copies the local gold and diamond into the login data and
    /// uploads the new step.
    /// </summary>
    public void levelNext()
    {
        FrameworkInit.Instance.isSingleGame = true;
        BattleManage.Instant.SetSingleBattlePlayer();
        startGame();
        danji = true;
        if (GameData.Instance.ui_jindu == 22)
        {
            GameData.Instance.ui_jindu = 50;
            LoginManage.Instant.loginData.wealth = GameData.gold;
            LoginManage.Instant.loginData.diamond = GameData.diamond;
            StartCoroutine(MyHttp.Instance.UpTempoData(50));
        }
    }
    #endregion

    #region 资源寻找
    /// <summary>
    /// The first visit requests the zone data from the server. Once openKongjianOK(0) has set
    /// kongjianBoo, the panel opens directly without a new request.
    /// </summary>
    public void openYuanzheng()
    {
        Music.Instance().playSound("SureButton");

        if (!kongjianBoo)
            StartCoroutine(MyHttp.Instance.GetZoneData(LoginManage.Instant.loginData.suid, 0));
        else
            openKongjianOK(0);
    }

    /// <summary>
    /// Builds the zone panel and refreshes its sections. Type 0, the one openYuanzheng uses, marks
    /// the zone as loaded. Any other type clears that mark, so the next openYuanzheng requests
    /// again, and counts progress for task 3 and achievement 15. Step 100 becomes 101.
    /// </summary>
    public void openKongjianOK(int type)
    {
        if (GameData.Instance.ui_jindu == 100)
        {
            GameData.Instance.ui_jindu = 101;
            showTask();
        }
        GameObject go = NewWindow("Prefabs/UI/kongjian/kongjian_panel", 0);
        go.GetComponent<KongJianPannelInit>().setType(type);
        go.GetComponent<KongJianPannelInit>().updataRongyu();
        go.GetComponent<KongJianPannelInit>().updataTuoluo();
        go.GetComponent<KongJianPannelInit>().updataLiuyan();

        if (type == 0)
        {
            kongjianBoo = true;
        }
        else
        {
            kongjianBoo = false;
            GameData.Instance.setRenwu(3, 1);
            GameData.Instance.setChengjiu(15, 1);
        }
    }

    /// <summary>
    /// Seconds left in the match countdown. daojishiStart reads and decrements it once a second, so
    /// it must hold the starting value before that coroutine starts.
    /// </summary>
    public int daojishiTime;


    /// <summary>
    /// Stop request for daojishiStart. StopDaoJishiStart raises it, and it is cleared when the
    /// coroutine body starts.
    /// </summary>
    public bool isGetMessage80011Exit = false;
    /// <summary>
    /// Does not stop the coroutine itself. The loop sees the flag after its current one-second
    /// wait, then hides the waiting text and ends.
    /// </summary>
    public void StopDaoJishiStart()
    {
        Debug.Log("停止线程");
        isGetMessage80011Exit = true;
    }
    public IEnumerator iEnumerator;
    /// <summary>
    /// Counts down one second per loop and shows the value in the timer text for gameType.
    /// Random.Range with int bounds excludes the upper bound, so random is 6 or 7. When the count
    /// reaches it and this player owns the room, an AI-creation request with roomType|suid is sent.
    /// For example, starting from 15 with random 7, the request goes out after eight seconds.
    /// </summary>
    public IEnumerator daojishiStart()
    {
        isGetMessage80011Exit = false;
        int random = UnityEngine.Random.Range(6, 8);
        while (true)
        {
            Pipeifangjian.Instance.pipeiTimeText[gameType].text = daojishiTime + "";
            yield return new WaitForSeconds(1);
            Debug.Log("daojishiTime=" + daojishiTime);
            daojishiTime--;

            if (daojishiTime == random)
            {


                if (BattleManage.Instant.houseOwner.houseSuid.Equals(LoginManage.Instant.loginData.suid))
                {

                    string strText = "" + BattleManage.Instant.battleData.roomType + "|" + LoginManage.Instant.loginData.suid;
                    SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_AICREATE, strText);
                }
            }

            // The exit checks run in this order. At 0 the waiting text is hidden, a timeout is
            // reported and the matching state returns to 0. A stop request only hides the text. An
            // active success panel ends the loop without hiding anything. If no mode's matching
            // text is active, the loop simply ends.
            if (daojishiTime <= 0)
            {
                daojishiEnd();
                daojishiEnd_sendMessage();
                Pipeifangjian.Instance.pipeizhuangtai = 0;

                break;
            }
            else if (isGetMessage80011Exit)
            {
                daojishiEnd();
                break;
            }
            else if (Pipeifangjian.Instance.pipeichenggongPanel[gameType].activeSelf)
                break;
            else
            {
                bool boo = false;
                for (int i = 0; i < Pipeifangjian.Instance.pipeiText.Length; i++)
                {
                    if (Pipeifangjian.Instance.pipeiText[i].gameObject.activeSelf)
                    {
                        boo = true;
                        break;
                    }

                }
                if (!boo)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hides the waiting text for gameType unless the match-success panel for that mode is already
    /// showing.
    /// </summary>
    public void daojishiEnd()
    {
        if (!Pipeifangjian.Instance.pipeichenggongPanel[gameType].activeSelf)
        {
            Pipeifangjian.Instance.pipeiText[gameType].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Leaves the battle connection and reports the timeout as roomType|owner suid; this uses the
    /// room owner's id, not the local player's.
    /// </summary>
    private void daojishiEnd_sendMessage()
    {
        SocketManage.battleClient.ExitFight();
        string strText = "" + BattleManage.Instant.battleData.roomType + "|" + BattleManage.Instant.houseOwner.houseSuid;
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_TIMEOUT, strText);
    }

    #endregion

    #region 全服排名
    /// <summary>
    /// Static, so it survives lobby reloads. Once it is true, openAllPaihang opens the panel with
    /// whatever rows exist instead of requesting the world list.
    /// </summary>
    public static bool getPaihang = false;

    /// <summary>
    /// Polls once a second. Only an own world-rank entry with a portrait longer than 2 characters
    /// and a loaded sprite ends the loop and sets the summary head.
    /// </summary>
    public IEnumerator getMyPaihangHead()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            if (GameData.rankInWorld_mine.portrait.Length > 2 && GameData.rankInWorld_mine.sprite != null)
            {
                allPaihangMyHead.sprite = GameData.rankInWorld_mine.sprite;
                break;
            }
        }
    }

    /// <summary>
    /// Type 0 plays the popup sound. On the first type-0 open, with no rows built and no earlier
    /// fetch, it only starts the world ranking request with paihangType 1 and shows nothing yet.
    /// Otherwise it marks the list as fetched, slides the panel from x -248 to 248 over 0.5 s,
    /// builds the world rows and fills the player's own summary row.
    /// </summary>
    public void openAllPaihang(int type)
    {
        if (type == 0)
        {
            Music.Instance().playSound("Popup");
        }

        if (type == 0 && allPaihangPrefabsParent.childCount < 1 && !getPaihang)
        {
            paihangType = 1;
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetWordRankingList(LoginManage.Instant.suid, 1));
        }
        else
        {
            getPaihang = true;
            allPaihangPanel.SetActive(true);
            allPaihangObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(-248, 0);
            allPaihangObj.GetComponent<RectTransform>().DOAnchorPosX(248, 0.5f).SetEase(Ease.OutQuart);

            allPaihangPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(allPaihangPrefabsParent.GetComponent<RectTransform>().rect.width, 0);
            setAllPaihangType(0);
            StartCoroutine(setAllPaihangValue());

            // Rank numbers of four or more digits are drawn at 70% scale: 999 stays full size and
            // 1000 shrinks.
            if (GameData.rankInWorld_mine.top.ToString().Length < 4)
            {
                allPaihangMyRank.rectTransform.localScale = Vector2.one;
            }
            else
            {
                allPaihangMyRank.rectTransform.localScale = new Vector2(0.7f, 0.7f);
            }
            allPaihangMyRank.text = GameData.rankInWorld_mine.top + "";
            allPaihangMyName.text = GameData.rankInWorld_mine.name;
            allPaihangMyShenglv.text = GameData.rankInWorld_mine.winRate;
            allPaihangMyJifen.text = GameData.rankInWorld_mine.arenaintegral + "";
            allPaihangMyLv.transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(GameData.rankInWorld_mine.level);
            allPaihangMyLv.text = GameData.Instance.getDuanweiNum(GameData.rankInWorld_mine.level) + "";

            // Each summary field starts at x -87 and tweens to its column over 1 s, which gives
            // the row its slide-in.
            allPaihangMyName.rectTransform.anchoredPosition = new Vector2(-87, allPaihangMyName.rectTransform.anchoredPosition.y);
            allPaihangMyName.rectTransform.DOAnchorPosX(-28f, 1f);
            allPaihangMyShenglv.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-87, allPaihangMyShenglv.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
            allPaihangMyShenglv.transform.parent.GetComponent<RectTransform>().DOAnchorPosX(116, 1f);
            allPaihangMyJifen.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-87, allPaihangMyJifen.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
            allPaihangMyJifen.transform.parent.GetComponent<RectTransform>().DOAnchorPosX(116, 1f);
            allPaihangMyLv.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-87, allPaihangMyLv.transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
            allPaihangMyLv.transform.parent.GetComponent<RectTransform>().DOAnchorPosX(238, 1f);
        }
    }

    /// <summary>
    /// Switches the panel between the world list (0) and the friend list (any other id). Asking for
    /// the type already shown returns at once, with no rows rebuilt. Otherwise the header, tab
    /// objects and rows are replaced. The content height is reset to 0 and then grows again as
    /// addAllPaihangPrefabs adds each row.
    /// </summary>
    public void setAllPaihangType(int id)
    {
        if (allPaihangType == id)
        {
            return;
        }
        allPaihangType = id;
        if (id == 0)
        {
            allPaihangTop.sprite = allPaihangTopSprite[0];
            allPaihangShijie.SetActive(true);
            allPaihangHaoyou.SetActive(false);
        }
        else
        {
            allPaihangTop.sprite = allPaihangTopSprite[1];
            allPaihangShijie.SetActive(false);
            allPaihangHaoyou.SetActive(true);
        }
        for (int i = 0; i < allPaihangPrefabsParent.childCount; i++)
        {
            Destroy(allPaihangPrefabsParent.GetChild(i).gameObject);
        }

        allPaihangPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(allPaihangPrefabsParent.GetComponent<RectTransform>().rect.width, 0);
        if (id == 0)
        {
            allPaihangList.Clear();
            for (int i = 0; i < GameData.rankWorld_All.Count; i++)
            {
                addAllPaihangPrefabs(GameData.rankWorld_All[i], i);
            }
        }
        else
        {
            allPaihangList.Clear();
            for (int i = 0; i < GameData.rankFriend_All.Count; i++)
            {
                addAllPaihangPrefabs(GameData.rankFriend_All[i], i);
            }
        }
        StartCoroutine(setAllPaihangValue());
    }
    /// <summary>
    /// Slides the panel out to x -250 over 0.5 s; the teardown waits for the tween's completion
    /// callback.
    /// </summary>
    public void closeAllPaihang()
    {
        Music.Instance().playSound("Popup");
        allPaihangObj.GetComponent<RectTransform>().DOAnchorPosX(-250, 0.5f).SetEase(Ease.OutQuart).OnComplete(closeAllPaihang1);
    }
    /// <summary>
    /// Hides the panel, destroys its rows and sets allPaihangType to -1, so the next
    /// setAllPaihangType(0) rebuilds.
    /// </summary>
    void closeAllPaihang1()
    {
        allPaihangType = -1;
        allPaihangPanel.SetActive(false);
        for (int i = 0; i < allPaihangPrefabsParent.childCount; i++)
        {
            Destroy(allPaihangPrefabsParent.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Applies the scroll position a tenth of a second later instead of in the calling frame;
    /// setAllPaihangValue does the same after 0.01 s for the full list.
    /// </summary>
    public IEnumerator setPaihangValue()
    {
        yield return new WaitForSeconds(0.1f);
        paimingScrollbar.value = 1;
    }
    IEnumerator setAllPaihangValue()
    {
        yield return new WaitForSeconds(0.01f);
        allPaimingScrollbar.value = 1;
    }

    /// <summary>
    /// Type 0 takes the entry and its row's head image from the world list, and any other type from
    /// the friend list. id must index both the rank list and allPaihangList, which
    /// setAllPaihangType builds from the same list in the same order.
    /// </summary>
    public void openPaihangInfo(int type, int id)
    {
        Music.Instance().playSound("SureButton");

        paihangInfoPanel.SetActive(true);
        paihangInfoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();

        if (type == 0)
        {
            paihangInfoPanel.GetComponent<HeroScript>().initHero(GameData.rankWorld_All[id], allPaihangList[id].transform.GetChild(0).GetChild(10).GetComponent<Image>().sprite);
        }
        else
        {
            paihangInfoPanel.GetComponent<HeroScript>().initHero(GameData.rankFriend_All[id], allPaihangList[id].transform.GetChild(0).GetChild(10).GetComponent<Image>().sprite);
        }

    }

    public void closePaihangInfo()
    {

        Music.Instance().playSound("CloseButton");
        paihangInfoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();

    }

    #endregion

    /// <summary>
    /// Opens Shop's settings view for type, unless matching.
    /// </summary>
    public void openHelp(int type)
    {
        Music.Instance().playSound("SureButton");
        if (Pipeifangjian.Instance.pipeizhuangtai == 1)
        {
            MyTips.Instance.openTips("正在匹配，请稍后");
            return;
        }
        Shop.Instance.openShezhi(type);
    }

    /// <summary>
    /// Ids 0 and 1 open shop tabs. Ids 2 to 6 each lead to a list window. If the list has not been
    /// loaded yet, a pending-open flag is set and the request is started instead of opening
    /// anything here. If it has, the window opens at once. The confirm sound plays after the
    /// switch, so a call blocked by matching makes no sound.
    /// </summary>
    public void openShop(int id)
    {

        if (Pipeifangjian.Instance.pipeizhuangtai == 1)
        {
            MyTips.Instance.openTips("正在匹配，请稍后");
            return;
        }
        switch (id)
        {
            case 0:
                Shop.Instance.openShop(0);
                break;
            case 1:
                Shop.Instance.openShop(1);
                break;
            case 2:
                openHaoyouListBoo = true;
                if (!openHaoyou)
                {
                    StartCoroutine(MyHttp.Instance.GetFirendList());
                }
                else
                {
                    openHaoyouListOK();
                }
                break;
            case 3:
                openJiangli = true;
                if (!jiangli)
                {
                    StartCoroutine(MyHttp.Instance.GetSignList());
                }
                else
                {
                    openDengluOK();
                }
                break;
            case 4:
                if (!renwu)
                {
                    openRenwu = true;
                    StartCoroutine(MyHttp.Instance.GetMissionList());
                }
                else
                {
                    openRenwuOK();
                }
                break;
            case 5:
                if (!chengjiu)
                {
                    openChengjiu = true;
                    StartCoroutine(MyHttp.Instance.GetChengJiuList());
                }
                else
                {
                    openChengjiuOK();
                }
                break;
            case 6:
                if (!youjian)
                {
                    openYoujian = true;
                    StartCoroutine(MyHttp.Instance.GetEmailList());
                }
                else
                {
                    openYoujianOK();
                }
                break;
            default:
                break;
        }
        Music.Instance().playSound("SureButton");
    }

    public bool openHaoyouListBoo = false;
    /// <summary>
    /// Opens the friend window only when openShop set the pending flag, then clears it, so a friend
    /// list that arrives without a pending click opens nothing.
    /// </summary>
    public void openHaoyouListOK()
    {
        if (openHaoyouListBoo)
        {
            NewWindow("Prefabs/UI/haoyou/friend_panel", 0);
            openHaoyouListBoo = false;
        }
    }
    /// <summary>
    /// Marks the sign-in data as loaded, so the next openShop(3) opens the window directly.
    /// </summary>
    public void openDengluOK()
    {
        NewWindow("Prefabs/UI/qiandao/DayAward_panel", 1);
        jiangli = true;
    }

    /// <summary>
    /// Each of these methods opens its window, records that the list is loaded and clears its
    /// pending-open flag.
    /// </summary>
    public void openChengjiuOK()
    {
        NewWindow("Prefabs/UI/chengjiu/chengjiu_panel", 0);
        chengjiu = true;
        openChengjiu = false;
    }

    public void openRenwuOK()
    {
        NewWindow("Prefabs/UI/renwu/renwu_panel", 0);
        renwu = true;
        openRenwu = false;
    }

    public void openYoujianOK()
    {
        NewWindow("Prefabs/UI/youjian/Mail_panel", 0);
        youjian = true;
        openYoujian = false;
    }

    public bool openRenwu = false;
    public bool openChengjiu = false;
    public bool openJiangli = false;
    public bool openYoujian = false;
    private bool jiesan = false;
    /// <summary>
    /// Copies of the grading, integral and cap, taken in init just before the grading update is
    /// sent.
    /// </summary>
    public int grading;
    public int surplusintegral;
    public int arenaintegralMax;
    public void openLibao(int id)
    {
        GameData.openLibao(id);
    }

    /// <summary>
    /// Applies a new avatar to the lobby head, to the profile panel's head and to the first
    /// short-ranking row whose suid is the player's. paihangList[i] and rankWorld_menu[i] are
    /// treated as the same entry.
    /// </summary>
    public void setMyPaiHangHead(Sprite sprite)
    {
        head.sprite = sprite;
        gerenxinxiScript.Instance.myHead.sprite = sprite;
        for (int i = 0; i < paihangList.Count; i++)
        {
            if (GameData.rankWorld_menu[i].suid.Equals(LoginManage.Instant.suid))
            {
                paihangList[i].transform.GetComponent<Image>().sprite = sprite;
                break;
            }
        }
    }

    /// <summary>
    /// Clears the music flag and runs startGame1 0.1 s later. Invoke looks the method up by its
    /// name string, so renaming startGame1 also requires changing that string.
    /// </summary>
    public void startGame()
    {
        StartHUDControl.musicOpen = false;
        Invoke("startGame1", 0.1f);
    }
    private void startGame1()
    {
        // Guide progress below 3 is reset to 0. Both branches load LevelNet, and the second also
        // logs analytics. In network mode the key is gameType: events 15, 16 and 14 for types 0, 1
        // and 2, with the AI count. In single mode the key is difficulty and level, so levelType 1
        // with guanID 3 gives 1_3. The save runs after the load call in either branch.
        if (GameData.guideProgress < 3)
        {
            GameData.guideProgress = 0;
        }
        if (FrameworkInit.Instance.isShowGuide && GameData.guideProgress == 0)
        {
            LoadLevel.loadLevel("LevelNet");
        }
        else
        {
            LoadLevel.loadLevel("LevelNet");
            if (!FrameworkInit.Instance.isSingleGame)
            {
                int heroNum = BattleManage.Instant.getThisBattleAINum();

                switch (gameType)
                {
                    case 0:
                        TalkingDataControl.OnEvent(15, 9, heroNum);
                        break;
                    case 1:
                        TalkingDataControl.OnEvent(16, 9, heroNum);
                        break;
                    case 2:
                        TalkingDataControl.OnEvent(14, 9, heroNum);
                        break;
                    default:
                        break;
                }
                TalkingDataControl.onBegin("2_" + gameType);
            }
            else
            {
                TalkingDataControl.onBegin(GameData.levelType + "_" + GameData.guanID);
            }
        }

        SaveData.save();
    }

    /// <summary>
    /// Closes the match-success view and resets all battle data. At step 58 the guide goes back to
    /// step 56, so the friend-battle steps are shown again.
    /// </summary>
    public void closeRoom()
    {
        Pipeifangjian.Instance.closePipeichenggong();
        //关闭连接
        BattleManage.Instant.ResetBattleAllData();

        //引导推进
        if (GameData.Instance.ui_jindu == 58)
        {
            GameData.Instance.ui_jindu = 56;
            Instance.showTask();
        }
    }

    /// <summary>
    /// Every second, copies each downloaded portrait sprite (portrait longer than 2 characters)
    /// that has arrived into its short-ranking row. Built-in avatars are skipped here because
    /// addPaihangPrefabs already set them. The loop ends once no row is still waiting.
    /// </summary>
    public IEnumerator getPaihangImage()
    {
        bool end = true;
        while (true)
        {
            yield return new WaitForSeconds(1);
            end = true;
            if (Instance == null) break;
            Debug.Log("paihangList.Count==========" + paihangList.Count);
            for (int i = 0; i < paihangList.Count; i++)
            {
                if (GameData.rankWorld_menu[i].portrait.Length > 2)
                {
                    if (GameData.rankWorld_menu[i].sprite != null)
                    {
                        paihangList[i].transform.GetComponent<UnityEngine.UI.Image>().sprite = GameData.rankWorld_menu[i].sprite;
                    }
                    else
                    {
                        end = false;
                    }
                }
            }
            if (end)
            {
                break;
            }
        }

    }

    /// <summary>
    /// The same polling for the full ranking: it reads GameData.rankWorld_All and writes to the
    /// head image at child 0/10 of the allPaihangList rows. Those rows therefore have to be the
    /// world list's rows, in its order.
    /// </summary>
    public IEnumerator getAllPaihangImage()
    {
        bool end = true;
        while (true)
        {
            yield return new WaitForSeconds(1);
            end = true;
            for (int i = 0; i < GameData.rankWorld_All.Count; i++)
            {
                if (GameData.rankWorld_All[i].portrait.Length > 2)
                {
                    if (GameData.rankWorld_All[i].sprite != null)
                    {
                        allPaihangList[i].transform.GetChild(0).GetChild(10).GetComponent<UnityEngine.UI.Image>().sprite = GameData.rankWorld_All[i].sprite;
                    }
                    else
                    {
                        end = false;
                    }
                }
            }
            if (end)
            {
                break;
            }
        }


    }

    /// <summary>
    /// Loads the start scene by the name of LoadLevel.SceneName.StartHUD; Update calls this for the
    /// Android back key.
    /// </summary>
    public void back()
    {
        LoadLevel.loadNewLevel(LoadLevel.SceneName.StartHUD.ToString());
    }

    /// <summary>
    /// Adds one short-ranking entry, named by its position among the current children and scaled to
    /// 0.8. Ranks 1 to 3 use their own frame and badge sprites at index top-1 with the number text
    /// hidden. Rank 4 and above use the fourth sprites and print the number. The entry is appended
    /// to paihangList, whose index other methods pair with rankWorld_menu.
    /// </summary>
    public void addPaihangPrefabs(RankPlayer data)
    {
        GameObject go = (GameObject)GameObject.Instantiate(paihangPrefabs, Vector3.zero, Quaternion.identity);
        go.transform.name = paihangPrefabsParent.childCount + "";
        go.transform.parent = paihangPrefabsParent;
        go.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        go.GetComponent<RectTransform>().localPosition = Vector3.zero; ;
        if (data.portrait.Length < 3)
        {
            go.transform.GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(data.portrait)];
        }
        else
        {

            go.transform.GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(data.portrait);
        }
        if (data.top < 4)
        {
            go.transform.GetChild(0).GetComponent<Image>().sprite = paimingKuang[data.top - 1];
            go.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
            go.transform.GetChild(1).GetComponent<Image>().sprite = paimingBgSprite[data.top - 1];
            go.transform.GetChild(1).GetComponent<Image>().SetNativeSize();
        }
        else
        {
            go.transform.GetChild(0).GetComponent<Image>().sprite = paimingKuang[3];
            go.transform.GetChild(1).GetComponent<Image>().sprite = paimingBgSprite[3];
            go.transform.GetChild(1).GetComponent<Image>().SetNativeSize();
            go.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            go.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = data.top + "";
        }
        go.transform.GetChild(2).GetComponent<Text>().text = data.name;
        paihangList.Add(go);
    }

    /// <summary>
    /// Builds one full-ranking row under allPaihangPrefabsParent. The player's own entry, found by
    /// matching suid, gets the second background. A portrait under 3 characters indexes headSprite;
    /// a longer one is taken from HeadManager.
    /// </summary>
    public void addAllPaihangPrefabs(RankPlayer data, int id)
    {

        GameObject go = (GameObject)GameObject.Instantiate(allPaihangPrefabs, Vector3.zero, Quaternion.identity);
        go.transform.name = id + "";
        go.transform.parent = allPaihangPrefabsParent;
        go.transform.localScale = new Vector3(1, 1, 1);
        go.GetComponent<RectTransform>().localPosition = Vector3.zero; ;

        if (!data.suid.Equals(GameData.rankInWorld_mine.suid))
        {
            go.transform.GetChild(0).GetComponent<Image>().sprite = allPaimingBgSprite[0];
        }
        else
        {
            go.transform.GetChild(0).GetComponent<Image>().sprite = allPaimingBgSprite[1];
        }

        if (data.portrait.Length < 3)
        {
            go.transform.GetChild(0).GetChild(10).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(data.portrait)];
        }
        else
        {
            go.transform.GetChild(0).GetChild(10).GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(data.portrait);
        }
        go.transform.GetChild(0).GetChild(10).localScale = new Vector3(0.7f, 0.7f, 1);

        // Ranks 1 to 3 show a medal sprite at index top-1 (rank 1 uses index 0) and hide the
        // number. Later ranks show the number, shrunk to 70% from four digits on, with the plain
        // frame at index 3.
        if (data.top < 4)
        {
            go.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
            go.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = allPaimingSprite[data.top - 1];
            go.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            go.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().sprite = paimingKuang[data.top - 1];
        }
        else
        {
            go.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            go.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
            if (data.top.ToString().Length < 4)
            {
                go.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().localScale = Vector2.one;
            }
            else
            {
                go.transform.GetChild(0).GetChild(1).GetComponent<RectTransform>().localScale = new Vector2(0.7f, 0.7f);
            }
            go.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = data.top + "";
            go.transform.GetChild(0).GetChild(10).GetChild(0).GetComponent<Image>().sprite = paimingKuang[3];
        }
        go.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = data.name;
        go.transform.GetChild(0).GetChild(3).GetChild(0).GetComponent<Text>().text = data.winRate;
        go.transform.GetChild(0).GetChild(4).GetChild(0).GetComponent<Text>().text = data.arenaintegral + "";
        go.transform.GetChild(0).GetChild(5).GetComponent<Text>().text = GameData.Instance.getDuanwei(data.level);
        go.transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(data.level) + "";

        // Skin data is read by position: index 3 sets the jian sprite, 2 the zuo sprite, 1 the kui
        // sprite and 0 the xin sprite.
        go.transform.GetChild(0).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.jianSprite[data.getSkinData()[3]];
        go.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.zuoSprite[data.getSkinData()[2]];
        go.transform.GetChild(0).GetChild(6).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.kuiSprite[data.getSkinData()[1]];
        go.transform.GetChild(0).GetChild(6).GetChild(2).GetComponent<Image>().sprite = GameData.Instance.xinSprite[data.getSkinData()[0]];

        // Child 7 and child 8 each hold five star icons: the child itself plus its first four
        // children. Every icon of child 7 gets the advance sprite, and every icon of child 8 the
        // sprite three places further on. The next loop shows only the first starLevel icons of
        // child 8; for example, starLevel 2 shows child 8 and its child 0 and hides children 1 to
        // 3.
        for (int i = 0; i < 5; i++)
        {
            if (i == 0)
            {
                go.transform.GetChild(0).GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[(int)data.advance];
                go.transform.GetChild(0).GetChild(8).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[(int)data.advance + 3];
            }
            else
            {
                go.transform.GetChild(0).GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[(int)data.advance];
                go.transform.GetChild(0).GetChild(8).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[(int)data.advance + 3];
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (i < data.starLevel)
            {
                if (i == 0)
                {
                    go.transform.GetChild(0).GetChild(8).gameObject.SetActive(true);
                }
                else
                {
                    go.transform.GetChild(0).GetChild(8).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            else
            {
                if (i == 0)
                {
                    go.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);
                }
                else
                {
                    go.transform.GetChild(0).GetChild(8).GetChild(i - 1).gameObject.SetActive(false);
                }
            }
        }

        // Rows appear one after another: row 0 waits 0.1 s and row 4 waits 0.5 s. The scroll
        // content grows by 88 units per row, after openAllPaihang or setAllPaihangType has reset
        // it to 0.
        go.GetComponent<paihangInfo1>().SetDelay(0.1f * (id + 1));
        allPaihangPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(allPaihangPrefabsParent.GetComponent<RectTransform>().rect.width, allPaihangPrefabsParent.GetComponent<RectTransform>().rect.height + 88);

        allPaihangList.Add(go);

    }

    /// <summary>
    /// Builds level row id for the difficulty in GameData.levelType. Child 10 starts hidden, and
    /// setNandu reveals it on the selected row. The dragon, character and name art are taken from
    /// index id. Children 6 to 8 hold the three goals (defeat, remaining life percent and time),
    /// and the objects under child 5 mark which goals are met.
    /// </summary>
    public void addLevelPrefabs(int id)
    {
        GameObject go = (GameObject)GameObject.Instantiate(levelPrefabs, Vector3.zero, Quaternion.identity);
        go.transform.name = id + "";
        go.transform.parent = levelPrefabsParent;

        go.transform.localScale = new Vector3(1, 1, 1);
        go.GetComponent<RectTransform>().localPosition = Vector3.zero; ;


        go.transform.GetChild(10).gameObject.SetActive(false);

        go.transform.GetChild(0).GetComponent<Image>().sprite = levelLongSprite[id];
        go.transform.GetChild(1).GetComponent<Image>().sprite = levelRenSprite[id];
        go.transform.GetChild(2).GetComponent<Image>().sprite = levelNameSprite[id];

        if (GameData.levelType == 0)
        {
            go.GetComponent<Image>().sprite = levelBgSprite[0];
            go.transform.GetChild(3).GetComponent<Image>().sprite = levelKuangSprite[0];

            go.transform.GetChild(6).GetComponent<Text>().text = "击败" + GameData.Instance.levelObj.dataArray[id].Name;
            go.transform.GetChild(7).GetComponent<Text>().text = "生命值剩余" + GameData.Instance.levelObj.dataArray[id].Hpshengyu + "%";
            go.transform.GetChild(8).GetComponent<Text>().text = "通关时间" + GameData.Instance.levelObj.dataArray[id].Time + "秒";

            // On a cleared row, goal j counts as met when the archive value at [id][j] is above 0.
            // Its text turns white and star j shows (child 5 itself for j 0, child 5's child j-1
            // otherwise). Unmet goals turn grey (155/255) and hide their star. Uncleared rows show
            // all three goals as unmet.
            if (ArchiveManager.Instant.mapArchive_PT.Count > id)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (ArchiveManager.Instant.mapArchive_PT[id][j] > 0)
                    {
                        go.transform.GetChild(j + 6).GetComponent<Text>().color = Color.white;
                        if (j == 0)
                        {
                            go.transform.GetChild(5).gameObject.SetActive(true);
                        }
                        else
                        {
                            go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        go.transform.GetChild(j + 6).GetComponent<Text>().color = new Color(155f / 255f, 155f / 255f, 155f / 255f);
                        if (j == 0)
                        {
                            go.transform.GetChild(5).gameObject.SetActive(false);
                        }
                        else
                        {
                            go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < 3; j++)
                {
                    go.transform.GetChild(j + 6).GetComponent<Text>().color = new Color(155f / 255f, 155f / 255f, 155f / 255f);
                    if (j == 0)
                    {
                        go.transform.GetChild(5).gameObject.SetActive(false);
                    }
                    else
                    {
                        go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(false);
                    }
                }
            }

            // Child 9 is hidden on every row up to and including the first uncleared one. For
            // example, with 3 cleared levels, rows 0 to 3 hide it and rows 4 onward show it.
            if (id <= ArchiveManager.Instant.mapArchive_PT.Count)
            {
                go.transform.GetChild(9).gameObject.SetActive(false);
            }
            else
            {
                go.transform.GetChild(9).gameObject.SetActive(true);
            }
        }
        else
        {
            Debug.Log("ArchiveManager.Instant.mapArchive_JY.Count====" + ArchiveManager.Instant.mapArchive_JY.Count);
            go.GetComponent<Image>().sprite = levelBgSprite[1];
            go.transform.GetChild(3).GetComponent<Image>().sprite = levelKuangSprite[1];

            go.transform.GetChild(6).GetComponent<Text>().text = "击败" + GameData.Instance.levelObj.dataArray[id].Name;
            go.transform.GetChild(7).GetComponent<Text>().text = "生命值剩余" + GameData.Instance.levelObj.dataArray[id].Hpshengyu + "%";
            go.transform.GetChild(8).GetComponent<Text>().text = "通关时间" + GameData.Instance.levelObj.dataArray[id].Time + "秒";
            if (ArchiveManager.Instant.mapArchive_JY.Count > id)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (ArchiveManager.Instant.mapArchive_JY[id][j] > 0)
                    {
                        go.transform.GetChild(j + 6).GetComponent<Text>().color = Color.white;
                        if (j == 0)
                        {
                            go.transform.GetChild(5).gameObject.SetActive(true);
                        }
                        else
                        {
                            go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        go.transform.GetChild(j + 6).GetComponent<Text>().color = new Color(155f / 255f, 155f / 255f, 155f / 255f);
                        if (j == 0)
                        {
                            go.transform.GetChild(5).gameObject.SetActive(false);
                        }
                        else
                        {
                            go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                for (int j = 0; j < 3; j++)
                {
                    go.transform.GetChild(j + 6).GetComponent<Text>().color = new Color(155f / 255f, 155f / 255f, 155f / 255f);
                    if (j == 0)
                    {
                        go.transform.GetChild(5).gameObject.SetActive(false);
                    }
                    else
                    {
                        go.transform.GetChild(5).GetChild(j - 1).gameObject.SetActive(false);
                    }
                }
            }

            // On the other difficulty, child 9 stays shown on every row until all 8 mapArchive_PT
            // levels are cleared. After that, the same rule as above applies to mapArchive_JY.
            if (ArchiveManager.Instant.mapArchive_PT.Count < 8)
            {
                go.transform.GetChild(9).gameObject.SetActive(true);
            }
            else
            {
                if (id <= ArchiveManager.Instant.mapArchive_JY.Count)
                {
                    go.transform.GetChild(9).gameObject.SetActive(false);
                }
                else
                {
                    go.transform.GetChild(9).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Flips between single-player and network mode and updates the mode label to match; Start sets
    /// the same label from the current mode.
    /// </summary>
    public void setLianwang()
    {
        if (!FrameworkInit.Instance.isSingleGame)
        {
            FrameworkInit.Instance.isSingleGame = true;
            lianwang.text = "单机";
        }
        else
        {
            FrameworkInit.Instance.isSingleGame = false;
            lianwang.text = "联网";
        }
    }

    /// <summary>
    /// Weights the five stats from GameData.getShuXing by 5, 4, 0.2, 200 and 1, sums them as a
    /// float and truncates. For example, [100, 50, 30, 2, 10] gives 500 + 200 + 6 + 400 + 10 =
    /// 1116. Every call in this class passes advance, starlevel and the skin data.
    /// </summary>
    public int getPower(int star, int lv, int[] pifu)
    {
        float power = 0;
        int[] shuxing = GameData.Instance.getShuXing(star, lv, pifu);

        power += shuxing[0] * 5;
        power += shuxing[1] * 4;
        power += shuxing[2] * 0.2f;
        power += shuxing[3] * 200;
        power += shuxing[4];

        return (int)power;
    }

    public void openTishengduanwei(int type, int num)
    {
        GameObject go = NewWindow("Prefabs/UI/duanwei/tishengduanwei", 1);
        go.GetComponent<tishengduanweiScript>().init(type, num);
    }

    /// <summary>
    /// Instantiates a prefab from Resources under p, or under parent when p is null, at unit scale
    /// and stretched to fill its parent by zeroing both offsets. Window type 1 plays child 0's
    /// openObj animation, 2 plays its moveObj, and 0 plays none. The prefab needs a RectTransform
    /// and a ButtonCall on its root, and for types 1 and 2 an openErjicaidan1 on child 0.
    /// </summary>
    public GameObject NewWindow(string path, int type = 0, Transform p = null)
    {
        GameObject item = GameObject.Instantiate(Resources.Load(path)) as GameObject;
        if (p == null)
        {
            item.transform.parent = parent;
        }
        else
        {
            item.transform.parent = p;
        }
        item.transform.localScale = new Vector3(1, 1, 1);
        item.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        item.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        item.GetComponent<RectTransform>().localPosition = Vector3.zero;
        item.GetComponent<ButtonCall>().setWindowType(type);

        if (type == 1)
        {
            item.transform.GetChild(0).GetComponent<openErjicaidan1>().openObj();
        }
        else if (type == 2)
        {
            item.transform.GetChild(0).GetComponent<openErjicaidan1>().moveObj();
        }
        return item;
    }

    /// <summary>
    /// Invitation window opened by openBeiyaoqing; add1v1 closes it if it is still there.
    /// </summary>
    GameObject haoyouyaoqingObj;
    /// <summary>
    /// Takes the invitation's room type as gameType before opening the invitation window.
    /// </summary>
    public void openBeiyaoqing(InvitationData invitationData)
    {

        gameType = invitationData.roomType;
        haoyouyaoqingObj = NewWindow("Prefabs/UI/haoyouduizhan/HaoYouYaoQingXiaoXi", 1);
        haoyouyaoqingObj.GetComponent<tongyiduizhanScript>().setData(invitationData);

    }

    /// <summary>
    /// Waits 0.2 s, closes the invitation window if one is open, then seats each player at
    /// ZuoWeiIndex - 1, so seat 1 goes to slot 0. It calls updateButton(0) first and switches to
    /// updateButton(1) when the local player sits anywhere other than seat 1.
    /// </summary>
    public IEnumerator add1v1(List<RoomPlayer> pInfos)
    {

        yield return new WaitForSeconds(0.2f);

        if (haoyouyaoqingObj != null)
        {
            haoyouyaoqingObj.GetComponent<ButtonCall>().CloseThisWindow();
        }
        for (int i = 0; i < pInfos.Count; i++)
        {
            haoyouduizhanScript.Instance.addHeroOK(pInfos[i].ZuoWeiIndex - 1, pInfos[i]);
        }
        haoyouduizhanScript.Instance.updateButton(0);
        for (int i = 0; i < pInfos.Count; i++)
        {
            if (pInfos[i].suid.Equals(LoginManage.Instant.loginData.suid) && pInfos[i].ZuoWeiIndex != 1)
            {
                haoyouduizhanScript.Instance.updateButton(1);
                break;
            }
        }
    }

    /// <summary>
    /// Marks the given player as ready in BattleManage after the given delay.
    /// </summary>
    public IEnumerator otherPlayerReady(float time, string suid)
    {
        yield return new WaitForSeconds(time);
        BattleManage.Instant.AlterBattlePlayer(suid, true);
    }
}
