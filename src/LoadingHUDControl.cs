/*
 * Drives a loading screen that shows the players of the next match while the next scene loads in
 * the background. Start picks a panel and fills the player slots through getInfo. It then calls
 * next, which starts the loadScene and sendProgress coroutines. loadScene holds the new scene at
 * its activation gate. Update moves the progress bars each frame and calls loadEnd, which opens
 * that gate once the current mode's conditions are met. The static fanhui and tuoluoID values,
 * LobbyHUDControl.gameType and FrameworkInit.Instance.isSingleGame all choose the path taken, and
 * Start reads them, so they must be set before this scene starts. showXX fills in the star sprites
 * and reveals them after a short pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static SocketSend;
using DG.Tweening;

/// <summary>
/// There is one component per loading scene, and Awake records it so other code can reach it
/// through Instance.
/// </summary>
public class LoadingHUDControl : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the live component and read back through Instance.
    /// </summary>
    static LoadingHUDControl _instance;
    /// <summary>
    /// Panels indexed by game type. Start activates panel[0] in single games and
    /// panel[LobbyHUDControl.gameType] otherwise, so the array needs an entry for every gameType
    /// value in use.
    /// </summary>
    public GameObject[] panel;
    /// <summary>
    /// Receives one randomly chosen entry of tips_str, after a fixed prefix.
    /// </summary>
    public Text tips;
    //页面数据
    public static int tuoluoID;
    /// <summary>
    /// Fill image of the overall bar used only on the fanhui path, where Update sets it from
    /// async.progress. On a fresh entry Start hides this image's parent, so the bar is not visible.
    /// </summary>
    public Image jindutiao;
    public GameObject logo;
    /// <summary>
    /// Slots for single games and for gameType 0. Each slot's child 0 holds four part images. Its
    /// child 1 is the head image, with these children: 1 is the name, 2 the progress fill (its
    /// child 0 is the percent text), 3 the rank text (its child 0 is the rank number), 4 the win
    /// rate, and 5 and 6 are star rows. Every method here reaches into a slot through these
    /// indices.
    /// </summary>
    public Image[] obj1v1;
    public GameObject vs1v1;
    /// <summary>
    /// Four slots for gameType 1, laid out the same way as the obj1v1 slots.
    /// </summary>
    public Image[] obj2v2;
    public GameObject vs2v2;
    /// <summary>
    /// Four slots for any gameType other than 0 or 1, with the same child layout as obj1v1.
    /// </summary>
    public Image[] objLuandou;
    public GameObject vsLuandou;
    /// <summary>
    ///  是从主界面返回再次进入的 
    ///  是表示在游戏内部切换场景
    /// </summary> 
    public static bool fanhui;
    public static bool qianghua;
    public static bool zuzhuang;
    //异步对象
    AsyncOperation async;
    //进度条进度
    int progress = 0;
    /// <summary>
    /// Frame counter that rises by one per Update until it reaches 100. It drives the single-game
    /// bar. On the multiplayer path it also sets a minimum of about 100 frames before the scene may
    /// activate.
    /// </summary>
    int loadNum = 0;
    /// <summary>
    /// Star counts for single-game opponents, built by getInfo from sceneData.starLevel and read by
    /// showXX. Entry 0 belongs to slot 1, entry 1 to slot 2 and entry 2 to slot 3.
    /// </summary>
    int[] star;
    /// <summary>
    /// Offsets into GameData.Instance.xingxing_Xiao for the same opponents, taken from the same
    /// source and indexed like star.
    /// </summary>
    int[] advance;
    /// <summary>
    /// Start picks one of these at random for the tips text.
    /// </summary>
    private string[] tips_str = new string[]
    {
        "利用加速技能撞击其他的陀螺，可造成更多伤害",
        "大乱斗中击败的陀螺越多获得奖励越丰厚",
        "活用竞技场中的机关可以更有效的对其他陀螺造成更多伤害",
        "比赛场寻找恢复道具可以更好的游戏"
    };
    /// <summary>
    /// Maps part type to a child index under a slot's child 0. Part 0 goes to child 3, part 1 to
    /// child 2, part 2 to child 1 and part 3 to child 0.
    /// </summary>
    int[] num = { 3, 2, 1, 0 };
    /// <summary>
    /// Returns the component that Awake recorded.
    /// </summary>
    public static LoadingHUDControl Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoadingHUDControl();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Awake runs before Start, so Instance already points at this component when Start and the
    /// coroutines run.
    /// </summary>
    public void Awake()
    {
        _instance = this;
    }
    /// <summary>
    /// 设置陀螺零件
    /// </summary>
    /// <param name="img"></param>
    /// <param name="type"></param>
    /// <param name="id"></param>
    private void setLingjian(Image img, int type, int id)
    {

        // type is the part index 0 to 3 as looped in getInfo, and it picks which GameData sprite
        // table to use; id indexes that table. Any other type leaves img unchanged.
        switch (type)
        {
            case 0: img.sprite = GameData.Instance.xinSprite[id]; break;
            case 1: img.sprite = GameData.Instance.kuiSprite[id]; break;
            case 2: img.sprite = GameData.Instance.zuoSprite[id]; break;
            case 3: img.sprite = GameData.Instance.jianSprite[id]; break;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Invoke finds playSound by its name string, so renaming that method silently stops the
        // sound. The half-second delay comes from the second argument.
        Invoke("playSound", 0.5F);
        // Music is paused for the whole loading screen, and nothing in this class resumes it.
        Music.Instance().PauseMusic();
        //初始化数据
        if (fanhui == false)
        {
            // On a fresh entry the logo and the overall bar stay hidden, and each slot shows its
            // own progress instead.
            logo.SetActive(false);
            jindutiao.transform.parent.gameObject.SetActive(false);

            // Single games always use the first panel. Online modes use the panel whose index is
            // the lobby's gameType.
            if (FrameworkInit.Instance.isSingleGame)
                panel[0].SetActive(true);
            else
                panel[LobbyHUDControl.gameType].SetActive(true);

            // Resetting the counter makes Update count a fresh 100 frames for this load.
            loadNum = 0;
            getInfo();
        }
        else
        {
            // On this path getInfo is not called, so no slots are filled and only the logo and the
            // overall bar are shown.
            logo.SetActive(true);
            jindutiao.transform.parent.gameObject.SetActive(true);
        }
        System.Random rd = new System.Random();
        // Next's upper bound is exclusive, so with four tips the result is 0, 1, 2 or 3, each
        // equally likely.
        int num = rd.Next(0, tips_str.Length);
        if (num == tips_str.Length)
        {
            num = tips_str.Length - 1;
        }
        tips.text = "温馨提示：" + tips_str[num];
        Debug.Log("Loading Scene Name: " + LoadLevel.sceneName);
        // Loading starts only after the panel and slots are set up. loadScene assigns async, which
        // Update waits for.
        next();
    }
    void playSound()
    {
        Music.Instance().playSound("vs");
    }
    // Update is called once per frame
    void Update()
    {
        // async stays null until loadScene has run, so Update does nothing before then.
        if (async == null)
            return;
        //主界面返回再次进入
        if (LoadingHUDControl.fanhui)
        {
            // Unity halts progress at 0.9 while activation is blocked, so the factor 1.111
            // stretches that to a full bar. For example, 0.9 × 1.111 = 0.9999, and 0.45 gives 0.5.
            jindutiao.fillAmount = async.progress * 1.111F;
            // 0.9 × 111.11 = 99.999 passes this check, so the gate opens as soon as loading parks
            // at 0.9. Any progress below about 0.891 keeps waiting.
            if (async.progress * 111.11f >= 99f)
            {
                loadEnd();
            }
        }
        else if (FrameworkInit.Instance.isSingleGame)
        {
            // Single games have no remote players, so slot 0's bar simply counts 1% per frame. It
            // reaches 100% after 100 frames whatever the real load state.
            if (loadNum < 100)
            {
                loadNum++;
                obj1v1[0].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = loadNum * 1f / 100;
            }
            else
            {
                // The gate opens only when the count ends, and the new scene then activates as
                // soon as its own loading is complete.
                async.allowSceneActivation = true;
            }
            // The percent text shows the frame counter, so after 37 frames it reads 37%.
            obj1v1[0].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = loadNum + "%";
        }
        else
        {
            // Slot i shows the progress value held by list entry i in BattleManage, so list order
            // is screen order. The list must not be longer than the slot array for this mode.
            if (LobbyHUDControl.gameType == 0)
            {
                for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
                {
                    BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                    obj1v1[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = player.progress + "%";
                    obj1v1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = player.progress * 1f / 100;
                }
            }
            else if (LobbyHUDControl.gameType == 1)
            {
                for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
                {
                    BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                    obj2v2[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = player.progress + "%";
                    obj2v2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = player.progress * 1f / 100;
                }
            }
            else
            {
                for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
                {
                    BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                    objLuandou[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = player.progress + "%";
                    objLuandou[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = player.progress * 1f / 100;
                }
            }
            // Counts to 100 and then stops. The end condition below needs this count.
            if (loadNum < 100)
            {
                loadNum++;
            }
            // All three conditions must hold at once: local loading is parked at 0.9, the battle
            // state is Start, and at least 100 frames have passed. Until BattleManage reports
            // Start, the scene stays held even if every bar reads 100%.
            if (async.progress >= 0.9f && BattleManage.Instant.battleData.battleState == BattleState.Start && loadNum >= 100)
            {
                loadEnd();
            }
        }
    }
    /// <summary>
    /// 显示加载陀螺的影响
    /// </summary>
    private void getInfo()
    {
        // On the fanhui path the method returns at once and leaves the slots untouched.
        if (fanhui)
        {
            return;
        }
        if (FrameworkInit.Instance.isSingleGame)
        {
            // heros and starLevel are '&'-separated lists, so "3&5" splits into two entries. The
            // length of starLevel sets the size of both star and advance.
            string[] heros = BattleManage.Instant.sceneData.heros.Split('&');
            string[] starLevel = BattleManage.Instant.sceneData.starLevel.Split('&');
            star = new int[starLevel.Length];
            advance = new int[starLevel.Length];
            for (int i = 0; i < star.Length; i++)
            {
                // Each starLevel entry v splits into a star count of (v−1) mod 6 and an offset of
                // (v−1) div 6. So v = 14 gives star 1 and advance 2, v = 6 gives star 5 and
                // advance 0, and v = 7 gives star 0 and advance 1. A non-numeric entry makes
                // int.Parse throw.
                star[i] = (int.Parse(starLevel[i]) - 1) % 6;
                advance[i] = (int.Parse(starLevel[i]) - 1) / 6;
                Debug.Log(i + "================advance==================" + advance[i]);
                Debug.Log(i + "================star==================" + star[i]);
            }


            Debug.Log("BattleManage.Instant.sceneData.roomType===========" + BattleManage.Instant.sceneData.roomType);
            // roomType decides which of the four obj1v1 slots appear and where. Case 0 stacks two
            // slots at y 45 and −25. Cases 1 and 2 show all four. Case 3 centres slot 0 at y 0 and
            // shows slots 1 and 3. Case 4 shows slots 0 to 2. Any other value activates none.
            switch (BattleManage.Instant.sceneData.roomType)
            {
                case 0:
                    obj1v1[0].gameObject.SetActive(true);
                    obj1v1[0].rectTransform.anchoredPosition = new Vector2(obj1v1[0].rectTransform.anchoredPosition.x, 45);
                    obj1v1[1].gameObject.SetActive(true);
                    obj1v1[1].rectTransform.anchoredPosition = new Vector2(obj1v1[1].rectTransform.anchoredPosition.x, -25);

                    break;
                case 1:
                    obj1v1[0].gameObject.SetActive(true);
                    obj1v1[1].gameObject.SetActive(true);
                    obj1v1[2].gameObject.SetActive(true);
                    obj1v1[3].gameObject.SetActive(true);
                    break;
                case 2:
                    obj1v1[0].gameObject.SetActive(true);
                    obj1v1[1].gameObject.SetActive(true);
                    obj1v1[2].gameObject.SetActive(true);
                    obj1v1[3].gameObject.SetActive(true);
                    break;
                case 3:
                    obj1v1[0].gameObject.SetActive(true);
                    obj1v1[0].rectTransform.anchoredPosition = new Vector2(obj1v1[0].rectTransform.anchoredPosition.x, 0);
                    obj1v1[1].gameObject.SetActive(true);
                    obj1v1[3].gameObject.SetActive(true);
                    break;
                case 4:
                    obj1v1[0].gameObject.SetActive(true);
                    obj1v1[1].gameObject.SetActive(true);
                    obj1v1[2].gameObject.SetActive(true);
                    break;
                default:
                    break;
            }
            // A portrait longer than two characters is looked up through GetDownHead, and if that
            // lookup has no sprite yet the slot keeps its current image. Shorter values are parsed
            // as an index into headSprite, so "7" selects headSprite[7].
            if (LoginManage.Instant.loginData.portrait.Length>2)
            {
                if (LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait) != null && LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait).spriteImage != null)
                {
                    obj1v1[0].transform.GetChild(1).GetComponent<Image>().sprite = LoginManage.Instant.GetDownHead(LoginManage.Instant.loginData.portrait).spriteImage;
                }
            }
            else
            {
                obj1v1[0].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(LoginManage.Instant.loginData.portrait)];
            }
            // Both the rank text and the rank number come from loginData.grading, through the two
            // GameData helpers.
            obj1v1[0].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LoginManage.Instant.loginData.name;
            obj1v1[0].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(LoginManage.Instant.loginData.grading);
            obj1v1[0].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(LoginManage.Instant.loginData.grading).ToString();
            obj1v1[0].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = LoginManage.Instant.loginData.winRate + "%";


            // The local player starts at 0%, and Update then raises this bar one step per frame.
            obj1v1[0].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;
            obj1v1[0].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "0%";


            // Slot 1 is the stage opponent. guanID picks its row in levelObj.dataArray, and
            // levelType picks the column of that row's Level and Odds arrays. Its bar is set
            // straight to 100%.
            obj1v1[1].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[GameData.guanID];
            obj1v1[1].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[GameData.guanID].Name;
            obj1v1[1].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(GameData.Instance.levelObj.dataArray[GameData.guanID].Level[GameData.levelType]);
            obj1v1[1].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(GameData.Instance.levelObj.dataArray[GameData.guanID].Level[GameData.levelType]).ToString();
            obj1v1[1].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[GameData.guanID].Odds[GameData.levelType];
            obj1v1[1].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 1;
            obj1v1[1].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "100%";
            // Slot 2 is filled only if roomType activated it. heros[0] serves both as the head
            // index and as the level row.
            if (obj1v1[2].gameObject.activeSelf)
            {
                obj1v1[2].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(heros[0])];
                obj1v1[2].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[int.Parse(heros[0])].Name;
                obj1v1[2].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(GameData.Instance.levelObj.dataArray[int.Parse(heros[0])].Level[GameData.levelType]);
                obj1v1[2].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(GameData.Instance.levelObj.dataArray[int.Parse(heros[0])].Level[GameData.levelType]).ToString();
                obj1v1[2].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[int.Parse(heros[0])].Odds[GameData.levelType];
                obj1v1[2].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 1;
                obj1v1[2].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "100%";
            }
            if (obj1v1[3].gameObject.activeSelf)
            {
                // Slot 3 reads heros[2], or heros[1] when heros has exactly two entries. For
                // example, roomType 3 with heros "4&9" shows row 9 here.
                int num = 2;
                if (heros.Length == 2)
                {
                    num = 1;
                }
                obj1v1[3].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(heros[num])];
                obj1v1[3].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[int.Parse(heros[num])].Name;
                obj1v1[3].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(GameData.Instance.levelObj.dataArray[int.Parse(heros[num])].Level[GameData.levelType]);
                obj1v1[3].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(GameData.Instance.levelObj.dataArray[int.Parse(heros[num])].Level[GameData.levelType]).ToString();
                obj1v1[3].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = GameData.Instance.levelObj.dataArray[int.Parse(heros[num])].Odds[GameData.levelType];
                obj1v1[3].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 1;
                obj1v1[3].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "100%";
            }

            //陀螺零件显示
            for (int i = 0; i < 4; i++)
            {
                // Slot 0's four parts come from the bag entry at tuoluoID. Part i is drawn on
                // child num[i] of the slot's child 0, so part 0 appears on child 3.
                setLingjian(obj1v1[0].transform.GetChild(0).GetChild(num[i]).GetComponent<Image>(), i, BagManage.Instant.toupieList[tuoluoID].skinData[i]);
            }
            for (int i = 0; i < 4; i++)
            {
                // The stage opponent's parts come from its row's Lingjian array, in the same part
                // order.
                setLingjian(obj1v1[1].transform.GetChild(0).GetChild(num[i]).GetComponent<Image>(), i, GameData.Instance.levelObj.dataArray[GameData.guanID].Lingjian[i]);
            }
            if (obj1v1[2].gameObject.activeSelf)
            {
                for (int i = 0; i < 4; i++)
                {
                    setLingjian(obj1v1[2].transform.GetChild(0).GetChild(num[i]).GetComponent<Image>(), i, GameData.Instance.levelObj.dataArray[int.Parse(heros[0])].Lingjian[i]);
                }
            }
            if (obj1v1[3].gameObject.activeSelf)
            {
                // Uses the same heros choice as slot 3's head above, so the parts match the
                // portrait shown.
                int heroIndex = 2;
                if (heros.Length == 2)
                {
                    heroIndex = 1;
                }
                for (int i = 0; i < 4; i++)
                {
                    setLingjian(obj1v1[3].transform.GetChild(0).GetChild(num[i]).GetComponent<Image>(), i, GameData.Instance.levelObj.dataArray[int.Parse(heros[heroIndex])].Lingjian[i]);
                }
            }
            // Started only after the slots are filled, because showXX reads the star and advance
            // arrays built above.
            StartCoroutine(showXX());
        }
        else if (LobbyHUDControl.gameType == 0)
        {
            // Online 1v1 always uses the two stacked slots, placed as in roomType 0.
            obj1v1[0].gameObject.SetActive(true);
            obj1v1[0].rectTransform.anchoredPosition = new Vector2(obj1v1[0].rectTransform.anchoredPosition.x, 45);
            obj1v1[1].gameObject.SetActive(true);
            obj1v1[1].rectTransform.anchoredPosition = new Vector2(obj1v1[1].rectTransform.anchoredPosition.x, -25);
            for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
            {
                BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                // Same portrait rule as for the single-game local player: a longer value means a
                // downloaded head, a shorter one a headSprite index.
                if (player.portrait.Length>2)
                {
                    if (LoginManage.Instant.GetDownHead(player.portrait)!=null&& LoginManage.Instant.GetDownHead(player.portrait).spriteImage!=null)
                    {
                        obj1v1[i].transform.GetChild(1).GetComponent<Image>().sprite = LoginManage.Instant.GetDownHead(player.portrait).spriteImage;
                    }
                }
                else
                {
                    obj1v1[i].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(player.portrait)];
                }
                obj1v1[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = player.name;
                obj1v1[i].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(player.level);
                obj1v1[i].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(player.level).ToString();
                obj1v1[i].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = player.winRate + "%";
                // Bars start at 0% and are then driven by each player's progress value in Update.
                obj1v1[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;
                obj1v1[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "0%";
                for (int j = 0; j < 4; j++)
                {
                    // Each player's parts come from GetSkinData, which supplies one entry per part
                    // type.
                    setLingjian(obj1v1[i].transform.GetChild(0).GetChild(num[j]).GetComponent<Image>(), j, BattleManage.Instant.battlePlayerList[i].GetSkinData()[j]);
                }
            }

            // Hides each slot's row 5. When i = 0 it hides child 5 itself, and when i is 1 to 4 it
            // hides that child's children 0 to 3. showXX turns them back on 0.9 s later.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    obj1v1[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                }
            }
            StartCoroutine(showXX());
        }
        else if (LobbyHUDControl.gameType == 1)
        {

            // Slots follow list order. The hiding loop below and showXX address slots and list
            // entries 0 to 3 directly, so this mode expects four players.
            for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
            {
                BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                if (player.portrait.Length>2)
                {
                    if (LoginManage.Instant.GetDownHead(player.portrait) != null && LoginManage.Instant.GetDownHead(player.portrait).spriteImage != null)
                    {
                        obj2v2[i].transform.GetChild(1).GetComponent<Image>().sprite = LoginManage.Instant.GetDownHead(player.portrait).spriteImage;
                    }
                }
                else
                {
                    obj2v2[i].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(player.portrait)];
                }
                obj2v2[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = player.name;
                obj2v2[i].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(player.level);
                obj2v2[i].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(player.level).ToString();
                obj2v2[i].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = player.winRate + "%";
                obj2v2[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;
                obj2v2[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "0%";
                for (int j = 0; j < 4; j++)
                {
                    setLingjian(obj2v2[i].transform.GetChild(0).GetChild(num[j]).GetComponent<Image>(), j, BattleManage.Instant.battlePlayerList[i].GetSkinData()[j]);
                }
            }

            // Hides row 5 on all four slots, just as in the 1v1 branch, so showXX can reveal the
            // rows together.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    obj2v2[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    obj2v2[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    obj2v2[2].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    obj2v2[3].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                }
                else
                {
                    obj2v2[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    obj2v2[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    obj2v2[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    obj2v2[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                }
            }
            StartCoroutine(showXX());
        }
        else
        {
            // Every gameType other than 0 or 1 fills the objLuandou slots the same way the 2v2
            // branch fills obj2v2.
            for (int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++)
            {
                BattlePlayer player = BattleManage.Instant.battlePlayerList[i];
                if (player.portrait.Length>2)
                {
                    if (LoginManage.Instant.GetDownHead(player.portrait) != null && LoginManage.Instant.GetDownHead(player.portrait).spriteImage != null)
                    {
                        objLuandou[i].transform.GetChild(1).GetComponent<Image>().sprite = LoginManage.Instant.GetDownHead(player.portrait).spriteImage;
                    }
                }
                else
                {
                    objLuandou[i].transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(player.portrait)];
                }
                objLuandou[i].transform.GetChild(1).GetChild(1).GetComponent<Text>().text = player.name;
                objLuandou[i].transform.GetChild(1).GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(player.level);
                objLuandou[i].transform.GetChild(1).GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(player.level).ToString();
                objLuandou[i].transform.GetChild(1).GetChild(4).GetComponent<Text>().text = player.winRate + "%";
                objLuandou[i].transform.GetChild(1).GetChild(2).GetComponent<Image>().fillAmount = 0;
                objLuandou[i].transform.GetChild(1).GetChild(2).GetChild(0).GetComponent<Text>().text = "0%";
                for (int j = 0; j < 4; j++)
                {
                    setLingjian(objLuandou[i].transform.GetChild(0).GetChild(num[j]).GetComponent<Image>(), j, BattleManage.Instant.battlePlayerList[i].GetSkinData()[j]);
                }
            }
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    objLuandou[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    objLuandou[2].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                    objLuandou[3].transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
                }
                else
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    objLuandou[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    objLuandou[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                    objLuandou[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(false);
                }
            }
            StartCoroutine(showXX());
        }
    }

    /// <summary>
    /// Works in two phases. First it assigns star sprites to rows 5 and 6 of every slot. After 0.9
    /// s it shows all five row-5 images and as many row-6 images as each player's star count.
    /// </summary>
    IEnumerator showXX()
    {
        // The reveal loops below use child 6 plus its children 0 to 3, which covers star counts up
        // to 5. Any player above that is logged with suid and name.
        for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
        {
            if (BattleManage.Instant.battlePlayerList[i].starlevel > 5)
            {
                Debug.LogError("StartLevel=" + BattleManage.Instant.battlePlayerList[i].starlevel + "==>suid=" + BattleManage.Instant.battlePlayerList[i].suid + "==>name=" + BattleManage.Instant.battlePlayerList[i].name);
            }
        }
        if (FrameworkInit.Instance.isSingleGame)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    // Row 5 images use xingxing_Xiao[advance] and row 6 images use
                    // xingxing_Xiao[advance + 3], so advance 2 selects entries 2 and 5. The local
                    // player's offset comes from loginData.advance, and the opponents' offsets
                    // come from the advance array.
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[LoginManage.Instant.loginData.advance];
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[0]];

                    obj1v1[0].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[LoginManage.Instant.loginData.advance + 3];
                    obj1v1[1].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[0] + 3];

                    // star.Length is the number of parsed opponents. Slot 2 needs at least two of
                    // them, and slot 3 at least three.
                    if (star.Length > 1)
                    {
                        obj1v1[2].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[1]];
                        obj1v1[2].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[1] + 3];
                    }
                    if (star.Length > 2)
                    {
                        obj1v1[3].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[2]];
                        obj1v1[3].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[2] + 3];
                    }
                }
                else
                {
                    // The same two sprites are copied onto children 0 to 3 of rows 5 and 6.
                    obj1v1[0].transform.GetChild(1).transform.GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[LoginManage.Instant.loginData.advance];
                    obj1v1[1].transform.GetChild(1).transform.GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[0]];

                    obj1v1[0].transform.GetChild(1).transform.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[LoginManage.Instant.loginData.advance + 3];
                    obj1v1[1].transform.GetChild(1).transform.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[0] + 3];

                    if (star.Length > 1)
                    {
                        obj1v1[2].transform.GetChild(1).transform.GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[1]];
                        obj1v1[2].transform.GetChild(1).transform.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[1] + 3];
                    }
                    if (star.Length > 2)
                    {
                        obj1v1[3].transform.GetChild(1).transform.GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[2]];
                        obj1v1[3].transform.GetChild(1).transform.GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[advance[2] + 3];
                    }
                }
            }
        }
        else if (LobbyHUDControl.gameType == 0)
        {

            // Online modes read advance straight from the battle player list, using entry i for
            // slot i.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];

                    obj1v1[0].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    obj1v1[1].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];

                    obj1v1[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    obj1v1[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                }
            }

        }
        else if (LobbyHUDControl.gameType == 1)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    // Four-player modes assign sprites to all four slots from list entries 0 to 3.
                    obj2v2[0].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    obj2v2[1].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    obj2v2[2].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    obj2v2[3].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];

                    obj2v2[0].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    obj2v2[1].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    obj2v2[2].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    obj2v2[3].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
                else
                {
                    obj2v2[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    obj2v2[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    obj2v2[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    obj2v2[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];

                    obj2v2[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    obj2v2[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    obj2v2[2].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    obj2v2[3].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
            }
        }
        else
        {
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    objLuandou[1].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    objLuandou[2].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    objLuandou[3].transform.GetChild(1).GetChild(5).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];

                    objLuandou[0].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    objLuandou[1].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    objLuandou[2].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    objLuandou[3].transform.GetChild(1).GetChild(6).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
                else
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance];
                    objLuandou[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance];
                    objLuandou[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance];
                    objLuandou[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance];

                    objLuandou[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[0].advance + 3];
                    objLuandou[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[1].advance + 3];
                    objLuandou[2].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[2].advance + 3];
                    objLuandou[3].transform.GetChild(1).GetChild(6).GetChild(i - 1).GetComponent<Image>().sprite = GameData.Instance.xingxing_Xiao[BattleManage.Instant.battlePlayerList[3].advance + 3];
                }
            }
        }
        // The pause lets the panel appear before the stars do. The coroutine then resumes to
        // reveal them.
        yield return new WaitForSeconds(0.9f);
        if (FrameworkInit.Instance.isSingleGame)
        {
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    // Single games activate row 5 on all four slots. Slots that roomType left
                    // inactive still stay invisible, because their parent is inactive.
                    obj1v1[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj1v1[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj1v1[2].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj1v1[3].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj1v1[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj1v1[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            // Reveals loginData.starlevel row-6 images for the local player. A count of 3 turns on
            // child 6 and its children 0 and 1, and a count of 0 shows none.
            for (int i = 0; i < LoginManage.Instant.loginData.starlevel; i++)
            {
                if (i == 0)
                {
                    obj1v1[0].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            // Opponent counts come from the star array. A starLevel entry of 14 gives star 1,
            // which shows only child 6.
            for (int i = 0; i < star[0]; i++)
            {
                if (i == 0)
                {
                    obj1v1[1].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            if (star.Length > 1)
            {
                for (int i = 0; i < star[1]; i++)
                {
                    if (i == 0)
                    {
                        obj1v1[2].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);

                    }
                    else
                    {
                        obj1v1[2].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    }
                }
            }
            if (star.Length > 2)
            {
                for (int i = 0; i < star[2]; i++)
                {
                    if (i == 0)
                    {
                        obj1v1[3].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                    }
                    else
                    {
                        obj1v1[3].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                    }
                }
            }
        }
        else if (LobbyHUDControl.gameType == 0)
        {
            // Online 1v1 reveals row 5 on both slots.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj1v1[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj1v1[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            // Each slot shows as many row-6 images as its player's starlevel, following the same
            // counting rule as the single-game branch.
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {
                if (i == 0)
                {
                    obj1v1[0].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {
                if (i == 0)
                {
                    obj1v1[1].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj1v1[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
        }
        else if (LobbyHUDControl.gameType == 1)
        {
            // Four-player modes reveal row 5 on all four slots.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    obj2v2[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj2v2[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj2v2[2].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    obj2v2[3].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                }
                else
                {
                    obj2v2[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj2v2[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj2v2[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    obj2v2[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            // Row 6 for slot 0 follows the starlevel of list entry 0. The three loops after it do
            // the same for entries 1 to 3.
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {
                if (i == 0)
                {
                    obj2v2[0].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj2v2[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {
                if (i == 0)
                {
                    obj2v2[1].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj2v2[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[2].starlevel; i++)
            {
                if (i == 0)
                {
                    obj2v2[2].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj2v2[2].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[3].starlevel; i++)
            {
                if (i == 0)
                {
                    obj2v2[3].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    obj2v2[3].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Brawl-style layouts reveal stars exactly as the 2v2 branch does, but on objLuandou.
            for (int i = 0; i < 5; i++)
            {
                if (i == 0)
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    objLuandou[1].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    objLuandou[2].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                    objLuandou[3].transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
                }
                else
                {
                    objLuandou[0].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    objLuandou[1].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    objLuandou[2].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                    objLuandou[3].transform.GetChild(1).GetChild(5).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[0].starlevel; i++)
            {
                if (i == 0)
                {
                    objLuandou[0].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    objLuandou[0].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[1].starlevel; i++)
            {
                if (i == 0)
                {
                    objLuandou[1].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    objLuandou[1].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[2].starlevel; i++)
            {
                if (i == 0)
                {
                    objLuandou[2].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    objLuandou[2].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
            for (int i = 0; i < BattleManage.Instant.battlePlayerList[3].starlevel; i++)
            {
                if (i == 0)
                {
                    objLuandou[3].transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
                }
                else
                {
                    objLuandou[3].transform.GetChild(1).GetChild(6).GetChild(i - 1).gameObject.SetActive(true);
                }
            }
        }
    }



    #region 异步加载场景
    /// <summary>
    /// 异步加载下一个场景
    /// </summary>
    void next()
    {
        // loadScene runs up to its first yield before StartCoroutine returns, so async is already
        // assigned when sendProgress first reads it.
        StartCoroutine(loadScene());
        StartCoroutine(sendProgress());
    }
    /// <summary>
    /// 不等场景加载完成，提前加载场景，此刻场景的targetObject上Start()还不会执行,
    /// 其它子节点上Awake还已经执行了若有需要Start()执行的初始化内容，
    /// 可以删除,async.allowSceneActivation = false这句代码])
    /// </summary>
    /// <returns></returns>
    IEnumerator loadScene()
    {
        // The scene to load is named by LoadLevel.sceneName.
        async = SceneManager.LoadSceneAsync(LoadLevel.sceneName.ToString());
        // Activation is blocked, so progress halts at 0.9 until loadEnd sets the flag back.
        // Without this line the new scene would replace the loading screen as soon as it finished
        // loading.
        async.allowSceneActivation = false;
        yield return async;
    }
    /// <summary>
    /// 发送进度
    /// </summary>
    /// <returns></returns>
    IEnumerator sendProgress()
    {
        // Waits one frame, then reports every 0.1 s.
        yield return null;
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            if (FrameworkInit.Instance.isSingleGame)
            {

            }
            else
            {
                // On the fanhui path nothing is sent, and progress is only logged and checked.
                if (fanhui == false)
                {
                    Debug.Log("发送了一次");
                    for (int i = 0; i < BattleManage.Instant.battlePlayerList.Count; i++)
                    {
                        // Only list entries whose sessionId equals battleData.sessionId send a
                        // report, using that entry's suid.
                        if (BattleManage.Instant.battlePlayerList[i].sessionId == BattleManage.Instant.battleData.sessionId)
                        {
                            // The value sent is progress × 111.11, rounded, so 0.45 sends 50 and
                            // 0.9 sends 100.
                            SocketManage.battleClient.SendClient(BattleManage.Instant.battlePlayerList[i].suid, BattleSend.LoadProgress, string.Empty + Mathf.RoundToInt(async.progress * 111.11f));
                        }
                    }
                }

                // async.progress stops at 0.9f = 100%load
                Debug.Log(string.Format("[async.progress*111.11={0}]", Mathf.RoundToInt(async.progress * 111.11f)));
                // Reporting stops once the scaled value reaches 99. The last value sent is
                // therefore 99 or more, and 100 when progress sits at 0.9.
                if (async.progress * 111.11f >= 99f)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Update calls this once its mode's conditions hold. It releases the activation gate that
    /// loadScene set. It is public, so other code can also release the gate.
    /// </summary>
    public void loadEnd()
    {
        async.allowSceneActivation = true;
    }
    #endregion
}
