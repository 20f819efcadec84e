/*
 * Runs the match-found screens for three modes picked by LobbyHUDControl.gameType: mode 0 has two
 * seats, and modes 1 and 2 have four. While pipeizhuangtai is 1, Update compares BattleManage's
 * player count with heorCount. A rise opens the mode's panel and fills seats through the addHero
 * methods, a fall hides the names of vacated seats, and the shown panel then gets ready tints and
 * a countdown label. The addHero methods copy each seat's avatar, uid, name, level and tuoluoID
 * into static GameData hero1 to hero4 fields, which all modes share. Seat numbers start at 1, so
 * seat arrays use seats - 1.
 */
using System.Net.Sockets;

using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static SocketSend;
using UnityEngine.UI;
using DG.Tweening;

public class Pipeifangjian : MonoBehaviour {

    private static Pipeifangjian _instance;

    public static Pipeifangjian Instance {
        get {
            if (_instance == null)
                _instance = new Pipeifangjian();
            return _instance;
        }
    }

    /// <summary>
    /// Stores this component so Instance returns it; if several exist in a scene, the one whose
    /// Awake ran last is returned.
    /// </summary>
    public void Awake() {
        _instance = this;
    }
   

    public int pipeizhuangtai;
    public Sprite[] headKuang;
    /// <summary>
    /// Waiting labels are indexed by gameType (0 to 2); kaishipipei1 shows the current one, while
    /// closePipeichenggong and init hide them.
    /// </summary>
    public Image[] pipeiText;
    public Text[] pipeiTimeText;
    /// <summary>
    /// Indexed by gameType; each panel's first child must carry an openErjicaidan component,
    /// because openPipeichenggong and closePipeichenggong call it.
    /// </summary>
    public GameObject[] pipeichenggongPanel;                //1v1，2v2，乱斗 匹配成功界面

    public Text daojishiText1v1;
    /// <summary>
    /// 1v1 seat arrays hold two entries, indexed by seat number minus one.
    /// </summary>
    public Image[] pipeichenggongHead1v1;
    public Image[] pipeichenggongHeadKuang1v1;
    public Text[] pipeichenggongName1v1;

    public Text daojishiText2v2;
    /// <summary>
    /// Four-seat arrays for mode 1, indexed 0 to 3 by seat number minus one; closePipeichenggong
    /// touches all four, and the Luandou set below follows the same layout.
    /// </summary>
    public Image[] pipeichenggongHead2v2;
    public Image[] pipeichenggongHeadKuang2v2;
    public Text[] pipeichenggongName2v2;

    public Text daojishiTextLuandou;
    public Image[] pipeichenggongHeadLuandou;
    public Image[] pipeichenggongHeadKuangLuandou;
    public Text[] pipeichenggongNameLuandou;


    /// <summary>
    /// Holds the player count Update last acted on, so seat filling or clearing happens only on the
    /// frame the count changes.
    /// </summary>
    private int heorCount;//匹配人数


