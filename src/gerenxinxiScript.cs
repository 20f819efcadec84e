/*
 * Drives the personal-info screen and its child panels for avatar change, profile edit, redeem
 * code and account binding. Each panel is opened with SetActive plus openObj on the openErjicaidan
 * of its first child, and closed only through closeObj. Work runs in two steps: an open or submit
 * method checks input and either uses LoginManage's cached loginData or starts a MyHttp coroutine,
 * and the public methods ending in OK, callBack or Shibai take results and write them into the UI.
 * The GameData flags shangchuantouxiang and xiugainicheng are raised the first time their panels
 * open. Raising them clears lobby red dots through LobbyHUDControl, and the flags are saved with
 * SaveData.save.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;

/// <summary>
/// 个人信息.
/// 主要管理玩家个人信息界面.
/// 主要作用:修改昵称 修改性别 兑换码 绑定玩家账号 修改玩家头像 打开个人信息 查看个人战绩.
/// </summary>
public class gerenxinxiScript : MonoBehaviour
{
    #region  
    /// <summary>
    /// Backing field for Instance. Awake assigns it, and Instance falls back to FindObjectOfType
    /// only while it is still null, for example when it is read before this object's Awake has run.
    /// </summary>
    private static gerenxinxiScript _instance;

    //个人信息UI类
    public GameObject gerenxinxiPanel;         // 个人信息界面  
    public GameObject genghuantouxiangPanel;   //更该玩家个人头像界面 
    public GameObject xiugaiziliaoPanel;       //修改个人信息界面 
    public GameObject duihuanmaPanel;          //兑换码界面
    public GameObject bangdingzhanghaoPanel;   //绑定个人账户界面
    public Image myHead;                       //玩家个人头像
    public GameObject nan;                     //性别为男
    public GameObject nv;                      //性别为女

    public Text nameText;                      //玩家名称文本
    public Text lvText;                        //玩家段位文本
    public Text zongjishashuText;              //总击杀文本
    public Text jingjipaimingText;             //玩家竞技排名文本
    public Text shenglijushuText;              //玩家获得胜利局数文本
    public Text powerText;                     //玩家战斗力文本
    public Text zhanghaoText;                  //玩家账户文本
    public Text jingjijifenText;               //玩家竞技积分文本(Score)
    public Text zongjushuText;                 //玩家比赛总局数文本

    /// <summary>
    /// setPlayerInfo writes slots 0 to 3 in the same order as the entries of LoginData.getSkinData,
    /// so this array needs at least four elements. The first element's parent also needs a Text at
    /// child 4.
    /// </summary>
    public Image[] tuoluo;                     //玩家四种类型武器皮肤头像(头 盔 左手臂 右手臂)
    /// <summary>
    /// Slots 0 to 3 follow getSkinData order. Each element's parent must carry an Image for the
    /// quality background and a Text at child 1 for the name.
    /// </summary>
    public Image[] lingjian;                   //玩家四种类型灵件头像(头 盔 左手臂 右手臂)

    /// <summary>
    /// setPlayerInfo writes indices 0 to 4 of both star arrays, so each needs at least five
    /// elements.
    /// </summary>
    public Image[] xx;                         //存储显示元素(灰色五角星)
    public Image[] xx1;                        //存储显示元素(蓝色五角星)

    /// <summary>
    /// Shown by setPlayerInfo only when the displayed account is null or empty. bangdingzhanghaoOK
    /// hides it again after a successful bind.
    /// </summary>
    public GameObject bangdingzhanghaoButton;  // '绑定账号' 点击按钮  

    public GameObject zhengzaishenhe;          // '正在审核'提示文本显示 (平台使用)
    #endregion

    #region 
    public Text setNamePrice;                 //修改个人信息要花费价格
    public InputField nicheng;                //昵称输入框 
    public GameObject shuaige;                //是男生时才能点击此按钮
    public GameObject meinv;                  //是女生才能点击此按钮
    /// <summary>
    /// openXiugaiziliao writes the free label while xiugainicheng is below 2 and the literal 100
    /// otherwise. xiugaiziliaoOK switches it to 100.
    /// </summary>
    public Text xiugaiPrice;                  //修改费用提示文本信息 
    #endregion
    /// <summary>
    /// Written by setXingbie and read by xiugaiziliao, which sends it with the nickname request. It
    /// reaches loginData.sex only in xiugaiziliaoOK, so cancelling the panel leaves the stored sex
    /// unchanged.
    /// </summary>
    private int xingbie;                      //性别 0男 1女
    #region
    public Text zhanghaobangdingText;       //绑定账号输入框
    public Text mimabangdingText1;          //绑定密码输入框
    public Text mimabangdingText2;          //再次输入绑定密码输入框
    #endregion
    #region  
    public InputField cdkText;    //  cdk输入框
    public static gerenxinxiScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<gerenxinxiScript>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// Overwrites any earlier value, so the most recently awakened copy is the one Instance
    /// returns.
    /// </summary>
    public void Awake()
    {
        _instance = this;
    }
    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 打开个人信息
    /// 此段代码主要用处：
    /// 当玩家自己查看自己时，直接调用openGerenxinxiOK
    /// 当玩家查看之外信息时，调用服务器拿到相应玩家信息
    /// </summary>
    public void openGerenxinxi()
    {
        Music.Instance().playSound("SureButton");
        // If the screen already shows the local player's name, the cached loginData is reused
        // without a request. Otherwise player info is requested for LoginManage.Instant.suid. On
        // the first open nameText usually differs from the login name, so the request path is
        // taken.
        if (nameText.text.Equals(LoginManage.Instant.loginData.name))
        {
            openGerenxinxiOK(LoginManage.Instant.loginData);
        }
        else
        {
            StartCoroutine(MyHttp.Instance.GetPlayerInfo(LoginManage.Instant.suid));
        }
    }

    /// <summary>
    /// 打开个人信息  服务器数据打开
    /// </summary>
    /// <param name="info">玩家信息</param>
    public void openGerenxinxiOK(LoginData info)
    {
        // The panel is activated before openObj runs on its first child. A null info still opens
        // the panel but leaves the values from the last fill on screen.
        gerenxinxiPanel.SetActive(true);
        gerenxinxiPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
        if (info != null)
        {
            setPlayerInfo(info);
        }
    }

    /// <summary>
    /// 设置玩家信息
    /// </summary>
    /// <param name="info"></param>
    private void setPlayerInfo(LoginData info)
    {
        // A null or empty account means none is bound yet, so the bind button is offered.
        if (info.account == null || info.account.Equals(string.Empty))
        {
            bangdingzhanghaoButton.SetActive(true);
        }
        else
        {
            bangdingzhanghaoButton.SetActive(false);
        }
        // The avatar comes from the lobby HUD's current head sprite, not from info.
        setHead(LobbyHUDControl.Instance.head.sprite);
        nameText.text = info.name;
        // GameData turns grading into a rank label, and into a number within that rank that goes
        // to the label's first child.
        lvText.text = GameData.Instance.getDuanwei(info.grading);// 文本 -> 设置个人段位
        lvText.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(info.grading).ToString();// 文本 -> 设置个人段位下的分数  
        zongjishashuText.text = info.countkill.ToString();        //文本 -> 设置个人击杀数
        jingjipaimingText.text = info.arenaranking.ToString();     //文本 -> 设置个人排名 
        shenglijushuText.text = info.win.ToString();               //文本 -> 设置胜利局数
        // Combat power is computed from advance, starlevel and the skin data rather than read from
        // info.
        powerText.text = LobbyHUDControl.Instance.getPower(info.advance, info.starlevel, info.getSkinData()).ToString();//文本 -> 战斗力 
        zhanghaoText.text = info.account;                          //文本 -> 设置玩家账户
        jingjijifenText.text = info.arenaintegral.ToString();      //文本 -> 设置玩家积分
        zongjushuText.text = info.countgame.ToString();            //文本 -> 设置玩家比赛局数

        /*****************设置玩家武器皮肤等级 **************/
        tuoluo[0].sprite = GameData.Instance.xinSprite[info.getSkinData()[0]];
        tuoluo[1].sprite = GameData.Instance.kuiSprite[info.getSkinData()[1]];
        tuoluo[2].sprite = GameData.Instance.zuoSprite[info.getSkinData()[2]];
        tuoluo[3].sprite = GameData.Instance.jianSprite[info.getSkinData()[3]];
        tuoluo[0].transform.parent.GetChild(4).GetComponent<Text>().text = info.gyroName;
        /*****************设置玩家武器皮肤品质 绑定武器皮肤名称 **************/
        lingjian[0].sprite = GameData.Instance.lingjianXin[info.getSkinData()[0]];
        lingjian[1].sprite = GameData.Instance.lingjianKui[info.getSkinData()[1]];
        lingjian[2].sprite = GameData.Instance.lingjianZuo[info.getSkinData()[2]];
        lingjian[3].sprite = GameData.Instance.lingjianJian[info.getSkinData()[3]];
        // The Pinzhi value of each data row indexes tuoluolingjianScript's lingjianIconBg to pick
        // the parent background. Child 1 of the same parent gets the row's Name.
        lingjian[0].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.xinObj.dataArray[info.getSkinData()[0]].Pinzhi];
        lingjian[1].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.kuiObj.dataArray[info.getSkinData()[1]].Pinzhi];
        lingjian[2].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.zuoObj.dataArray[info.getSkinData()[2]].Pinzhi];
        lingjian[3].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.jianObj.dataArray[info.getSkinData()[3]].Pinzhi];
        lingjian[0].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[info.getSkinData()[0]].Name;
        lingjian[1].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[info.getSkinData()[1]].Name;
        lingjian[2].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[info.getSkinData()[2]].Name;
        lingjian[3].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[info.getSkinData()[3]].Name;

        //玩家5颗星 .绘制五角星
        for (int i = 0; i < 5; i++)
        {
            // advance selects one sprite for all five stars of the first set, and the second set
            // uses the sprite three entries further on. For example, advance 1 uses
            // xingxing_Xiao[1] and [4], so the table needs at least advance + 4 entries.
            xx[i].sprite = GameData.Instance.xingxing_Xiao[info.advance];
            xx1[i].sprite = GameData.Instance.xingxing_Xiao[info.advance + 3];
            // Every star of the second set is hidden first. The next loop then shows the first
            // starlevel of them, so starlevel 3 shows indices 0, 1 and 2. starlevel must not
            // exceed the length of xx1.
            xx1[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < info.starlevel; i++)
        {
            xx1[i].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭个人玩家信息界面
    /// </summary>
    public void closeGerenxinxi()
    {
        Music.Instance().playSound("CloseButton");
        // The panel is not deactivated here. Only closeObj on its first child is called.
        gerenxinxiPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    /// <summary>
    /// 打开更改玩家个人头像界面
    /// </summary>
    public void openGenghuantouxiang()
    {
        Music.Instance().playSound("SureButton");

        // Only on the first open does shangchuantouxiang go to 1 and clear red dot 5. Red dot 7 is
        // cleared as well once xiugainicheng is also set, so it goes out after both panels have
        // been visited. The flags are saved before the icon request starts.
        if (GameData.shangchuantouxiang < 1)
        {
            GameData.shangchuantouxiang = 1;
            LobbyHUDControl.Instance.setHongdian(5, false);
            if (GameData.xiugainicheng > 0)
            {
                LobbyHUDControl.Instance.setHongdian(7, false);
            }
            SaveData.save();
        }
        // The panel itself opens later, in openGenghuantouxiang_callBack.
        StartCoroutine(MyHttp.Instance.GetIconInfo(LoginManage.Instant.suid));
    }


    /// <summary>
    /// Resets both head ids on xiugaitouxiangScript to -1 before filling slots. Slot 0 gets the
    /// lobby's current head. Slot 1 gets null when isNoHasUserHead is true, otherwise the custom
    /// head found below.
    /// </summary>
    public void openGenghuantouxiang_callBack(bool isNoHasUserHead)
    {
        genghuantouxiangPanel.SetActive(true);
        genghuantouxiangPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();

        xiugaitouxiangScript.Instance.headIDTemp = -1;
        xiugaitouxiangScript.Instance.headID = -1;
        //将玩家本地头像与服务器头像同步
        xiugaitouxiangScript.Instance.setHead(0, LobbyHUDControl.Instance.head.sprite);
        if (isNoHasUserHead)
        {
            xiugaitouxiangScript.Instance.setHead(1, null);
        }
        else
        {
            //将玩家自定义头像同步  如果头像不存在，那么到远端上拿
            for (int i = 0; i < LoginManage.Instant.headImageStateList.Count; i++)
            {
                // Each entry's image is looked up in order: first the in-memory cache by iuid,
                // then a PNG named after the iuid under FrameworkInit.downPath, then the server.
                string tempname = LoginManage.Instant.headImageStateList[i].iuid;
                string tempPath = FrameworkInit.downPath + tempname + ".png";
                //从缓存里面拿
                if (LoginManage.Instant.GetDownHead(tempname) != null)
                {
                    //缓存拿取文件
                    UnityEngine.Debug.Log("缓存拿取文件------------->" + tempname);
                    xiugaitouxiangScript.Instance.setHead(1, LoginManage.Instant.GetDownHead(tempname).spriteImage);

                }//从本地查询文件

                else if (File.Exists(tempPath))
                {
                    //本地加载文件
                    UnityEngine.Debug.Log("本地加载文件------------->" + tempPath);
                    Sprite sprite = MyHttp.Instance.LoadImage(tempPath);
                    // An image loaded from disk is added to the cache, so the next open takes the
                    // cache branch.
                    LoginManage.Instant.AddDownHeadImage(tempname, sprite, null);
                    xiugaitouxiangScript.Instance.setHead(1, sprite);

                }
                else
                {
                    //否则就通过服务器拿
                    string loginSuid = string.Empty;
                    string iuid = string.Empty;
                    // On a miss, one request covers the whole list. The player's suid is repeated
                    // once per entry, and the iuids are joined in the same order. For example, two
                    // entries give "S,S" and "a,b".
                    for (int j = 0; j < LoginManage.Instant.headImageStateList.Count; j++)
                    {
                        // A comma is added only once loginSuid is non-empty, so neither string
                        // starts with one.
                        if (!loginSuid.Equals(string.Empty))
                        {
                            loginSuid += ",";
                            iuid += ",";
                        }
                        loginSuid += LoginManage.Instant.suid;
                        iuid += LoginManage.Instant.headImageStateList[j].iuid;
                    }
                    if (!loginSuid.Equals(string.Empty))
                    {
                        // Started on MyHttp's own MonoBehaviour, so the coroutine's lifetime
                        // follows that object, not this one.
                        MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(loginSuid, iuid, "0"));
                        UnityEngine.Debug.Log("拿到自定义头像时 如果玩家清楚缓存 或者重装游戏 自定义头像为空,此时需要联网下载头像===>正在下载");
                    }
                }

            }
        }
    }
    public void closeGenghuantouxiang()
    {
        Music.Instance().playSound("CloseButton");
        genghuantouxiangPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    public void setHead(Sprite sprite)
    {
        myHead.sprite = sprite;
    }


    public void openXiugaiziliao()
    {
        Music.Instance().playSound("SureButton");
        // xiugainicheng below 2 makes the change free, and xiugaiziliaoOK sets it to 2. Only the
        // first open, while it is below 1, raises it to 1, clears red dot 6, clears dot 7 if the
        // avatar flag is already set, and saves.
        if (GameData.xiugainicheng < 2)
        {
            if (GameData.xiugainicheng < 1)
            {
                GameData.xiugainicheng = 1;
                LobbyHUDControl.Instance.setHongdian(6, false);
                if (GameData.shangchuantouxiang > 0)
                {
                    LobbyHUDControl.Instance.setHongdian(7, false);
                }
                SaveData.save();
            }
            xiugaiPrice.text = "免费";

        }

        else
        {
            xiugaiPrice.text = "100";
        }
        setNamePrice.text = GameData.setNamePrice.ToString();
        xiugaiziliaoPanel.SetActive(true);
        xiugaiziliaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
        // The input starts with the lobby name, and the sex toggle starts from loginData.sex.
        // setXingbie plays the button sound a second time here.
        nicheng.text = LobbyHUDControl.Instance.myName.text;
        setXingbie(LoginManage.Instant.loginData.sex);
    }

    public void closeXiugaiziliao()
    {
        Music.Instance().playSound("CloseButton");
        xiugaiziliaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();

    }
    /// <summary>
    /// Concatenates a random Xing row from heroXingObj with a random Ming row from heroMingObj,
    /// using the lobby's shared Random. It only fills the input and sends nothing.
    /// </summary>
    public void setHeroName()
    {
        Music.Instance().playSound("SureButton");
        string name = string.Empty;
        name += GameData.Instance.heroXingObj.dataArray[LobbyHUDControl.Instance.rand.Next(0, GameData.Instance.heroXingObj.dataArray.Length - 1)].Xing;
        name += GameData.Instance.heroMingObj.dataArray[LobbyHUDControl.Instance.rand.Next(0, GameData.Instance.heroMingObj.dataArray.Length - 1)].Ming;
        nicheng.text = name;
    }


    /// <summary>
    /// Any id other than 0 is treated as the second option, so shuaige is shown only for 0.
    /// </summary>
    public void setXingbie(int id)
    {
        Music.Instance().playSound("SureButton");
        xingbie = id;
        if (id == 0)
        {
            shuaige.SetActive(true);
            meinv.SetActive(false);
        }
        else
        {
            shuaige.SetActive(false);
            meinv.SetActive(true);
        }
    }
    public void xiugaiziliao()
    {
        Music.Instance().playSound("SureButton");
        // Checks run in this order, and the first one that fails shows its tip and stops:
        // non-empty, different from the displayed name, at most 6 characters, and no sensitive
        // word. Length counts UTF-16 units, so six Chinese characters pass.
        if (nicheng.text != null && !nicheng.text.Equals(string.Empty))
        {
            if (nicheng.text.Equals(nameText.text))
            {
                MyTips.Instance.openTips("昵称相同，无法修改");
            }
            else if (nicheng.text.Length > 6)
            {
                MyTips.Instance.openTips("最多输入6个字");
            }
            else if (MinGanCi.Instant.isMinGan(nicheng.text))
            {
                MyTips.Instance.openTips("存在敏感字，无法使用");//存在敏感词
            }
            else
            {
                // The request goes out when diamonds cover GameData.setNamePrice or while the free
                // change is still available. For example, 50 diamonds, price 100 and flag 2 open
                // the diamond prompt instead. No diamonds are deducted here.
                if (GameData.diamond >= GameData.setNamePrice || GameData.xiugainicheng < 2)
                {
                    StartCoroutine(MyHttp.Instance.AlterNickAndSexInfo(LoginManage.Instant.suid, nicheng.text, xingbie));//修改昵称函数
                }
                else
                {
                    GameData.openDiamond();//提示余额不足
                }
            }
        }

    }
    /// <summary>
    /// Applies a successful change locally. The sex comes from xingbie, but the displayed name is
    /// copied from loginData.name, not from the input, so it shows the new name only once loginData
    /// holds it.
    /// </summary>
    public void xiugaiziliaoOK()
    {
        closeXiugaiziliao();
        LoginManage.Instant.loginData.sex = xingbie;
        LobbyHUDControl.Instance.myName.text = LoginManage.Instant.loginData.name;
        nameText.text = LoginManage.Instant.loginData.name;
        GameData.xiugainicheng = 2;
        xiugaiPrice.text = "100";
        SaveData.save();
        MyTips.Instance.openTips("修改成功");
    }
    public void openDuihuanma()
    {
        Music.Instance().playSound("SureButton");
        duihuanmaPanel.SetActive(true);
        duihuanmaPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
    }
    public void closeDuihuanma()
    {
        Music.Instance().playSound("CloseButton");
        duihuanmaPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    /// <summary>
    /// Only emptiness is checked here. The code is sent as typed, and no button sound plays.
    /// </summary>
    public void cdkDuihuan()
    {
        if (string.IsNullOrEmpty(cdkText.text))
        {
            MyTips.Instance.openTips("请输入兑换码！");
        }
        else
        {
            StartCoroutine(MyHttp.Instance.GetCdkKey(cdkText.text));
        }
    }

    /// <summary>
    /// 打开玩家账号绑定界面
    /// </summary>
    public void openBangdingzhanghao()
    {
        Music.Instance().playSound("SureButton");//播放确定音效
        bangdingzhanghaoPanel.SetActive(true);// 激活玩家账户绑定界面
        bangdingzhanghaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();//执行播放界面动画
    }

    /// <summary>
    /// 关闭玩家账号绑定界面
    /// </summary>
    public void closeBangdingzhanghao()
    {
        Music.Instance().playSound("CloseButton");
        bangdingzhanghaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    /// <summary>
    /// 玩家账号绑定
    /// </summary>
    public void bangdingzhanghao()
    {
        Music.Instance().playSound("SureButton");
        // Checks run in this order: all three fields non-empty, each at least 6 characters, both
        // passwords equal, and the account free of sensitive words. The first check that fails
        // shows its tip, and nothing is sent.
        if (zhanghaobangdingText.text != null && !zhanghaobangdingText.text.Equals(string.Empty)
            && mimabangdingText1.text != null && !mimabangdingText1.text.Equals(string.Empty)
            && mimabangdingText2.text != null && !mimabangdingText2.text.Equals(string.Empty))
        {
            if ((zhanghaobangdingText.text.Length >= 6) && (mimabangdingText1.text.Length >= 6) && (mimabangdingText2.text.Length >= 6))
            {
                if (mimabangdingText1.text.Equals(mimabangdingText2.text))
                {
                    if (MinGanCi.Instant.isMinGan(zhanghaobangdingText.text))
                    {
                        MyTips.Instance.openTips("账号存在敏感字，无法使用");
                    }
                    else
                    {
                        // Only the first password field is sent, since both are equal at this
                        // point.
                        StartCoroutine(MyHttp.Instance.BindingAccount(LoginManage.Instant.suid, zhanghaobangdingText.text, mimabangdingText1.text));
                    }

                }
                else
                {
                    MyTips.Instance.openTips("两次密码不相同");
                }
            }
            else
            {
                MyTips.Instance.openTips("账号密码不能小于6个字符");
            }
        }
        else
        {
            MyTips.Instance.openTips("请正确输入账号密码");
        }
    }

    /// <summary>
    /// 绑定账户成功
    /// </summary>
    /// <param name="str"></param>
    public void bangdingzhanghaoOK(string str)
    {
        // str is shown as the bound account, and the bind button is hidden so it is not offered
        // again.
        zhanghaoText.text = str;
        bangdingzhanghaoButton.SetActive(false);
        closeBangdingzhanghao();
        GameData.Instance.setChengjiu(1, 1);
        MyTips.Instance.openTips("账号绑定成功");
    }
    /// <summary>
    /// Only ids 0 and 1 show a tip; any other id shows nothing.
    /// </summary>
    public void bangdingzhanghaoShibai(int id)
    {
        if (id == 0)
        {
            MyTips.Instance.openTips("账号绑定失败");
        }
        else if (id == 1)
        {
            MyTips.Instance.openTips("账号已存在");
        }
    }
    #endregion
}
