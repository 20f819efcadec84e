/*
 * Drives the friend-battle room screen. Start builds the avatar slots for the current
 * LobbyHUDControl.gameType: two for type 0, four otherwise. It then draws the friend list and
 * keeps resending a join-room request every three seconds until
 * LobbyHUDControl.Instance.isCreatRoomSucceed turns true. Outgoing actions (join, start, exit) are
 * socket messages whose fields are joined with commas or pipes. Room results come back through
 * public methods such as addHeroOK, deleteHero and yaoqingOK, called on the static Instance. The
 * heroObj slots, the yaoqingButton array and the room flags on LobbyHUDControl form the shared
 * state that updateButton reads to decide which invite buttons stay visible.
 */
using LitJson;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class haoyouduizhanScript : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it holds the most recently started screen.
    /// </summary>
    public static haoyouduizhanScript Instance;
    /// <summary>
    /// Indexed directly by LobbyHUDControl.gameType, so it needs an entry for every game type in
    /// use.
    /// </summary>
    public Sprite[] topSprite;
    /// <summary>
    /// Index 0 is used for game types 0 and 1, and index 1 for every higher type.
    /// </summary>
    public Sprite[] vsType;
    public Transform parent;
    public Transform haoyouliebiaoParent;
    public GameObject yaoqingzhongObj;
    public Image top;
    /// <summary>
    /// Buttons 0 and 1 are shown or hidden by Start and updateButton according to game type and
    /// which avatar slots are filled.
    /// </summary>
    public Image[] yaoqingButton;
    public GameObject next;  //开战按钮
    public Image vs;
    public GameObject shouchongButton;
    public GameObject zhanshenButton;

    /// <summary>
    /// Two stacked slot positions inside parent, used for game type 0.
    /// </summary>
    private Vector2 pos1 = new Vector3(-131, 100);
    private Vector2 pos2 = new Vector3(-131, -96);
    /// <summary>
    /// A 2x2 grid for the other game types: left column x = -258, right column x = -13, top row y =
    /// 83, bottom row y = -97.
    /// </summary>
    private Vector2 pos1_2v2 = new Vector3(-258, 83);
    private Vector2 pos2_2v2 = new Vector3(-13, 83);
    private Vector2 pos3_2v2 = new Vector3(-258, -97);
    private Vector2 pos4_2v2 = new Vector3(-13, -97);

    /// <summary>
    /// Avatar slot objects indexed by display slot; a slot counts as occupied when its child 0 is
    /// active, which is what updateButton checks.
    /// </summary>
    private GameObject[] heroObj = new GameObject[4];

    /// <summary>
    /// Seconds left before kaishizhandou accepts another tap; it is set to 2 there and counted down
    /// in Update.
    /// </summary>
    private float waitTime = 0f;

    /**
     * 邀请方式
     * 0：自动匹配，1：Q群，2：微信
     */
    public int yaoqingType = 0;//邀请方式
    // Use this for initialization
    void Start()
    {
        waitTime = 0;
        
        // A positive value hides the matching gift-pack button.
        if(GameData.shouchonglibao > 0)
        {
            shouchongButton.SetActive(false);
        }
        if(GameData.zhanshenlibao > 0)
        {
            zhanshenButton.SetActive(false);
        }
        Instance = this;
        heroObj = new GameObject[4];

        // If the friend list has not been loaded yet, it is fetched over HTTP; otherwise the
        // cached list is drawn immediately and fresh online states are requested over the socket.
        if (!LobbyHUDControl.Instance.openHaoyou)
        {
            LobbyHUDControl.Instance.openDuizhanBoo = true;
            StartCoroutine(MyHttp.Instance.GetFirendList());//获取好友列表
        }
        else
        {
            addHaoyou(0);//添加好友
            servers_UpDataFrinedState();
        }
        // openHaoyouduizhan is already true when the screen reopens while still in a room, so the
        // join request is resent at once and the local avatar is filled below.
        if (LobbyHUDControl.Instance.openHaoyouduizhan)//加入房间
        {
            addRoom();
        }
        
        
        top.sprite = topSprite[LobbyHUDControl.gameType];//顶部图片
        //vs图片
        if (LobbyHUDControl.gameType < 2)
        {
            vs.sprite = vsType[0];
        }
        else
        {
            vs.sprite = vsType[1];
        }
        

        // The slot ids passed to addHero are heroObj indexes; the local player is always slot 0.
        if (LobbyHUDControl.gameType == 0)
        {
            addHero(pos1, 0);//左侧1v1英雄
            if (LobbyHUDControl.Instance.openHaoyouduizhan)//左侧已有英雄
            {
                addHeroOK(0, null);
            }
            addHero(pos2, 1);//右侧1V1英雄
        }
        else
        {
            addHero(pos1_2v2, 0);//左侧1v1英雄
            if (LobbyHUDControl.Instance.openHaoyouduizhan)//左侧已有英雄
            {
                addHeroOK(0, null);
            }
            addHero(pos2_2v2, 1);//右侧1V1英雄

            addHero(pos3_2v2, 2);//左侧2v2英雄
            addHero(pos4_2v2, 3);//右侧2V2英雄
        }
        // This is set only after the join check above, so on a first opening the join request goes
        // out through tryCreatRoom rather than immediately.
        LobbyHUDControl.Instance.openHaoyouduizhan = true;
        // Types 0 and 2 hide invite button 0; type 2 also sets button 1's local y to 0 while
        // keeping its x.
        switch(LobbyHUDControl.gameType)
        {
            case 0:
                yaoqingButton[0].gameObject.SetActive(false);
                break;
            case 1:
                break;
            case 2:
                yaoqingButton[0].gameObject.SetActive(false);
                yaoqingButton[1].rectTransform.localPosition = new Vector2(yaoqingButton[1].rectTransform.localPosition.x, 0);
                break;
        }

        // The list is rebuilt even when the else branch above already drew it; addHaoyou clears
        // the old rows first.
        addHaoyou(0);

        StartCoroutine(tryCreatRoom());
    }

    private void servers_UpDataFrinedState()
    {
        // The payload is whatever string getFriendSuids returns.
        string sendstring = "" + FriendManager.Instant.getFriendSuids();
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_FriendState, sendstring);
    }

    // Update is called once per frame
    void Update()
    {
        if(waitTime > 0)
        {
            waitTime -= Time.deltaTime;
        }
    }
    /// <summary>
    /// 循环检测，3秒一次
    /// </summary>
    /// <returns></returns>
    IEnumerator tryCreatRoom()
    {
        // The first resend happens six seconds after Start: one initial three-second wait, then
        // another inside the loop before each addRoom. There is no retry limit; the loop ends only
        // when the flag turns true or the coroutine stops with this object.
        yield return new WaitForSeconds(3);
        while(!LobbyHUDControl.Instance.isCreatRoomSucceed)
        {
            yield return new WaitForSeconds(3);
            addRoom();
        }
        // Closes the waiting dialog that kaishiyaoqing or kaishizhandou may have opened.
        Shop.Instance.closeDengdaiPipei(0);
    }

    /// <summary>
    /// Gives room creation about fifteen seconds, polled once per second. The timeout is tested
    /// before success, so on the fifteenth tick the window closes through exitRoom1, which sends no
    /// exit message.
    /// </summary>
    IEnumerator countDownCreatRoom()
    {
        int itime = 0;
        while(true)
        {
            yield return new WaitForSeconds(1f);
            itime += 1;
            if (itime >= 15)
            {
                exitRoom1();
                Shop.Instance.closeDengdaiPipei(0);
                break;
            }
            if (LobbyHUDControl.Instance.isCreatRoomSucceed)
            {
                Shop.Instance.closeDengdaiPipei(0);
                break;
            }
        }
    }

    /// <summary>
    /// 加入房间
    /// </summary>
    public void addRoom()
    {
        // The payload joins suid, gameType and loginData's string form with commas; for example,
        // suid 1001 in game type 1 gives "1001,1," followed by that string.
        string sendstring = "" + LoginManage.Instant.loginData.suid + "," + LobbyHUDControl.gameType + "," + LoginManage.Instant.loginData.ToString();
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_ADD_ROOM, sendstring);
    }

    /// <summary>
    /// 添加好友列表
    /// </summary>
    public void addHaoyou(int type)
    {
        // Destroy takes effect at the end of the frame, so children keep their indexes while this
        // loop walks childCount, and every old row is removed.
        for (int i = 0; i < haoyouliebiaoParent.childCount; i++)
        {
            Destroy(haoyouliebiaoParent.GetChild(i).gameObject);
        }
        // Three passes group rows by online status in the order 1, then 2, then 0; a friend with
        // any other status value gets no row.
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            Friend data = (Friend)FriendManager.Instant.getFriendList()[i];
            if (data.online == 1)
            {
                addHaoyou1(data, type, i);
            }
        }
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            Friend data = (Friend)FriendManager.Instant.getFriendList()[i];
            if (data.online == 2)
            {
                addHaoyou1(data, type, i);
            }
        }
        for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++)
        {
            Friend data = (Friend)FriendManager.Instant.getFriendList()[i];
            if (data.online == 0)
            {
                addHaoyou1(data, type, i);
            }
        }
    }
    /// <summary>
    /// Builds one row from the prefab; the row's name is the friend's index in FriendManager's
    /// list, not its position on screen.
    /// </summary>
    private void addHaoyou1(Friend data,int type,int id)
    {
        GameObject obj = Instantiate(Resources.Load("Prefabs/UI/haoyouduizhan/HaoYouBG_Obj")) as GameObject;
        obj.transform.SetParent(haoyouliebiaoParent);
        obj.transform.rectTransform().localScale = Vector3.one;
        obj.transform.rectTransform().localPosition = Vector3.zero;
        obj.name = id + "";
        Debug.Log("data.head != null ==" + (data.head != null));
        if (data.head != null)
        {
            obj.transform.GetChild(0).GetComponent<Image>().sprite = data.head;
        }

        obj.transform.GetChild(1).GetComponent<Text>().text = data.name;
        // grading must be an integer string; int.Parse throws on anything else, which aborts the
        // rest of the list build.
        obj.transform.GetChild(2).GetComponent<Text>().text = GameData.Instance.getDuanwei(int.Parse(data.grading));
        obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(int.Parse(data.grading)) + "";
        obj.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = data.score+"";
        // Children 5, 6 and 7 are the badges for online values 0, 1 and 2; all three are hidden
        // first so at most one ends up shown.
        obj.transform.GetChild(5).gameObject.SetActive(false);
        obj.transform.GetChild(6).gameObject.SetActive(false);
        obj.transform.GetChild(7).gameObject.SetActive(false);
        // In invite mode (type 1), an online friend gets child 4 instead of a status badge, except
        // for the one suid literal excluded here; every other case falls through to the badge
        // switch.
        if (type == 1 && data.online == 1 && (!data.suid.Equals("8888888888")))
        {
            obj.transform.GetChild(4).gameObject.SetActive(true);
        }
        else
        {
            switch (data.online)
            {
                case 0:
                    obj.transform.GetChild(5).gameObject.SetActive(true);
                    break;
                case 1:
                    obj.transform.GetChild(6).gameObject.SetActive(true);
                    break;
                case 2:
                    obj.transform.GetChild(7).gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// 添加英雄头像
    /// </summary>
    public void addHero(Vector2 pos,int id)
    {
        // id is both the heroObj index and the object's name, so it must be 0 to 3.
        heroObj[id] = Instantiate(Resources.Load("Prefabs/UI/haoyouduizhan/PlayerTouXiang_OBJ")) as GameObject;
        heroObj[id].transform.SetParent(parent);
        heroObj[id].transform.rectTransform().localScale = Vector3.one;
        heroObj[id].transform.rectTransform().localPosition = pos;
        heroObj[id].name = id+"";
    }
    //id: 0为自己
    public void addHeroOK(int id, RoomPlayer data = null)
    {
        // Slot 0 with null data copies the lobby's own head sprite and name; with data, it uses
        // the room player's portrait and name.
        if (id == 0)
        {
            heroObj[id].transform.GetChild(0).gameObject.SetActive(true);
            heroObj[id].transform.GetChild(1).gameObject.SetActive(true);
            if (data == null)
            {
                heroObj[id].transform.GetChild(0).GetComponent<Image>().sprite = LobbyHUDControl.Instance.head.sprite;
                heroObj[id].transform.GetChild(1).GetComponent<Text>().text = LobbyHUDControl.Instance.myName.text;
            }
            else
            {
                heroObj[id].transform.GetChild(0).GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(data.portrait);
                heroObj[id].transform.GetChild(1).GetComponent<Text>().text = data.name;
            }
                      
        }
        else
        {
            // For types other than 0, seats 1 and 2 are swapped. Seat 1 lands in heroObj[2] at
            // (-258, -97), under the local player, and seat 2 in heroObj[1] at (-13, 83).
            // deleteHero applies the same swap.
            if (LobbyHUDControl.gameType != 0)
            {
                if (id == 2)
                {
                    id = 1;
                }
                else if (id == 1)
                {
                    id = 2;
                }
            }
            heroObj[id].transform.GetChild(0).gameObject.SetActive(true);
            heroObj[id].transform.GetChild(1).gameObject.SetActive(true);
            // Child 3 on another player's slot is shown only when the local suid matches the room
            // owner's houseSuid.
            if (BattleManage.Instant.houseOwner.houseSuid.Equals(LoginManage.Instant.loginData.suid))
            {
                heroObj[id].transform.GetChild(3).gameObject.SetActive(true);
            }
            // A portrait shorter than three characters is an index into GameData.headSprite, so
            // "4" selects headSprite[4]; longer strings are resolved by HeadManager. data must be
            // non-null on this path.
            if (data.portrait.Length < 3)
            {
                heroObj[id].transform.GetChild(0).GetComponent<Image>().sprite = GameData.Instance.headSprite[int.Parse(data.portrait)]; 
            }
            else
            {
                heroObj[id].transform.GetChild(0).GetComponent<Image>().sprite = HeadManager.Instant.getSpriteHead(data.portrait);
            }
            heroObj[id].transform.GetChild(1).GetComponent<Text>().text = data.name;
        }
    }

    /// <summary>
    /// 英雄离开
    /// </summary>
    public void deleteHero(string suid)
    {
        // The leaving player's seat becomes a slot through ZuoWeiIndex - 1 plus the same swap as
        // addHeroOK; in 2v2, ZuoWeiIndex 3 gives 2, shown in slot 1. If the suid is not in the
        // room list, no slot is cleared.
        int id = 0;
        for (int i = 0; i < RoomManager.Instant.getRoomPlayers().Count; i++)
        {
            if (RoomManager.Instant.getRoomPlayers()[i].suid.Equals(suid))
            {
                id = RoomManager.Instant.getRoomPlayers()[i].ZuoWeiIndex - 1;
                if (LobbyHUDControl.gameType != 0)
                {
                    if (id == 2)
                    {
                        id = 1;
                    }
                    else if (id == 1)
                    {
                        id = 2;
                    }
                }
                heroObj[id].transform.GetChild(0).gameObject.SetActive(false);
                heroObj[id].transform.GetChild(1).gameObject.SetActive(false);
                heroObj[id].transform.GetChild(2).gameObject.SetActive(false);
                heroObj[id].transform.GetChild(3).gameObject.SetActive(false);
                break;
            }
        }
        // Buttons are refreshed from the local player's position in the room list: index 0 passes
        // type 0, any other index passes type 1. If the local suid is absent, nothing is
        // refreshed.
        for (int i = 0;i< RoomManager.Instant.getRoomPlayers().Count; i ++)
        {
            if(RoomManager.Instant.getRoomPlayers()[i].suid.Equals(LoginManage.Instant.loginData.suid))
            {
                if(i == 0)
                {
                    updateButton(0);
                }
                else
                {
                    updateButton(1);
                }
                break;
            }
        }
    }

    /// <summary>
    /// 开始邀请战斗
    /// 
    /// 0：自动匹配，1：Q群，2：微信
    /// 
    /// </summary>
    public void kaishiyaoqing(int type)
    {
        // Before the room exists, a tap only starts the fifteen-second wait and shows the waiting
        // dialog; the invite must be tapped again afterwards.
        if (!LobbyHUDControl.Instance.isCreatRoomSucceed)
        {
            StartCoroutine(countDownCreatRoom());
            Shop.Instance.openDengdaiPipei();
            return;
        }
        // Stores the invite channel and redraws the list in invite mode so online friends show
        // child 4.
        yaoqingType = type;
        yaoqingzhongObj.SetActive(true);

        
        addHaoyou(1);
    }

    /// <summary>
    /// Leaves invite mode by hiding the overlay and redrawing rows with status badges.
    /// </summary>
    public void closeyaoqing()
    {
        yaoqingzhongObj.SetActive(false);
        addHaoyou(0);
    }
    /// <summary>
    /// 邀请中
    /// </summary>
    public void yaoqingzhong(GameObject obj)
    {
        obj.transform.GetChild(2).gameObject.SetActive(true);
    }
    //id 0本人
    public void yaoqingOK(int id, Friend data)
    {
        // Always fills parent.GetChild(1) whatever id is. The current sprite is kept when
        // data.head is null; child 2 is hidden and child 3 shown.
        parent.GetChild(1).GetChild(0).gameObject.SetActive(true);
        if (data.head != null)
        {
            parent.GetChild(1).GetChild(0).GetComponent<Image>().sprite = data.head;
        }

        parent.GetChild(1).GetChild(1).gameObject.SetActive(true);
        parent.GetChild(1).GetChild(1).GetComponent<Text>().text = data.name;

        parent.GetChild(1).GetChild(2).gameObject.SetActive(false);
        parent.GetChild(1).GetChild(3).gameObject.SetActive(true);
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public void kaishizhandou()
    {
        if (!LobbyHUDControl.Instance.isCreatRoomSucceed)
        {
            StartCoroutine(countDownCreatRoom());
            Shop.Instance.openDengdaiPipei();
            return;
        }
        // A second tap within two seconds of a sent start request is ignored.
        if(waitTime > 0)
        {
            return;
        }
        Pipeifangjian.Instance.pipeizhuangtai = 1;
        string sendstring = "" + LobbyHUDControl.gameType + "|" + LoginManage.Instant.loginData.suid;
        // The payload joins gameType and suid with a pipe, e.g. "1|1001".
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_STARTGAME, sendstring);

        // At one specific ui_jindu value, the lobby task is closed as well.
        if (GameData.Instance.ui_jindu == 57)
        {
            LobbyHUDControl.Instance.closeTask();
        }
        waitTime = 2;
    }
    /// <summary>
    /// 加好友
    /// </summary>
    public void jiahaoyou()
    {
        // openShop(2) builds the window first. jiahaoyou1 runs 0.01 s later and expects that
        // window's haoyouScript at child 2 of LobbyHUDControl.Instance.parent.
        LobbyHUDControl.Instance.openShop(2);
        //延迟调用打开添加好友界面方法
        Invoke("jiahaoyou1",0.01f);
    }
    
    private void jiahaoyou1()
    {
        LobbyHUDControl.Instance.parent.GetChild(2).GetComponent<haoyouScript>().setType(1);
        LobbyHUDControl.Instance.parent.GetChild(2).GetComponent<haoyouScript>().setBiaoqian(1);
    }

    /// <summary>
    /// 退出1V1房间
    /// </summary>
    public void exitRoom()
    {
        Debug.Log("退出房间");
        // Both room flags are cleared locally, so a reopened screen sends no immediate join and
        // tryCreatRoom loops again. The payload is roomType|ownerSuid|ownSuid|0.
        Pipeifangjian.Instance.pipeizhuangtai = 0;
        LobbyHUDControl.Instance.openHaoyouduizhan = false;
        LobbyHUDControl.Instance.isCreatRoomSucceed = false;
        string sendstring = "" + BattleManage.Instant.battleData.roomType
                                      + "|" + BattleManage.Instant.houseOwner.houseSuid + "|" + LoginManage.Instant.loginData.suid + "|" + 0;
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_ROOMEXIT, sendstring);
    }
    public void exitRoom1()
    {
        Debug.Log("退出房间");
        // Closes only locally: openHaoyouduizhan is cleared and ButtonCall closes the window, with
        // nothing sent to the server.
        LobbyHUDControl.Instance.openHaoyouduizhan = false;
        GetComponent<ButtonCall>().CloseThisWindow();
    }

    /// <summary>
    /// 更新开战 和自动匹配按钮状态
    /// type:0其它玩家退出 1：自己退出
    /// </summary>
    public void updateButton(int type)
    {
        // In both types, an invite button is hidden once all the slots it would fill are occupied
        // (child 0 active); only type 1 also hides next.
        if(type == 0)
        {
            // In 1v1, button 0 stays hidden and button 1 is shown only while slot 1 is empty.
            if (LobbyHUDControl.gameType == 0)
            {
                yaoqingButton[0].gameObject.SetActive(false);
                if (heroObj[1].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[1].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[1].gameObject.SetActive(true);
                }
            }
            else if (LobbyHUDControl.gameType == 1)
            {
                // In game type 1, button 0 follows slot 1 alone, and button 1 stays visible until
                // slots 2 and 3 are both filled.
                if (heroObj[1].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[0].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[0].gameObject.SetActive(true);
                }
                if (heroObj[2].transform.GetChild(0).gameObject.activeSelf && heroObj[3].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[1].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[1].gameObject.SetActive(true);
                }
            }
            else if (LobbyHUDControl.gameType == 2)
            {
                // In game type 2, button 0 is hidden and button 1 stays until slots 1, 2 and 3 are
                // all filled.
                yaoqingButton[0].gameObject.SetActive(false);
                if (heroObj[1].transform.GetChild(0).gameObject.activeSelf && heroObj[2].transform.GetChild(0).gameObject.activeSelf && heroObj[3].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[1].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[1].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // With type 1, 1v1 hides both invite buttons, and game type 1 leaves button 0 as it
            // was.
            if (LobbyHUDControl.gameType == 0)
            {

                yaoqingButton[0].gameObject.SetActive(false);
                yaoqingButton[1].gameObject.SetActive(false);
            }
            else if (LobbyHUDControl.gameType == 1)
            {
                
                if (heroObj[2].transform.GetChild(0).gameObject.activeSelf && heroObj[3].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[1].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[1].gameObject.SetActive(true);
                }
            }
            else if (LobbyHUDControl.gameType == 2)
            {
                yaoqingButton[0].gameObject.SetActive(false);
                if (heroObj[1].transform.GetChild(0).gameObject.activeSelf && heroObj[2].transform.GetChild(0).gameObject.activeSelf && heroObj[3].transform.GetChild(0).gameObject.activeSelf)
                {
                    yaoqingButton[1].gameObject.SetActive(false);
                }
                else
                {
                    yaoqingButton[1].gameObject.SetActive(true);
                }
            }
            // The start-battle button is hidden for every non-zero type.
            next.SetActive(false);
        }
    }
    //0：开宝箱 1：招募 2：设置 3：战绩
    public void openShop(int id)
    {
        // Ids 0 and 1 pass straight to Shop.openShop, while 2 and 3 map to openShezhi(1) and
        // openShezhi(0); any other id does nothing.
        switch(id)
        {
            case 0:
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

    public void openLibao(int id)
    {
        GameData.openLibao(id);
    }
}