    /// <summary>
    /// Start clears the state flag and runs init, so the screen begins with every waiting label
    /// hidden.
    /// </summary>
    void Start() {
        pipeizhuangtai = 0;

        init();
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void init()
    {
        // Starting at 0 makes the first frame that sees any players count as a rise, which opens
        // the panel.
        heorCount = 0;//匹配人数

        for (int i = 0; i < pipeiText.Length; i++)
            pipeiText[i].gameObject.SetActive(false);

        for (int i = 0; i < pipeichenggongName1v1.Length; i++)
            pipeichenggongName1v1[i].gameObject.SetActive(false);

        for (int i = 0; i < pipeichenggongNameLuandou.Length; i++)
            pipeichenggongNameLuandou[i].gameObject.SetActive(false);

    }



    void Update() {

        // This gates the whole matching display: with any other value, counts, seats and labels
        // stay untouched, and nothing in this class sets the flag to 1.
        if (pipeizhuangtai==1)
        {
            // A rise, for example heorCount 1 with two players now listed, reopens the panel and
            // walks every listed player.
            if (heorCount < BattleManage.Instant.BattlePlayerCount())//增加匹配人数
            {
                // openPipeichenggong reassigns every avatar, and it runs again on each rise, not
                // only the first.
                openPipeichenggong();//打开匹配成功界面

                if (LobbyHUDControl.gameType == 0)
                {
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {
                        // In 1v1 a seat is filled only while its name label is hidden, so players
                        // already shown are not rewritten; every call from Update passes 0 as
                        // tuoluoID.
                        if (!pipeichenggongName1v1[BattleManage.Instant.battlePlayerList[i].seats - 1].gameObject.activeSelf)
                        {
                            BattlePlayer tempPlayer = BattleManage.Instant.battlePlayerList[i];
                            this.addHero1v1(tempPlayer.seats - 1, tempPlayer.portrait, tempPlayer.uid, tempPlayer.name, 0,tempPlayer.level);
                        }
                    }
                }
                else if (LobbyHUDControl.gameType == 1)
                {
                    // Modes 1 and 2 refill every listed seat on each rise, rewriting their
                    // GameData hero fields.
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {
                        BattlePlayer tempPlayer = BattleManage.Instant.battlePlayerList[i];
                        this.addHero2v2(tempPlayer.seats - 1, tempPlayer.portrait, tempPlayer.uid, tempPlayer.name, 0, tempPlayer.level);

                    }
                }
                else
                {
                    // Any gameType other than 0 or 1 lands here and fills Luandou seats.
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {
                        BattlePlayer tempPlayer = BattleManage.Instant.battlePlayerList[i];

                        this.addHeroLuandou(tempPlayer.seats - 1, tempPlayer.portrait, tempPlayer.uid, tempPlayer.name, 0, tempPlayer.level);

                    }
                }


            }
            else if(heorCount > BattleManage.Instant.BattlePlayerCount())//减少匹配人数
            {
                // A fall in 1v1 changes the display only when exactly one player remains; with no
                // players left, nothing is hidden here.
                if (LobbyHUDControl.gameType == 0)
                {
                    // In 1v1 the name is hidden only when one player remains, and it is the
                    // other seat, the one the departed player held, that gets hidden.
                    if (BattleManage.Instant.BattlePlayerCount() == 1)
                    {
                        BattlePlayer tempPlayer = BattleManage.Instant.battlePlayerList[0];

                        this.delHero1v1(2 - tempPlayer.seats);
                        
                    }
                }
                else
                {
                    // Marks occupied seats: four slots start at -1, and each listed player's slot
                    // gets its seat number, so a slot still negative is vacant. With players in
                    // seats 1 and 3 the list is 1, -1, 3, -1, and names at indices 1 and 3 are
                    // hidden.
                    List<int> tempInts = new List<int>();
                    for (int i = 0; i < 4; i++)
                    {
                        tempInts.Add(-1);
                    }

                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {
                        tempInts[BattleManage.Instant.battlePlayerList[i].seats - 1] = BattleManage.Instant.battlePlayerList[i].seats;
                    }

                    for (int i = 0; i < 4; i++)
                    {
                        if (tempInts[i] < 0)
                        {
                            // gameType values other than 1 or 2 hide nothing here.
                            if (LobbyHUDControl.gameType == 1)
                            {
                                this.delHero2v2(i);
                            }
                            else if (LobbyHUDControl.gameType == 2)
                            {
                                this.delHeroLuandou(i);
                            }

                        }
                    }
                }

            }


            // Stored after the add or remove pass so those branches fire once per change; an
            // unchanged count goes straight to the ready display below.
            heorCount = BattleManage.Instant.BattlePlayerCount();//记录匹配人数


            // The ready tint and countdown refresh every frame, but only while the current mode's
            // panel is active.
            if (pipeichenggongPanel[LobbyHUDControl.gameType].activeSelf)
            {

                if (LobbyHUDControl.gameType == 0)
                {
                    int yZR_Count = 0;//已准备人数 
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {

                        // A player who is not ready gets a 0.3 grey tint on avatar and frame, a
                        // ready player gets white, and each ready player adds one to the count.
                        if (!BattleManage.Instant.battlePlayerList[i].isReady)
                        {//未准备
                            // Ready tint goes by seat, as the names and avatars do.
                            pipeichenggongHead1v1[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                            pipeichenggongHeadKuang1v1[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                        }
                        else
                        {//已准备

                            pipeichenggongHead1v1[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;
                            pipeichenggongHeadKuang1v1[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;
                            yZR_Count++;
                        }

                    }

                    // The label joins the ready count, a fixed total of 2 and
                    // battleData.readyTime, so one ready player with readyTime 8 gives text
                    // starting with "1/2" and showing 8 as the seconds.
                    daojishiText1v1.text = (yZR_Count) + "/2已就绪，倒计时" + BattleManage.Instant.battleData.readyTime + "秒";
                }
                else if (LobbyHUDControl.gameType == 1)
                {
                    // Uses the same tint and count as 1v1 over the 2v2 arrays, with a total of 4
                    // in the label.
                    int yZR_Count = 0;//已准备人数 
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {

                        if (!BattleManage.Instant.battlePlayerList[i].isReady)
                        {//未准备
                            pipeichenggongHead2v2[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                            pipeichenggongHeadKuang2v2[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                        }
                        else
                        {//已准备

                            pipeichenggongHead2v2[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;
                            pipeichenggongHeadKuang2v2[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;
                            yZR_Count++;
                        }

                    }

                    daojishiText2v2.text = (yZR_Count) + "/4已就绪，倒计时" + BattleManage.Instant.battleData.readyTime + "秒";

                }
                else if (LobbyHUDControl.gameType == 2)
                {
                    // Luandou version of the same pass, also with a total of 4.
                    int yZR_Count = 0;//已准备人数 
                    for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
                    {

                        if (!BattleManage.Instant.battlePlayerList[i].isReady)
                        {//未准备
                            pipeichenggongHeadLuandou[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                            pipeichenggongHeadKuangLuandou[BattleManage.Instant.battlePlayerList[i].seats - 1].color = new Color(0.3f, 0.3f, 0.3f);
                        }
                        else
                        {//已准备

                            pipeichenggongHeadLuandou[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;
                            pipeichenggongHeadKuangLuandou[BattleManage.Instant.battlePlayerList[i].seats - 1].color = Color.white;

                            yZR_Count++;
                        }

                    }

                    daojishiTextLuandou.text = (yZR_Count) + "/4已就绪，倒计时" + BattleManage.Instant.battleData.readyTime + "秒";
                }


            }

        }

    }


    /// <summary>
    /// 开始匹配
    /// </summary>
    /// <param name="type">游戏类型 0 1v1 1 2v2 2乱斗</param>
    public void kaishipipei(int type)
    {
        // Without a successful login a tip is shown and gameType keeps its old value.
        if (!LoginManage.Instant.isLogin)
        {
            MyTips.Instance.openTips("登录未成功 请稍后再点击");
            return;
        }

        // Only 0, 1 and 2 are copied into LobbyHUDControl.gameType, so any other type changes
        // nothing; the waiting label and countdown are started by kaishipipei1.
        if(type==0)
            LobbyHUDControl.gameType = 0;
        if(type==1)
            LobbyHUDControl.gameType = 1;
        if(type==2)
            LobbyHUDControl.gameType = 2;

    }

    /// <summary>
    /// 从协议那里调用
    /// </summary>
    public void kaishipipei1()
    {
        // Shows the current mode's waiting label and hands battleData.matchTime to
        // LobbyHUDControl's countdown.
        int timeNum = BattleManage.Instant.battleData.matchTime;

        pipeiText[LobbyHUDControl.gameType].gameObject.SetActive(true);

        LobbyHUDControl.Instance.daojishiTime = timeNum;

        // The countdown coroutine runs on this component, so it stops if this GameObject is
        // deactivated or destroyed.
        StartCoroutine(LobbyHUDControl.Instance.daojishiStart());
    }



    /// <summary>
    /// 打开匹配成功界面
    /// </summary>
    public void openPipeichenggong()
    {
        pipeichenggongPanel[LobbyHUDControl.gameType].SetActive(true);

        
        // openObj is called on the panel's first child each time, including on every later rise in
        // player count.
        pipeichenggongPanel[LobbyHUDControl.gameType].transform.GetChild(0).GetComponent<openErjicaidan>().openObj();


        // Portraits of one or two characters are parsed as indices into GameData.headSprite, so
        // "7" selects headSprite[7]. Longer ones go to setHead, which waits for HeadManager to
        // supply them; the addHero methods use the same split through Length > 2.
        List<BattlePlayer> tempList = BattleManage.Instant.battlePlayerList;
        switch (LobbyHUDControl.gameType)
        {
            case 0:
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].portrait.Length < 3)
                    {
                        pipeichenggongHead1v1[tempList[i].seats - 1].sprite = GameData.Instance.headSprite[int.Parse(tempList[i].portrait)];
                    }
                    else
                    {
                        StartCoroutine(setHead(pipeichenggongHead1v1[tempList[i].seats - 1], tempList[i].portrait));
                    }
                }
                    break;
            case 1:
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].portrait.Length < 3)
                    {
                        pipeichenggongHead2v2[tempList[i].seats - 1].sprite = GameData.Instance.headSprite[int.Parse(tempList[i].portrait)];
                    }
                    else
                    {
                        StartCoroutine(setHead(pipeichenggongHead2v2[tempList[i].seats - 1], tempList[i].portrait));
                    }
                }
                break;
            case 2:
                for (int i = 0; i < tempList.Count; i++)
                {
                    if (tempList[i].portrait.Length < 3)
                    {
                        pipeichenggongHeadLuandou[tempList[i].seats - 1].sprite = GameData.Instance.headSprite[int.Parse(tempList[i].portrait)];
                    }
                    else
                    {
                        StartCoroutine(setHead(pipeichenggongHeadLuandou[tempList[i].seats - 1], tempList[i].portrait));
                    }
                }
                break;
            default:
                break;
        }


        // Advances ui_jindu from 57 to 58 and calls showTask; zhunbeijiuxu later moves 58 to 100,
        // so this step runs once along that sequence.
        if (GameData.Instance.ui_jindu == 57)
        {
            GameData.Instance.ui_jindu = 58;
            LobbyHUDControl.Instance.showTask();
        }

        //防止报错
        Shop.Instance.closeShop1();
        // Libao's close is called only when GameData.showLibao is set, while the shop close above
        // always runs.
        if (GameData.showLibao)
        {
            Libao.Instance.close1();
        }
    }
    /// <summary>
    /// Checks HeadManager once a second and assigns the sprite to img when it is non-null. There is
    /// no timeout, so polling continues until the sprite appears or this component's coroutines
    /// stop.
    /// </summary>
    IEnumerator setHead(Image img, string str)
    {
        while (true)
        {
            yield return new WaitForSeconds(1f);

            if(HeadManager.Instant.getSpriteHead(str) != null)
            {
                img.sprite = HeadManager.Instant.getSpriteHead(str);

                break;
            }
        }
    }

    /// <summary>
    /// 关闭匹配成功界面
    /// </summary>
    public void closePipeichenggong()
    {
        // Hides the waiting label, closes the panel through its first child's openErjicaidan, then
        // hides every seat name of the current mode: two for gameType 0 and four otherwise.
        // Avatars, tints and the GameData hero fields keep their values.
        pipeiText[LobbyHUDControl.gameType].gameObject.SetActive(false);


        
        pipeichenggongPanel[LobbyHUDControl.gameType].transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();


        if (LobbyHUDControl.gameType == 0)
        {
            delHero1v1(0);
            delHero1v1(1);
        }
        else if(LobbyHUDControl.gameType==1)
        {
            delHero2v2(0);
            delHero2v2(1);
            delHero2v2(2);
            delHero2v2(3);
        }
        else
        {
            delHeroLuandou(0);
            delHeroLuandou(1);
            delHeroLuandou(2);
            delHeroLuandou(3);
        }

    }


    /// <summary>
    /// 准备继续
    /// </summary>
    public void zhunbeijiuxu()
    {
        // Acts only if the local player, found by LoginManage's suid, is in the battle list and
        // BattleClient.isBattleSend is true; otherwise a log line is all that happens.
        Music.Instance().playSound("SureButton");

        BattlePlayer battlePlayer = BattleManage.Instant.GetBattlePlayer(LoginManage.Instant.suid);//得到这个玩家
        if (battlePlayer != null && BattleClient.isBattleSend)
        {
            // The message body is the local player's seat number as text, such as "2".
            string str = battlePlayer.seats.ToString();

            // One MatchReady message is sent per list entry whose suid equals battleData.suid; if
            // none matches, nothing is sent, but AlterBattlePlayer below is still called.
            for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
            {
                if (BattleManage.Instant.battlePlayerList[i].suid == BattleManage.Instant.battleData.suid)
                {
                    //发送给战斗服
                    SocketManage.battleClient.SendClient(BattleManage.Instant.battlePlayerList[i].suid, SocketSend.BattleSend.MatchReady, str);
                }
            }
            
            // Called right after sending, without waiting for any reply from the battle server.
            BattleManage.Instant.AlterBattlePlayer(LoginManage.Instant.suid, true);

            //发送任务
            if (GameData.Instance.ui_jindu == 58)
            {
                GameData.Instance.ui_jindu = 100;
                StartCoroutine(MyHttp.Instance.UpTempoData(100));
            }


        }
        else
        {
            // When both checks fail, only the disconnect message is logged, since isBattleSend is
            // tested first.
            if (!BattleClient.isBattleSend)
                Debug.Log("----------==============战斗服断线");
            else if (battlePlayer == null)
                Debug.Log("----------==============角色没有找到");
        }
    }

    

    /// <summary>
    /// 增加英雄头像
    /// </summary>
    public void addHero1v1(int posID, string headID, string uid, string name,int tuoluoID, int lv)
    {
        //player1 1号位  头像 人名 等级

        if (posID == 0)
        {
            // Portrait ids longer than two characters name a downloaded head. If LoginManage has
            // none yet or its sprite is null, getHead fills hero1Head later, and until then the
            // field keeps its previous value. Shorter ids index GameData.headSprite directly and
            // must parse as an int.
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero1Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }
            }
            else
            {
                GameData.hero1Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero1UID = uid;
            GameData.hero1Name = name;
            GameData.hero1Lv = lv;
            GameData.hero1TuoluoID = tuoluoID;


        }
        else//posID == 1
        {
            // Reached for any posID other than 0, which writes the hero2 fields.
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero2Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero2Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero2UID = uid;
            GameData.hero2Name = name;
            GameData.hero2Lv = lv;
            GameData.hero2TuoluoID = tuoluoID;

        }




        // The name label is indexed by posID directly, so posID must be 0 or 1 here.
        pipeichenggongName1v1[posID].gameObject.SetActive(true);
        pipeichenggongName1v1[posID].text = name;

        next();


    }
    /// <summary>
    /// Does the same per-seat copy as addHero1v1 over four seats: posID 0 to 3 write hero1 to
    /// hero4, and any other value writes no GameData field. Since all modes share the hero fields,
    /// a 2v2 seat overwrites what another mode stored under the same index.
    /// </summary>
    public void addHero2v2(int posID, string headID, string uid, string name, int tuoluoID, int lv)
    {
        //player1 1号位  头像 人名 等级

        if (posID == 0)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero1Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }
            }
            else
            {
                GameData.hero1Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero1UID = uid;
            GameData.hero1Name = name;
            GameData.hero1Lv = lv;
            GameData.hero1TuoluoID = tuoluoID;


        }
        else if (posID == 1)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero2Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero2Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero2UID = uid;
            GameData.hero2Name = name;
            GameData.hero2Lv = lv;
            GameData.hero2TuoluoID = tuoluoID;

        }else if(posID == 2)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero3Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero3Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero3UID = uid;
            GameData.hero3Name = name;
            GameData.hero3Lv = lv;
            GameData.hero3TuoluoID = tuoluoID;

        }else if(posID == 3)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero4Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero4Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero4UID = uid;
            GameData.hero4Name = name;
            GameData.hero4Lv = lv;
            GameData.hero4TuoluoID = tuoluoID;

        }




