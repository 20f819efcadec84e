/*
 * Runs the friends screen, a set of three list panels of which setType keeps just one visible: the
 * friend list, found or random players, and incoming requests. Each list is rebuilt the same way:
 * the content height is reset to 0, old rows are destroyed, and addHaoyou then instantiates one
 * prefab row per FriendManager entry while RevisehMailContentSize grows the content by 96 per row.
 * Lists needing server data start a MyHttp coroutine, and the public methods ending in OK redraw
 * from FriendManager. Start also shows the signal icon chosen by GameData.xinhaoID and hides the
 * shouchong and zhanshen buttons when their GameData counters are above 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class haoyouScript : MonoBehaviour
{
    public static haoyouScript Instance;
    public GameObject haoyouliebiao;
    public GameObject zhaopengyou;
    public GameObject shenqingliebiao;
    /// <summary>
    /// addHaoyou uses index 0 for friends with online == 0 and index 1 for any other value.
    /// </summary>
    public Sprite[] zaixianlixian;
    public Text chazhaoText;
    /// <summary>
    /// Text of the last search sent. chazhao skips a search whose text equals it, and since the
    /// value is never cleared, the same text cannot be searched again until a different one has
    /// been sent.
    /// </summary>
    private string chazhaoTextTemp = string.Empty;
    public GameObject wuhaoyou;
    public GameObject[] wangluo;
    public Text WoDeID;
    public GameObject shouchongButton;
    public GameObject zhanshenButton;
    // Use this for initialization
    private int time;

    /// <summary>
    /// Instance is assigned only here, so haoyouScript.Instance stays unset until Start runs.
    /// setType(0) then draws the friend list immediately.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < wangluo.Length; i++)
        {
            wangluo[i].SetActive(false);
        }
        // xinhaoID must be a valid index into wangluo.
        wangluo[GameData.xinhaoID].SetActive(true);
        if (GameData.shouchonglibao > 0)
        {
            shouchongButton.SetActive(false);
        }
        if (GameData.zhanshenlibao > 0)
        {
            zhanshenButton.SetActive(false);
        }
        Instance = this;
        setType(0);
        InitWodeId();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// All three panels are hidden first, so only the chosen one stays active. An id outside 0 to 2
    /// leaves every panel hidden.
    /// </summary>
    public void setType(int id)
    {
        haoyouliebiao.SetActive(false);
        zhaopengyou.SetActive(false);
        shenqingliebiao.SetActive(false);
        switch (id)
        {
            case 0:
                haoyouliebiao.SetActive(true);
                haoyouliebiaoOK();
                break;
            case 1:
                zhaopengyou.SetActive(true);
                // Random players are fetched only when the found list is empty. Otherwise the
                // existing results, for example from an earlier search, are redrawn without a
                // request.
                if (FriendManager.Instant.getFriendFindList().Count < 1)
                {
                    StartCoroutine(MyHttp.Instance.GetRandomFriend());
                }
                else
                {
                    chazhaoOK();
                }

                break;
            case 2:
                shenqingliebiao.SetActive(true);
                // The request list is fetched from the server every time this tab is chosen.
                StartCoroutine(MyHttp.Instance.GetFriendRequestList());
                break;
        }
    }

    public void setBiaoqian(int id)
    {
        // Selects tab id by turning on the Toggle at that sibling index under the panels' parent,
        // so the tab order must match that child order.
        haoyouliebiao.transform.parent.GetChild(id).GetComponent<Toggle>().isOn = true;
    }

    /// <summary>
    /// 好友列表Ok
    /// </summary>
    public void haoyouliebiaoOK()
    {
        // The content height is reset to 0 because RevisehMailContentSize grows it from its
        // current height. Destroy takes effect at the end of the frame, so childCount does not
        // shrink inside the loop and every old row is removed.
        haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().rect.width, 0);
        for (int i = 0; i < haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            Destroy(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject);
        }
        // The list is walked three times to order rows by online value: 1 first, then 2, then 0.
        // Entries with any other value get no row. For example, values [0,1,2] give rows for
        // indices 1, 2, 0, and each row is named after its list index.
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            if (FriendManager.Instant.getFriendList()[i].online == 1)
            {
                addHaoyou("Prefabs/UI/haoyou/haoyouObj", 0, i);
                RevisehMailContentSize(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0), 96);
            }
        }
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            if (FriendManager.Instant.getFriendList()[i].online == 2)
            {
                addHaoyou("Prefabs/UI/haoyou/haoyouObj", 0, i);
                RevisehMailContentSize(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0), 96);
            }
        }
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            if (FriendManager.Instant.getFriendList()[i].online == 0)
            {
                addHaoyou("Prefabs/UI/haoyou/haoyouObj", 0, i);
                RevisehMailContentSize(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0), 96);
            }
        }

        // The empty notice depends on the list count, not on how many rows were drawn.
        if (FriendManager.Instant.getFriendList().Count < 1)
        {
            wuhaoyou.SetActive(true);
        }
        else
        {
            wuhaoyou.SetActive(false);
        }
    }

    /// <summary>
    /// 申请列表Ok
    /// </summary>
    public void shenqingliebiaoOK()
    {
        // Same rebuild cycle as haoyouliebiaoOK, with one type 2 row for every entry in the
        // request list.
        shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().rect.width, 0);
        for (int i = 0; i < shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            Destroy(shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject);
        }
        for (int i = 0; i < FriendManager.Instant.getFriendProposerList().Count; i++)
        {
            addHaoyou("Prefabs/UI/haoyou/shenqinghaoyouObj", 2, i);
            RevisehMailContentSize(shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0), 96);
        }
        //显示好友红点
        if (FriendManager.Instant.getFriendProposerList().Count > 0)
        {
            // Red dot 0 turns on whenever requests are pending. It is turned off only when there
            // are none and baifangGM is above 0; otherwise it is left as it was.
            LobbyHUDControl.Instance.setHongdian(0, true);
        }
        else if(GameData.baifangGM>0)
        {
            LobbyHUDControl.Instance.setHongdian(0, false);
        }
    }

    /// <summary>
    /// 查找
    /// </summary>
    public void chazhao()
    {
        // A null chazhaoText also shows the tip. Repeating the last searched text sends nothing
        // and redraws nothing.
        if (chazhaoText == null || chazhaoText.text.Length < 1)
        {
            MyTips.Instance.openTips("请输入玩家昵称");
        }
        else
        {
            if (!chazhaoText.text.Equals(chazhaoTextTemp))
            {
                chazhaoTextTemp = chazhaoText.text;
                StartCoroutine(MyHttp.Instance.GetFinedFriend(chazhaoText.text));
            }
        }
    }

    /// <summary>
    /// 查找Ok
    /// </summary>
    public void chazhaoOK()
    {
        // Redraws type 1 rows from the found list, which both searches and random fetches fill.
        zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<RectTransform>().rect.width, 0);
        for (int i = 0; i < zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0).childCount; i++)
        {
            Destroy(zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(i).gameObject);
        }
        for (int i = 0; i < FriendManager.Instant.getFriendFindList().Count; i++)
        {
            addHaoyou("Prefabs/UI/haoyou/suijihaoyouObj", 1, i);
            RevisehMailContentSize(zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0), 96);
        }
    }
    /// <summary>
    /// 换一批
    /// </summary>
    public void huanyipi()
    {
        // Allows one refresh only after more than 5 units of SaveData.miao have passed. With time
        // at 100, a click at miao 105 is rejected and one at 106 is accepted. Because time starts
        // at 0, the first click passes once miao exceeds 5.
        if (time < SaveData.miao - 5)
        {
            time = SaveData.miao;
            StartCoroutine(MyHttp.Instance.GetRandomFriend());
        }
        else
        {
            MyTips.Instance.openTips("请勿频繁操作");
        }
    }

    /// <summary>
    /// type picks both the parent panel and the source list: 0 is the friend list, 1 the found
    /// list, 2 the request list, and id indexes that list. Every row fills children 0 to 4 the same
    /// way. grading goes through int.Parse, so a non-numeric value throws FormatException. Any
    /// other type creates nothing.
    /// </summary>
    public void addHaoyou(string path, int type, int id)
    {
        GameObject obj = null;
        Friend friend = null;
        switch (type)
        {
            case 0:

                obj = Instantiate(Resources.Load(path)) as GameObject;
                obj.transform.SetParent(haoyouliebiao.transform.GetChild(0).GetChild(0).GetChild(0));
                // SetParent keeps the world transform by default, so local scale and position are
                // reset afterwards.
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
                obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
                obj.name = id + "";
                friend = FriendManager.Instant.getFriendList()[id];
                obj.transform.GetChild(0).GetComponent<Image>().sprite = friend.head;
                obj.transform.GetChild(1).GetComponent<Text>().text = friend.name;
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = friend.winrate;
                obj.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = friend.score + "";
                obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.getDuanwei(int.Parse(friend.grading));
                obj.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(int.Parse(friend.grading)).ToString();
                if (friend.online == 0)
                {
                    obj.transform.GetChild(5).GetComponent<Image>().sprite = zaixianlixian[0];
                }
                else
                {
                    obj.transform.GetChild(5).GetComponent<Image>().sprite = zaixianlixian[1];
                }
                // For the friend with this fixed suid, child 6 is hidden, and child 0 of child 8
                // is shown only while GameData.baifangGM is below 1. For every other friend that
                // child stays hidden.
                if (friend.suid.Equals("8888888888"))
                {
                    obj.transform.GetChild(6).gameObject.SetActive(false);
                    if (GameData.baifangGM < 1)
                    {
                        obj.transform.GetChild(8).GetChild(0).gameObject.SetActive(true);
                    }
                    else
                    {
                        obj.transform.GetChild(8).GetChild(0).gameObject.SetActive(false);
                    }

                }
                else
                {
                    obj.transform.GetChild(8).GetChild(0).gameObject.SetActive(false);
                }
                break;
            case 1:
                obj = Instantiate(Resources.Load(path)) as GameObject;
                obj.transform.SetParent(zhaopengyou.transform.GetChild(0).GetChild(0).GetChild(0));
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
                obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
                obj.name = id + "";
                friend = FriendManager.Instant.getFriendFindList()[id];
                obj.transform.GetChild(0).GetComponent<Image>().sprite = friend.head;
                obj.transform.GetChild(1).GetComponent<Text>().text = friend.name;
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = friend.winrate;
                obj.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = friend.score + "";
                obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.getDuanwei(int.Parse(friend.grading));
                obj.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(int.Parse(friend.grading)).ToString();
                // The row for the local player's own suid hides child 5.
                if (friend.suid.Equals(LoginManage.Instant.loginData.suid))
                {
                    obj.transform.GetChild(5).gameObject.SetActive(false);
                }
                break;
            case 2:
                obj = Instantiate(Resources.Load(path)) as GameObject;
                obj.transform.SetParent(shenqingliebiao.transform.GetChild(0).GetChild(0).GetChild(0));
                obj.GetComponent<RectTransform>().localScale = Vector3.one;
                obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
                obj.name = id + "";
                friend = FriendManager.Instant.getFriendProposerList()[id];
                obj.transform.GetChild(0).GetComponent<Image>().sprite = friend.head;
                obj.transform.GetChild(1).GetComponent<Text>().text = friend.name;
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = friend.winrate;
                obj.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = friend.score + "";
                obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.getDuanwei(int.Parse(friend.grading));
                obj.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(int.Parse(friend.grading)).ToString();
                // Request rows also show the request message at child 5.
                obj.transform.GetChild(5).GetComponent<Text>().text = friend.message;
                break;
        }
    }

    /// <summary>
    /// 重设列表大小
    /// </summary>
    /// <param name="Content">父物体</param>
    /// <param name="height">每条高度</param>
    public void RevisehMailContentSize(Transform Content, float height)
    {
        // Adds height to the current height and keeps the width. After a reset to 0, three rows of
        // 96 give 288.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().rect.width, Content.GetComponent<RectTransform>().rect.height + height);
    }

    public void openShop(int id)
    {
        // Ids 0 and 1 open shop pages 0 and 1, ids 2 and 3 call openShezhi with 1 and 0, and other
        // ids do nothing.
        switch (id)
        {
            case 0://直购
                Shop.Instance.openShop(0);
                break;
            case 1:
                Shop.Instance.openShop(1);
                break;
            case 2:
                Shop.Instance.openShezhi(1);
                break;
            case 3:
                Shop.Instance.openShezhi(0);
                break;
        }
    }

    public void InitWodeId()
    {
        // Shows loginData.playerid, not suid.
        WoDeID.text = LoginManage.Instant.loginData.playerid + "";
    }

    ///<summary>
    /// 打开礼包
    /// </summary>
    public void openLibao(int id)
    {
        GameData.openLibao(id);
    }
}
