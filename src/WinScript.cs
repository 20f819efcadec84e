/*
 * Builds and shows the end-of-round result panel for the local player, through a scene singleton
 * reached by Instance. OpenShengli is the entry point. It sets the gift buttons from GameData
 * progress. On the first call of a round it fills exactly one result view: setDanji for a
 * single-player level, or set1v1, set2v2 or setLuandou chosen by LobbyHUDControl.gameType. It then
 * sets win, so later calls only re-show shengliPanel. setDanji is a coroutine that grades three
 * goals into stars, grants gold, diamonds and experience, starts the server settlement and saves a
 * better star record; the three match fillers copy BattleManage.Instant.qovdDataList row by row
 * into the UI arrays, hide the star rows, and start showXX, which relights them after 0.9 seconds
 * from battlePlayerList. NewWindow instantiates a Resources prefab under a parent and backs
 * openMiji.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WinScript : MonoBehaviour
{
    /// <summary>
    /// Cached singleton, assigned in Awake and, if still empty, filled lazily by the Instance
    /// getter.
    /// </summary>
    private static WinScript _instance;
    /// <summary>
    /// Returns the cached component; when it is null (or a destroyed object, which Unity's
    /// overloaded == treats as null) it searches the scene with FindObjectOfType, and it can still
    /// return null if no WinScript exists.
    /// </summary>
    public static WinScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<WinScript>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Overwrites the cache unconditionally, so if more than one WinScript wakes, the last one to
    /// run Awake becomes Instance.
    /// </summary>
    public void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// shengliPanel is the root that OpenShengli shows and CloseShengli hides; parent is the
    /// default container for windows made by NewWindow when no other parent is passed.
    /// </summary>
    public GameObject shengliPanel;
    public Transform parent;
     
    /// <summary>
    /// Guards OpenShengli so the result content, rewards and records are built only once per round;
    /// Start clears it and OpenShengli sets it, and nothing else in this class resets it.
    /// </summary>
    public bool win;

    //胜利界面
    public GameObject panelDanji;
    /// <summary>
    /// OpenShengli activates one of these three sub-panels by LobbyHUDControl.gameType, after first
    /// hiding all of them.
    /// </summary>
    public GameObject panel1v1;
    public GameObject panel2v2;
    public GameObject panelLuandou;

    //排名顶部
    public Sprite[] topType;
    //排名排资
    public Sprite[] paiziSprite;
    //死亡底版
    public Sprite[] siwangSprite;

    ////////////////
    //插图
    public GameObject[] xxBg;
    /// <summary>
    /// xxBg, xx and xx1 each need at least three entries, one per single-player goal: setDanji
    /// hides all three, shows the xxBg entries after its delay, and then lights xx and xx1 only for
    /// earned stars.
    /// </summary>
    public GameObject[] xx;
    public GameObject[] xx1;

    /// <summary>
    /// info holds the three goal lines, and the parent of info[0] is the group hidden during
    /// setDanji's opening delay; dacheng and weidacheng are paired markers, and after grading
    /// exactly one of each pair is active for goals 1 and 2.
    /// </summary>
    public Text[] info;
    public GameObject[] dacheng;
    public GameObject[] weidacheng;

    /// <summary>
    /// Reward labels for setDanji; on a replay the diamond group is hidden and only half the gold
    /// is shown.
    /// </summary>
    public Text goldNum;
    public Text diamondNum;

    //1v1
    public Image top1v1;
    /// <summary>
    /// Indexed by row of qovdDataList, so each array must be at least as long as that list. The
    /// code also assumes a fixed hierarchy: the parent of each head image has child 0 (local-player
    /// marker), child 6 and child 7 (star rows with four children each), the head itself has child
    /// 1 (shown when state is 1), and the parent of each name label has child 13 (kill count).
    /// </summary>
    public Image[] head1v1;
    public Text[] name1v1;
    public Text[] lv1v1;
    public Image[] xin1v1;
    public Image[] kui1v1;
    public Image[] zuo1v1;
    public Image[] jian1v1;
    public Text[] gold1v1;
    public Text[] jifen1v1a;
    public Text[] jifen1v1b;
    public Text[] pingfen1v1;
    public Image[] paizi1v1;
    public GameObject[] duanxian1v1;

    //2v2
    public Image top2v2;
    /// <summary>
    /// Same layout as the 1v1 arrays, but slot order differs from list order: set2v2 fills slots 0,
    /// 1, 2, 3 from qovdDataList rows 0, 2, 1, 3, and the star code in showXX and the hide loop
    /// assume four slots.
    /// </summary>
    public Image[] head2v2;
    public Text[] name2v2;
    public Text[] lv2v2;
    public Image[] xin2v2;
    public Image[] kui2v2;
    public Image[] zuo2v2;
    public Image[] jian2v2;
    public Text[] gold2v2;
    public Text[] jifen2v2a;
    public Text[] jifen2v2b;
    public Text[] pingfen2v2;
    public Image[] paizi2v2;
    public GameObject[] duanxian2v2;

    //乱斗
    public Image topLuandou;
    /// <summary>
    /// Filled slot-for-row from qovdDataList with no reordering; the hide loop and showXX touch
    /// slots 0 to 3, so four entries are assumed.
    /// </summary>
    public Image[] headLuandou;
    public Text[] nameLuandou;
    public Text[] lvLuandou;
    public Image[] xinLuandou;
    public Image[] kuiLuandou;
    public Image[] zuoLuandou;
    public Image[] jianLuandou;
    public Text[] goldLuandou;
    public Text[] jifenLuandoua;
    public Text[] jifenLuandoub;
    public Text[] pingfenLuandou;
    public Image[] paiziLuandou;
    public GameObject[] duanxianLuandou;

    /// <summary>
    /// In single-player results tuichu is moved to x = 0 keeping its y, and xiangxishuju is hidden.
    /// </summary>
    public Transform tuichu;
    public Transform xiangxishuju;

    //礼包  
    public GameObject shengjiButton;
    /// <summary>
    /// OpenShengli shows at most one of zhanshenButton and bianqiangButton; shengjiButton is only
    /// ever switched off by this class. mijiButton starts hidden and is shown by a match filler
    /// when the local player wins with makeDamage under 2500.
    /// </summary>
    public GameObject zhanshenButton;
    public GameObject bianqiangButton;
    //秘笈
    public GameObject mijiButton;

    // Use this for initialization
    void Start()
    {
        // Start runs before the first frame update of this object, so if OpenShengli were called
        // earlier in the same frame, Start would afterwards reset win and hide a miji button the
        // filler had just shown.
        win = false;
        mijiButton.SetActive(false);
    }



    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Passes id unchanged to the static GameData.openLibao.
    /// </summary>
    public void openLibao(int id)
    {
        GameData.openLibao(id);
    }

    /// <summary>
    /// 开启胜利界面
    /// </summary>
    public void OpenShengli()
    {
        // Gift buttons depend only on GameData state: for example ui_jindu 250 with zhanshenlibao
        // 0 shows zhanshenButton and hides bianqiangButton, zhanshenlibao 1 swaps them, and
        // ui_jindu 150 hides both and shengjiButton too.
        if (GameData.Instance.ui_jindu >= 200)
        {
            if (GameData.zhanshenlibao > 0)
            {
                zhanshenButton.SetActive(false);
                bianqiangButton.SetActive(true);
            }
            else
            {
                zhanshenButton.SetActive(true);
                bianqiangButton.SetActive(false);
            }
        }
        else
        {
            zhanshenButton.SetActive(false);
            bianqiangButton.SetActive(false);
            shengjiButton.SetActive(false);
        }



        //初始化页面   
        if (!win)
        {
            // All four sub-panels are hidden first so that only the one chosen below is active;
            // panelDanji is not reactivated on this path.
            shengliPanel.SetActive(true);
            panelDanji.SetActive(false);
            panel1v1.SetActive(false);
            panel2v2.SetActive(false);
            panelLuandou.SetActive(false);
            if (FrameworkInit.Instance.isSingleGame)
            {
                // Runs as a coroutine so its one-second pause does not block; OpenShengli
                // continues at once and sets win before setDanji has graded anything.
                StartCoroutine(setDanji());
                tuichu.rectTransform().localPosition = new Vector2(0, tuichu.rectTransform().localPosition.y);
                xiangxishuju.gameObject.SetActive(false);
                // The static GameHUDControl.shibaiNum counter is reset to 0 on every single-player
                // result.
                GameHUDControl.shibaiNum = 0;
            }
            else
            {
                // gameType 0 selects the 1v1 view, 1 selects 2v2, and any other value falls
                // through to the Luandou view; each branch clears LobbyHUDControl.getPaihang after
                // filling.
                if (LobbyHUDControl.gameType == 0)
                {
                    panel1v1.SetActive(true);
                    set1v1();
                    LobbyHUDControl.getPaihang = false;
                }
                else if (LobbyHUDControl.gameType == 1)
                {
                    panel2v2.SetActive(true);
                    set2v2();
                    LobbyHUDControl.getPaihang = false;
                }
                else
                {
                    panelLuandou.SetActive(true);
                    setLuandou();
                    LobbyHUDControl.getPaihang = false;
                }
            }

        }
        else
        {
            //再次获胜屏蔽信息
            shengliPanel.SetActive(true);
        }

        // Set after either branch, so a second call skips all filling and only re-shows the panel
        // with the content from the first call, which keeps rewards, settlement and archive writes
        // from repeating.
        win = true;
    }

    /// <summary>
    /// 关闭胜利界面
    /// </summary>
    public void CloseShengli()
    {
        // Hides only the root panel; win stays true, so reopening shows the same results without
        // rebuilding them.
        CloseShengliPanel();
    }

    private void CloseShengliPanel()
    {
        shengliPanel.SetActive(false);
    }

    /// <summary>
    /// 排行榜单机结算
    /// </summary>
    /// <returns></returns>
    public IEnumerator setDanji()
    {

        // Hides the goal text group and every star, background and marker for the three goals,
        // waits one second, then shows the goal group and the three star backgrounds before
        // grading.
        info[0].transform.parent.gameObject.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
            xxBg[i].SetActive(false);
            xx[i].SetActive(false);
            xx1[i].SetActive(false);
            dacheng[i].SetActive(false);
            weidacheng[i].SetActive(false);
        }
        yield return new WaitForSeconds(1);

        info[0].transform.parent.gameObject.SetActive(true);
        for (int i = 0; i < 3; i++)
        {
            xxBg[i].SetActive(true);
        }
        // star records a 0 or 1 per goal for the archive string and star1 counts them; goal 0 is
        // set achieved from the start, so star1 begins at 1 and ends between 1 and 3.
        int[] star = { 1, 0, 0 };
        int star1 = 1;

        //完成步骤
        info[0].color = new Color(1, 0.7058824f, 0);
        // Goal 0 is always shown achieved, with the same orange colour (1, 0.706, 0) used for each
        // achieved goal; failed goals get grey (0.549 each).
        dacheng[0].SetActive(true);
        weidacheng[0].SetActive(false);

        // Remaining health as an integer percent, truncated: hp 37 of maxHp 50 gives 3700 / 50 =
        // 74, which earns the star if the level row's Hpshengyu is 74 or less; a maxHp of 0 makes
        // the integer division throw DivideByZeroException.
        int hp = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid).roleInfo.hp * 100 / BattleManage.Instant.GetPlayer(LoginManage.Instant.suid).roleInfo.maxHp;
        if (hp >= GameData.Instance.levelObj.dataArray[GameData.guanID].Hpshengyu)
        {
            if (hp > 100)
            {
                hp = 100;
            }
            info[1].color = new Color(1, 0.7058824f, 0);
            dacheng[1].SetActive(true);
            star[1] = 1;
            star1++;
            weidacheng[1].SetActive(false);
        }
        else
        {
            info[1].color = new Color(0.54901963f, 0.54901963f, 0.54901963f);
            dacheng[1].SetActive(false);
            weidacheng[1].SetActive(true);
        }

        // The time goal passes when timeNum is less than or equal to the level row's Time, so
        // finishing exactly on the limit (60 against 60) still earns the star.
        if (shuxingScript.Instance.timeNum <= GameData.Instance.levelObj.dataArray[GameData.guanID].Time)
        {
            info[2].color = new Color(1, 0.7058824f, 0);
            dacheng[2].SetActive(true);
            star[2] = 1;
            star1++;
            weidacheng[2].SetActive(false);
        }
        else
        {
            info[2].color = new Color(0.54901963f, 0.54901963f, 0.54901963f);
            dacheng[2].SetActive(false);
            weidacheng[2].SetActive(true);
        }
        // With three goals star1 cannot exceed 3; the clamp keeps the reveal loop below within the
        // three xx and xx1 entries.
        if (star1 > 3)
        {
            star1 = 3;
        }


        // Experience is added to the local login data before settlement, using the Addexp entry
        // for the current levelType.
        LoginManage.Instant.loginData.experience += GameData.Instance.levelObj.dataArray[GameData.guanID].Addexp[GameData.levelType];
        // max is the number of stored records for the current mode (PT when levelType is 0, JY
        // otherwise); guanID below max means a record already exists at that index, so this is
        // treated as a replay.
        int max = 0;
        if (GameData.levelType == 0)
        {
            max = ArchiveManager.Instant.mapArchive_PT.Count;
        }
        else
        {
            max = ArchiveManager.Instant.mapArchive_JY.Count;
        }
        if (GameData.guanID < max)
        {
            // Replay branch: half gold by integer division (Addgold 25 gives 12), no diamonds, the
            // diamond group hidden and the gold group moved to anchored position (0, -25).
            goldNum.transform.parent.rectTransform().anchoredPosition = new Vector2(0, -25);
            goldNum.text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType] / 2;
            diamondNum.transform.parent.gameObject.SetActive(false);
            // The settlement enumerator comes from MyHttp but is started on this component, so it
            // runs only while this MonoBehaviour stays active and is stopped if this object is
            // disabled or destroyed.
            StartCoroutine(MyHttp.Instance.SingleSettle(LoginManage.Instant.suid, GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType] / 2, 0, GameData.Instance.levelObj.dataArray[GameData.guanID].Addexp[GameData.levelType]));
        }
        else
        {
            // First-clear branch with full gold and diamonds; the tip appears only when levelType
            // is 0, guanID is 7 and exactly seven records exist.
            if (GameData.levelType == 0 && GameData.guanID == 7 && max == 7)
            {
                MyTips.Instance.openTips("英雄关已解锁");
            }
            goldNum.text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType];
            diamondNum.text = "x" + GameData.Instance.levelObj.dataArray[GameData.guanID].Adddiamond[GameData.levelType];
            StartCoroutine(MyHttp.Instance.SingleSettle(LoginManage.Instant.suid, GameData.Instance.levelObj.dataArray[GameData.guanID].Addgold[GameData.levelType], GameData.Instance.levelObj.dataArray[GameData.guanID].Adddiamond[GameData.levelType], GameData.Instance.levelObj.dataArray[GameData.guanID].Addexp[GameData.levelType]));

        }

        //只存历史最高记录
        if (GameData.Instance.ui_jindu != 1 && GameData.guanID < GameData.Instance.levelObj.dataArray.Length)
        {
            // Records are written only when ui_jindu is not 1 and guanID is inside the level
            // table. A count equal to guanID appends a new "a,b,c" record and adds achievement
            // progress (3 for mode 0, 4 otherwise). Otherwise the stored entries above 0 are
            // counted and the record is resent only for strictly more stars: stored 1,1,0 (2) with
            // star1 3 sends "1,1,1", while star1 2 writes nothing.
            if (GameData.levelType == 0)
            {
                if (ArchiveManager.Instant.mapArchive_PT.Count == GameData.guanID)
                {
                    ArchiveManager.Instant.sendArchive(GameData.levelType, GameData.guanID, star[0] + "," + star[1] + "," + star[2]);
                    GameData.Instance.setChengjiu(3, 1);

                }
                else
                {
                    int starNum = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        if (ArchiveManager.Instant.mapArchive_PT[GameData.guanID][i] > 0)
                        {
                            starNum += 1;
                        }
                    }
                    if (star1 > starNum)
                    {
                        ArchiveManager.Instant.sendArchive(GameData.levelType, GameData.guanID, star[0] + "," + star[1] + "," + star[2]);
                    }
                }
            }
            else
            {
                // Same record rule as the branch for mode 0, applied to the JY records, with
                // achievement id 4 on a first clear.
                if (ArchiveManager.Instant.mapArchive_JY.Count == GameData.guanID)
                {
                    ArchiveManager.Instant.sendArchive(GameData.levelType, GameData.guanID, star[0] + "," + star[1] + "," + star[2]);
                    GameData.Instance.setChengjiu(4, 1);
                }
                else
                {
                    int starNum = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        if (ArchiveManager.Instant.mapArchive_JY[GameData.guanID][i] > 0)
                        {
                            starNum += 1;
                        }
                    }
                    if (star1 > starNum)
                    {
                        ArchiveManager.Instant.sendArchive(GameData.levelType, GameData.guanID, star[0] + "," + star[1] + "," + star[2]);
                    }
                }
            }

        }

        // Texts are set after grading; info[1] shows the required percentage, not the player's
        // value, and info[2] shows the raw timeNum.
        info[0].text = "击败" + GameData.Instance.levelObj.dataArray[GameData.guanID].Name;
        info[1].text = "生命值剩余不少于" + GameData.Instance.levelObj.dataArray[GameData.guanID].Hpshengyu + "%";
        info[2].text = "通关时间" + shuxingScript.Instance.timeNum + "秒";
        // Reveals the earned stars in order, one every 0.2 seconds, lighting xx and xx1 together,
        // so star1 = 2 lights entries 0 and 1 after 0.2 and 0.4 seconds.
        for (int i = 0; i < star1; i++)
        {
            yield return new WaitForSeconds(0.2f);
            xx[i].SetActive(true);
            xx1[i].SetActive(true);
        }

    }
    /// <summary>
    /// 排行榜1v1结算
    /// </summary>
    public void set1v1()
    {
        // Clears the local-player marker on every row before the search below turns on the
        // matching one.
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            head1v1[i].transform.parent.GetChild(0).gameObject.SetActive(false);
        }
        // Finds the local player's row by suid and uses only the first match. winOrLose is an
        // index into topType, so it must be within that array, and a value of 1 opens the zhanshen
        // gift and may show the miji button; onGameOver receives true when winOrLose is 0.
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            if (BattleManage.Instant.qovdDataList[i].suid.Equals(LoginManage.Instant.loginData.suid))
            {
                top1v1.sprite = topType[BattleManage.Instant.qovdDataList[i].winOrLose];
                head1v1[i].transform.parent.GetChild(0).gameObject.SetActive(true);
                if (BattleManage.Instant.qovdDataList[i].winOrLose == 1)
                {
                    GameHUDControl.Instance.openZhanshenlibao();
                    if (BattleManage.Instant.qovdDataList[i].makeDamage < 2500)
                    {
                        mijiButton.SetActive(true);
                    }
                }

                //碎片游戏统计
                TalkingDataControl.onGameOver(BattleManage.Instant.qovdDataList[i].winOrLose == 0, BattleManage.Instant.qovdDataList[i].player);
                break;
            }
        }

        // Fills slot i from row i. state 1 shows the head's child 1 and swaps the slot background
        // to siwangSprite[i], and state 2 shows the duanxian marker. GetSkinData is read four
        // times, and each element indexes a GameData sprite array.
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            QovdData tmpData = BattleManage.Instant.qovdDataList[i];
            BattlePlayer p = BattleManage.Instant.GetBattlePlayer(tmpData.suid);
            head1v1[i].sprite = tmpData.image;
            head1v1[i].transform.GetChild(1).gameObject.SetActive(false);
            if (tmpData.state == 1)
            {
                head1v1[i].transform.GetChild(1).gameObject.SetActive(true);
                head1v1[i].transform.parent.GetComponent<Image>().sprite = siwangSprite[i];
            }
            name1v1[i].text = tmpData.name;
            name1v1[i].transform.parent.GetChild(13).GetComponent<Text>().text = tmpData.killNum.ToString();
            lv1v1[i].transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(p.level);
            lv1v1[i].text = GameData.Instance.getDuanweiNum(p.level).ToString();
            xin1v1[i].sprite = GameData.Instance.xinSprite[p.GetSkinData()[0]];
            kui1v1[i].sprite = GameData.Instance.kuiSprite[p.GetSkinData()[1]];
            zuo1v1[i].sprite = GameData.Instance.zuoSprite[p.GetSkinData()[2]];
            jian1v1[i].sprite = GameData.Instance.jianSprite[p.GetSkinData()[3]];
            // Only the local player's getWealth is stored in the static LobbyHUDControl.addGold,
            // overwriting any earlier value.
            gold1v1[i].text = "+" + tmpData.getWealth;
            if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
            {
                LobbyHUDControl.addGold = tmpData.getWealth;
            }
            jifen1v1a[i].text = p.arenaintegral.ToString();
            // Positive scores get a "+" prefix, while zero and negative scores are printed as they
            // are: 5 shows "+5", 0 shows "0", -3 shows "-3".
            if (tmpData.getScore > 0)
            {
                jifen1v1b[i].text = "+" + tmpData.getScore;
            }
            else
            {
                jifen1v1b[i].text = tmpData.getScore.ToString();
            }
            pingfen1v1[i].text = tmpData.grade.ToString();
            if (tmpData.state == 2)
            {
                duanxian1v1[i].SetActive(true);
            }
            else
            {
                duanxian1v1[i].SetActive(false);
            }
            // Slot 0 gets paiziSprite[0] and the other slot paiziSprite[1]; SetNativeSize then
            // resizes each image to its new sprite.
            if (i == 0)
            {
                paizi1v1[i].sprite = paiziSprite[0];
            }
            else
            {
                paizi1v1[i].sprite = paiziSprite[1];
            }
            paizi1v1[i].SetNativeSize();
        }

        // Hides both slots' child-6 star rows, five stars each: pass 0 hides the row object itself
        // and passes 1 to 4 hide its first four children. Child 7 is left unchanged, and showXX
        // turns the row back on later.
        for (int i = 0; i < 5; i++)
        {
            if (i == 0)
            {
                head1v1[0].transform.parent.GetChild(6).gameObject.SetActive(false);
                head1v1[1].transform.parent.GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                head1v1[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                head1v1[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
            }
        }

        // Starts the delayed star reveal for layout 0 and counts the game locally; win keeps this
        // from running twice per round.
        StartCoroutine(showXX(0));
        LoginManage.Instant.loginData.countgame++;
    }
    /// <summary>
    /// 排行榜2v2结算
    /// </summary>
    public void set2v2()
    {
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            head2v2[i].transform.parent.GetChild(0).gameObject.SetActive(false);
        }

        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            if (BattleManage.Instant.qovdDataList[i].suid.Equals(LoginManage.Instant.loginData.suid))
            {
                top2v2.sprite = topType[BattleManage.Instant.qovdDataList[i].winOrLose];
                head2v2[i].transform.parent.GetChild(0).gameObject.SetActive(true);
                if (BattleManage.Instant.qovdDataList[i].winOrLose == 1)
                {
                    GameHUDControl.Instance.openZhanshenlibao();
                    if (BattleManage.Instant.qovdDataList[i].makeDamage < 2500)
                    {
                        mijiButton.SetActive(true);
                    }
                }
                //碎片游戏统计
                TalkingDataControl.onGameOver(BattleManage.Instant.qovdDataList[i].winOrLose == 0, BattleManage.Instant.qovdDataList[i].player);
                break;
            }
        }

        // Slot-to-row map: slot 0 reads row 0, slot 1 row 2, slot 2 row 1, and slot 3 row 3. Rows
        // 0 and 2 land in the first two slots; with Count 2 slot 1 would index row 2, and List
        // indexing then throws ArgumentOutOfRangeException.
        int a = 0;
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            if (i == 1)
            {
                a = 2;
            }
            else if (i == 2)
            {
                a = 1;
            }
            else
            {
                a = i;
            }
            // The local-player marker is reset and set per slot here, because the slot and the row
            // it shows can differ.
            head2v2[i].transform.parent.GetChild(0).gameObject.SetActive(false);
            QovdData tmpData = BattleManage.Instant.qovdDataList[a];
            BattlePlayer p = BattleManage.Instant.GetBattlePlayer(tmpData.suid);
            if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
            {
                head2v2[i].transform.parent.GetChild(0).gameObject.SetActive(true);
            }
            head2v2[i].sprite = tmpData.image;
            head2v2[i].transform.GetChild(1).gameObject.SetActive(false);
            if (tmpData.state == 1)
            {
                head2v2[i].transform.GetChild(1).gameObject.SetActive(true);
                // Death backgrounds per pair: slots 0 and 1 use siwangSprite[0], slots 2 and 3 use
                // siwangSprite[1].
                head2v2[i].transform.parent.GetComponent<Image>().sprite = siwangSprite[i / 2];
            }
            name2v2[i].text = tmpData.name;
            name2v2[i].transform.parent.GetChild(13).GetComponent<Text>().text = tmpData.killNum.ToString();
            lv2v2[i].transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(p.level);
            lv2v2[i].text = GameData.Instance.getDuanweiNum(p.level).ToString();
            xin2v2[i].sprite = GameData.Instance.xinSprite[p.GetSkinData()[0]];
            kui2v2[i].sprite = GameData.Instance.kuiSprite[p.GetSkinData()[1]];
            zuo2v2[i].sprite = GameData.Instance.zuoSprite[p.GetSkinData()[2]];
            jian2v2[i].sprite = GameData.Instance.jianSprite[p.GetSkinData()[3]];
            gold2v2[i].text = "+" + tmpData.getWealth;
            if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
            {
                LobbyHUDControl.addGold = tmpData.getWealth;
            }
            jifen2v2a[i].text = p.arenaintegral.ToString();
            if (tmpData.getScore > 0)
            {
                jifen2v2b[i].text = "+" + tmpData.getScore;
            }
            else
            {
                jifen2v2b[i].text = tmpData.getScore.ToString();
            }
            pingfen2v2[i].text = tmpData.grade.ToString();
            if (tmpData.state == 2)
            {
                duanxian2v2[i].SetActive(true);
            }
            else
            {
                duanxian2v2[i].SetActive(false);
            }
            // Slots 0 and 1 get paiziSprite[0] and slots 2 and 3 paiziSprite[1]; an MVP row then
            // replaces it with paiziSprite[2], and if that row is the local player it also adds
            // task progress 2 and achievement progress 11.
            if (i < 2)
            {
                paizi2v2[i].sprite = paiziSprite[0];
            }
            else
            {
                paizi2v2[i].sprite = paiziSprite[1];
            }
            paizi2v2[i].SetNativeSize();

            if (tmpData.isMvp())
            {
                paizi2v2[i].sprite = paiziSprite[2];
                paizi2v2[i].SetNativeSize();

                //任务统计
                if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
                {
                    GameData.Instance.setRenwu(2, 1);
                    GameData.Instance.setChengjiu(11, 1);
                }
            }
        }
        // Hides all five stars of the child-6 row for all four slots before the delayed reveal.
        for (int i = 0; i < 5; i++)
        {
            if (i == 0)
            {
                head2v2[0].transform.parent.GetChild(6).gameObject.SetActive(false);
                head2v2[1].transform.parent.GetChild(6).gameObject.SetActive(false);
                head2v2[2].transform.parent.GetChild(6).gameObject.SetActive(false);
                head2v2[3].transform.parent.GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                head2v2[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                head2v2[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                head2v2[2].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                head2v2[3].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
            }
        }
        // Starts the reveal for layout 1, which reads battlePlayerList in the same 0, 2, 1, 3 slot
        // order.
        StartCoroutine(showXX(1));
        LoginManage.Instant.loginData.countgame++;
    }

    /// <summary>
    /// 排行榜乱斗结算
    /// </summary>
    public void setLuandou()
    {
        // Here the local row only drives the gift, the miji button and the game-over statistics;
        // unlike the other fillers, topLuandou's sprite is not set here.
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            if (BattleManage.Instant.qovdDataList[i].suid.Equals(LoginManage.Instant.loginData.suid))
            {
                if (BattleManage.Instant.qovdDataList[i].winOrLose == 1)
                {
                    GameHUDControl.Instance.openZhanshenlibao();
                    if (BattleManage.Instant.qovdDataList[i].makeDamage < 2500)
                    {
                        mijiButton.SetActive(true);
                    }
                }
                //碎片游戏统计
                TalkingDataControl.onGameOver(BattleManage.Instant.qovdDataList[i].winOrLose == 0, BattleManage.Instant.qovdDataList[i].player);
                break;
            }
        }
        // Each slot shows the row with the same index, with the local-player marker cleared and
        // then set per slot.
        for (int i = 0; i < BattleManage.Instant.qovdDataList.Count; i++)
        {
            headLuandou[i].transform.parent.GetChild(0).gameObject.SetActive(false);

            QovdData tmpData = BattleManage.Instant.qovdDataList[i];
            BattlePlayer p = BattleManage.Instant.GetBattlePlayer(tmpData.suid);
            if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
            {
                headLuandou[i].transform.parent.GetChild(0).gameObject.SetActive(true);
            }
            headLuandou[i].sprite = tmpData.image;
            headLuandou[i].transform.GetChild(1).gameObject.SetActive(false);
            if (tmpData.state == 1)
            {
                headLuandou[i].transform.GetChild(1).gameObject.SetActive(true);
                // Death backgrounds: slots 0 and 1 use siwangSprite[0], and every later slot uses
                // siwangSprite[2].
                if (i < 2)
                {
                    headLuandou[i].transform.parent.GetComponent<Image>().sprite = siwangSprite[0];
                }
                else
                {
                    headLuandou[i].transform.parent.GetComponent<Image>().sprite = siwangSprite[2];
                }
            }
            nameLuandou[i].text = tmpData.name;
            nameLuandou[i].transform.parent.GetChild(13).GetComponent<Text>().text = tmpData.killNum.ToString();
            lvLuandou[i].transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(p.level);
            lvLuandou[i].text = GameData.Instance.getDuanweiNum(p.level).ToString();
            xinLuandou[i].sprite = GameData.Instance.xinSprite[p.GetSkinData()[0]];
            kuiLuandou[i].sprite = GameData.Instance.kuiSprite[p.GetSkinData()[1]];
            zuoLuandou[i].sprite = GameData.Instance.zuoSprite[p.GetSkinData()[2]];
            jianLuandou[i].sprite = GameData.Instance.jianSprite[p.GetSkinData()[3]];
            goldLuandou[i].text = "+" + tmpData.getWealth;
            if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
            {
                LobbyHUDControl.addGold = tmpData.getWealth;
            }
            jifenLuandoua[i].text = p.arenaintegral.ToString();
            if (tmpData.getScore > 0)
            {
                jifenLuandoub[i].text = "+" + tmpData.getScore;
            }
            else
            {
                jifenLuandoub[i].text = tmpData.getScore.ToString();
            }
            pingfenLuandou[i].text = tmpData.grade.ToString();
            if (tmpData.state == 2)
            {
                duanxianLuandou[i].SetActive(true);
            }
            else
            {
                duanxianLuandou[i].SetActive(false);
            }
            // Every row starts with paiziSprite[0]; MVP rows switch to paiziSprite[2] and, for the
            // local player, add the same task and achievement progress as in set2v2.
            paiziLuandou[i].sprite = paiziSprite[0];
            paiziLuandou[i].SetNativeSize();
            if (tmpData.isMvp())
            {
                paiziLuandou[i].sprite = paiziSprite[2];
                paiziLuandou[i].SetNativeSize();
                //任务统计
                if (tmpData.suid.Equals(LoginManage.Instant.loginData.suid))
                {
                    GameData.Instance.setRenwu(2, 1);
                    GameData.Instance.setChengjiu(11, 1);
                }
            }
        }
        // Hides the child-6 star rows of slots 0 to 3 before the reveal.
        for (int i = 0; i < 5; i++)
        {
            if (i == 0)
            {
                headLuandou[0].transform.parent.GetChild(6).gameObject.SetActive(false);
                headLuandou[1].transform.parent.GetChild(6).gameObject.SetActive(false);
                headLuandou[2].transform.parent.GetChild(6).gameObject.SetActive(false);
                headLuandou[3].transform.parent.GetChild(6).gameObject.SetActive(false);
            }
            else
            {
                headLuandou[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                headLuandou[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                headLuandou[2].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
                headLuandou[3].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(false);
            }
        }

        StartCoroutine(showXX(2));
        LoginManage.Instant.loginData.countgame++;
    }

    /// <summary>
    /// 点亮星星，有顺序
    /// </summary>
    /// <param name="type">0 是1v1 1是2v2 2是乱斗</param>
    /// <returns></returns>
    IEnumerator showXX(int type)
    {
        // After 0.9 seconds, for each slot: turns on the child-6 row and its first four children
        // with sprite xingxing_Xiao[advance]; gives the child-7 row and its children
        // xingxing_Xiao[advance + 3] without activating them; then activates starlevel of the
        // child-7 stars. Entries come from battlePlayerList by position, not by suid, so
        // xingxing_Xiao must reach index advance + 3.
        yield return new WaitForSeconds(0.9f);
        if (type == 0)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    head1v1[0].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head1v1[1].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head1v1[0].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    head1v1[0].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    head1v1[1].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    head1v1[1].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                }
                else
                {
                    head1v1[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head1v1[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head1v1[0].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    head1v1[0].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    head1v1[1].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    head1v1[1].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                }

            }
            // Lights the first starlevel stars of slot 0's child-7 row: starlevel 3 turns on child
            // 7 and its children 0 and 1; 0 leaves it hidden, and the layout has room for up to 5.
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {

                if (i == 0)
                {
                    head1v1[0].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head1v1[0].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {

                if (i == 0)
                {
                    head1v1[1].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head1v1[1].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }

        }
        else if (type == 1)
        {
            // Layout 1 mirrors the 2v2 slot order: slot 1 reads battlePlayerList[2] and slot 2
            // reads battlePlayerList[1].
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    head2v2[0].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head2v2[1].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head2v2[2].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head2v2[3].transform.parent.GetChild(6).gameObject.SetActive(true);
                    head2v2[0].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    head2v2[0].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    head2v2[1].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    head2v2[1].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    head2v2[2].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    head2v2[2].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    head2v2[3].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];
                    head2v2[3].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
                else
                {
                    head2v2[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head2v2[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head2v2[2].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head2v2[3].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    head2v2[0].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    head2v2[0].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    head2v2[1].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    head2v2[1].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    head2v2[2].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    head2v2[2].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    head2v2[3].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];
                    head2v2[3].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }

            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {

                if (i == 0)
                {
                    head2v2[0].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head2v2[0].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            // Slot 1 takes its lit star count from battlePlayerList[2], matching the row it
            // displays.
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[2].starlevel; i++)
            {

                if (i == 0)
                {
                    head2v2[1].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head2v2[1].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {

                if (i == 0)
                {
                    head2v2[2].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head2v2[2].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[3].starlevel; i++)
            {

                if (i == 0)
                {
                    head2v2[3].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    head2v2[3].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Layout for the remaining type, used for Luandou: slots 0 to 3 map directly to
            // battlePlayerList entries 0 to 3, so that list needs at least four entries.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    headLuandou[0].transform.parent.GetChild(6).gameObject.SetActive(true);
                    headLuandou[1].transform.parent.GetChild(6).gameObject.SetActive(true);
                    headLuandou[2].transform.parent.GetChild(6).gameObject.SetActive(true);
                    headLuandou[3].transform.parent.GetChild(6).gameObject.SetActive(true);
                    headLuandou[0].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    headLuandou[0].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    // Logs the list size and entry 1's advance to the console before that entry
                    // indexes the sprite array.
                    Debug.Log("BattleManage.Instant.battlePlayerList===" + BattleManage.Instant.battlePlayerList.Count);
                    Debug.Log("advance===" + BattleManage.Instant.battlePlayerList[1].advance);
                    headLuandou[1].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    headLuandou[1].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    headLuandou[2].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    headLuandou[2].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    headLuandou[3].transform.parent.GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];
                    headLuandou[3].transform.parent.GetChild(7).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
                else
                {
                    headLuandou[0].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    headLuandou[1].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    headLuandou[2].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    headLuandou[3].transform.parent.GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    headLuandou[0].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    headLuandou[0].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    headLuandou[1].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    headLuandou[1].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    headLuandou[2].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    headLuandou[2].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    headLuandou[3].transform.parent.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];
                    headLuandou[3].transform.parent.GetChild(7).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }

            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {

                if (i == 0)
                {
                    headLuandou[0].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    headLuandou[0].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {

                if (i == 0)
                {
                    headLuandou[1].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    headLuandou[1].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[2].starlevel; i++)
            {

                if (i == 0)
                {
                    headLuandou[2].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    headLuandou[2].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[3].starlevel; i++)
            {

                if (i == 0)
                {
                    headLuandou[3].transform.parent.GetChild(7).gameObject.SetActive(true);
                }
                else
                {
                    headLuandou[3].transform.parent.GetChild(7).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Loads the prefab at path from Resources and instantiates it; if nothing loads, Instantiate
    /// receives null and throws. The root must carry RectTransform and ButtonCall, and for type 1
    /// or 2 its first child needs openErjicaidan1; otherwise those GetComponent calls return null
    /// and the following line throws.
    /// </summary>
    public GameObject NewWindow(string path, int type, Transform p = null)
    {

        GameObject shop = Instantiate(Resources.Load(path)) as GameObject;
        if (p == null)
        {
            // Without p the window goes under the inspector-set parent; setting transform.parent
            // keeps world position and scale, which the next lines reset.
            shop.transform.parent = parent;
        }
        else
        {
            shop.transform.parent = p;
        }

        // Scale is reset to 1, and zero offsets make a prefab with stretched anchors fill its
        // parent exactly; localPosition is then zeroed as well.
        shop.transform.localScale = new Vector3(1, 1, 1);
        //清零一下偏移参数
        shop.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        shop.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        shop.GetComponent<RectTransform>().localPosition = Vector3.zero;
        shop.GetComponent<ButtonCall>().setWindowType(type);

        // Type 1 calls openObj and type 2 calls moveObj on the first child's openErjicaidan1; any
        // other type only sets the window type.
        if (type == 1)
        {
            shop.transform.GetChild(0).GetComponent<openErjicaidan1>().openObj();
        }
        else if (type == 2)
        {
            shop.transform.GetChild(0).GetComponent<openErjicaidan1>().moveObj();
        }

        return shop;
    }

    /// <summary>
    /// 打开密急
    /// </summary>
    public void openMiji()
    {
        // Opens the miji window with type 1 under the default parent; the returned instance is not
        // kept.
        NewWindow("Prefabs/UI/MiJi/MiJi", 1);
    }
}