        // The name label is shown and set even while the avatar is still pending in getHead.
        pipeichenggongName2v2[posID].gameObject.SetActive(true);
        pipeichenggongName2v2[posID].text = name;

        next();


    }
    /// <summary>
    /// Works like addHero2v2, except that every posID other than 0, 1 and 2 falls to the last
    /// branch and writes the hero4 fields.
    /// </summary>
    public void addHeroLuandou(int posID, string headID, string uid, string name, int tuoluoID, int lv)
    {
        //player1 1号位  头像 人名 等级

        if (posID == 0)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero1Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero1Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero1UID = uid;
            GameData.hero1Name = name;
            GameData.hero1Lv = lv;
            GameData.hero1TuoluoID = tuoluoID;


        }
        else if (posID == 1)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero2Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero2Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero2UID = uid;
            GameData.hero2Name = name;
            GameData.hero2Lv = lv;
            GameData.hero2TuoluoID = tuoluoID;

        }
        else if (posID == 2)
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero3Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero3Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero3UID = uid;
            GameData.hero3Name = name;
            GameData.hero3Lv = lv;
            GameData.hero3TuoluoID = tuoluoID;

        }
        else
        {
            if (headID.Length > 2)
            {

                if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
                {
                    GameData.hero4Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                }
                else
                {
                    StartCoroutine(getHead(posID, headID));
                }

            }
            else
            {
                GameData.hero4Head = GameData.Instance.headSprite[int.Parse(headID)];
            }

            GameData.hero4UID = uid;
            GameData.hero4Name = name;
            GameData.hero4Lv = lv;
            GameData.hero4TuoluoID = tuoluoID;

        }


        Debug.Log("posID=" + posID);
        pipeichenggongNameLuandou[posID].gameObject.SetActive(true);
        pipeichenggongNameLuandou[posID].text = name;

        next();


    }
    /// <summary>
    /// Polls LoginManage once a second until the downloaded head and its sprite exist, then writes
    /// it to the hero field for posID 0 to 3 and stops. For any other posID it stops without
    /// writing, and there is no timeout.
    /// </summary>
    IEnumerator getHead(int posID, string headID)
    {
        while (true)
        {

            yield return new WaitForSeconds(1f);

            if (LoginManage.Instant.GetDownHead(headID) != null && LoginManage.Instant.GetDownHead(headID).spriteImage != null)
            {
                if (posID == 0)
                    GameData.hero1Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                if (posID == 1)
                    GameData.hero2Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                if (posID == 2)
                    GameData.hero3Head = LoginManage.Instant.GetDownHead(headID).spriteImage;
                if (posID == 3)
                    GameData.hero4Head = LoginManage.Instant.GetDownHead(headID).spriteImage;


                break;
            }

        }

    }

    /// <summary>
    /// Hides only the seat's name label, leaving the avatar and GameData hero fields as they are. A
    /// hidden 1v1 name is what lets Update refill that seat on the next rise.
    /// </summary>
    public void delHero1v1(int posID)
    {

        pipeichenggongName1v1[posID].gameObject.SetActive(false);
    }
    public void delHero2v2(int posID)
    {

        pipeichenggongName2v2[posID].gameObject.SetActive(false);
    }
    public void delHeroLuandou(int posID)
    {

        pipeichenggongNameLuandou[posID].gameObject.SetActive(false);
    }

    /// <summary>
    /// Has no body; each addHero method calls it last, so anything added here runs after a seat's
    /// fields and name are set.
    /// </summary>
    private void next()
    {
    }



}
