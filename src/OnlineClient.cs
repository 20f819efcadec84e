/*
 * Talks to the status server over one TCP socket. StartConnect connects, sends the player's info
 * record and starts a background thread. That thread reads UTF-8 text, rejoins '{...}' JSON
 * objects split across reads, and queues them in messageList under a lock. ClientUpdate runs on
 * the main thread once per frame. It handles one queued message per call, counts lobby idle time
 * and carries out reconnects that other paths request through isRestClient. Outgoing messages are
 * newline-terminated "type~info" text lines. InitTcpClient must set the address before
 * StartConnect runs.
 */
using System;
using UnityEngine;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Text;
using System.Collections.Generic;
using LitJson;
using static SocketSend;

/// <summary>
/// 状态服务器客户端
/// </summary>
public class OnlineClient : TcpClient {

    /// <summary>
    /// Holds the unfinished start of a message left over from earlier reads; DealSplicingPacket
    /// prepends it to, appends to, replaces or clears it.
    /// </summary>
    private string messageCache = string.Empty;

    public List<string> propInfoList;

    private float sendHeartbeatRate = 2f;   //发送心跳包的频率
    private float sendHeartbeatTimer = 0f;

    private float heartbeatLimit = 6f;      //接收心跳的时间上限
    private float heartbeatTimer = 0f;

    /// <summary>
    /// Cleared, together with heartbeatTimer, when a type 60004 message arrives.
    /// </summary>
    private bool isStartHeart = false;      //120秒归原地 开启心跳边量停止

    /// <summary>
    /// Lobby idle time in seconds. Each SendClient call and each touch or click resets it to 0;
    /// once it passes 120, ClientUpdate drops the connection.
    /// </summary>
    public float heartTime;                    //长连接心跳计数器


    /// <summary>
    /// Counts StartConnect calls since the last successful connect. ClientUpdate reconnects only
    /// while it is below 3, and the values 100 and 200 select which disconnect dialog appears.
    /// </summary>
    public int clientCount = 0;         //客户端重连次数
    /// <summary>
    /// Seconds ClientUpdate waits before a requested reconnect; ConnectCallback sets it to 3 after
    /// a failed connect.
    /// </summary>
    private float clientTime_wait = 0; //等待建立连接时间

    /// <summary>
    /// Set by the connect timeout, the connect callback, the receive thread and the idle check;
    /// only ClientUpdate reads and clears it, on the main thread.
    /// </summary>
    private bool isRestClient = false;         //是否需要重置链接
    /// <summary>
    /// The receive loop checks this only between reads, so a thread blocked in Receive exits only
    /// when its socket is closed.
    /// </summary>
    private bool threadBreak = false;         //强制结束子线程

    private bool isPopTip = true;


    /// <summary>
    /// messageList must exist before any connect, because the receive thread and ClientUpdate both
    /// lock on it.
    /// </summary>
    public OnlineClient()
    {
        messageList = new List<SocketRespons>();
        propInfoList = new List<string>();
    }

    /// <summary>
    /// Blocks the caller for up to 10 seconds. IPAddress.Parse accepts only a literal IP string and
    /// throws on a host name.
    /// </summary>
    public override void StartConnect()
    {
        clientCount++;

        Debug.LogError("状态服开始连接-------------");
        client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IPAddress ip = IPAddress.Parse(address.ip);
        IPEndPoint ipe = new IPEndPoint(ip, address.port);



        // ConnectCallback runs when the attempt completes, possibly on a thread-pool thread and
        // before WaitOne below returns.
        IAsyncResult asyncConnect = client.BeginConnect(ipe, new AsyncCallback(ConnectCallback), client);

        // The handle is signalled when the attempt completes, whether it succeeded or failed, so
        // Connected is checked next. A completed but failed attempt is left to ConnectCallback,
        // which requests the reconnect.
        bool connectSuccess = asyncConnect.AsyncWaitHandle.WaitOne(10000, true);

        if (connectSuccess)
        {
            if (client.Connected)
            {
                // Resetting the count gives a later drop three fresh attempts.
                clientCount = 0;
                isConnect = true;
                threadBreak = false;
                thread = new Thread(new ThreadStart(ReceiveClient));
                thread.Start();
                // Started only after a confirmed connect, so the receive loop begins on a
                // connected socket.
                thread.IsBackground = true;
            }
        }
        else
        {
            Debug.Log("超时 connect Time Out 关闭连接");
            // clientTime_wait is not set here, so once it has counted down to zero, ClientUpdate
            // reconnects on the next lobby frame.
            isRestClient = true;
        }
    }

    /// <summary>
    /// On success it immediately sends the player record as UpData_info, a comma-joined list: suid,
    /// battle server ip, battle server port, name, grading and portrait. This requires
    /// BattleManage.Instant.battleAddress to be set.
    /// </summary>
    protected override void ConnectCallback(IAsyncResult asyncConnect)
    {
        Debug.Log("成功连接服务器回调:" + asyncConnect.AsyncState);
        Debug.Log("client.Connected===" + client.Connected);
        if (!client.Connected)
        {
            isRestClient = true;
            // Delays the main thread's reconnect attempt by 3 seconds.
            clientTime_wait = 3;
        }
        else
        {
            isPopTip = false;

            string info = LoginManage.Instant.loginData.suid + "," + BattleManage.Instant.battleAddress.ip + "," + BattleManage.Instant.battleAddress.port + "," + LoginManage.Instant.loginData.name + "," + LoginManage.Instant.loginData.grading + "," + LoginManage.Instant.loginData.portrait;
            SendClient(OnlineSend.UpData_info, info);
        }
    }

    /// <summary>
    /// Runs on a background thread and appends to messageList, which the main thread drains in
    /// ClientUpdate under the same lock.
    /// </summary>
    protected override void ReceiveClient()
    {
        int receiveLength = 0;
        // the socket this thread reads; closeC and CloseClient may null the field meanwhile
        Socket socket = client;

        while (!threadBreak)
        {

            // A socket no longer connected is closed and the thread ends without requesting a
            // reconnect.
            if (!socket.Connected)
            {
                Debug.Log("Failed to clientSocket server.");

                socket.Close();

                break;
            }

            try
            {
                // A message longer than 4096 bytes arrives over several reads and is rejoined
                // through messageCache.
                byte[] readBuffer = new byte[4096];

                receiveLength = socket.Receive(readBuffer);

                if (receiveLength > 0)
                {
                    string info = Encoding.UTF8.GetString(readBuffer, 0, receiveLength);

                    Debug.Log("状态服收到的消息：" + info);

                    // Returns null when the read completes no message; the partial text then waits
                    // in messageCache.
                    string reInfo = DealSplicingPacket(info);
                    if (reInfo != null)
                    {
                        // A JSON parse failure here throws into the catch below, which ends the
                        // thread.
                        SocketRespons[] mesStructs = GetMesStructs(reInfo);
                        // The main thread removes items under this same lock, so adds and removals
                        // never interleave.
                        lock (messageList)
                        {
                            foreach (SocketRespons mes in mesStructs)
                            {
                                messageList.Add(mes);
                            }
                        }
                    }
                    else
                    {
                        Debug.Log("当前消息不完整,添加至缓存消息中messageCache=>" + messageCache);
                    }
                }
                else
                {
                    // the server ended the connection; a close on purpose (CloseClient) asks for no reconnect
                    if (!threadBreak) isRestClient = true;
                    break;
                }

            }
            catch (Exception ex)
            {
                Debug.LogError("接受数据解析错误:" + ex);

                Debug.LogError("开始重连:");

                // A receive or parse error on the live socket ends this thread and hands the reconnect
                // to the main thread; a socket closed on purpose (closeC, CloseClient) asks for none.
                if (socket == client) isRestClient = true;

                break;
            }


        }
    }

    /// <summary>
    /// Closes and forgets the socket before a reconnect. The old receive thread then fails on the
    /// closed socket and exits. Because its socket no longer equals client, it does not request
    /// another reconnect.
    /// </summary>
    public void closeC()
    {
        if (client != null)
        {
            client.Close();
            client = null;
        }

        threadBreak = true;
    }

    /// <summary>
    /// Shutdown is attempted only on a connected socket, and Close always follows. Any exception is
    /// logged and swallowed, so callers never see a failure.
    /// </summary>
    public override void CloseClient()
    {
        Debug.LogError("状态服开始CloseClient:-------------------");

        try
        {
            isConnect = false;
            // the receive thread ends (it stops at threadBreak, or at the closed socket's error)
            threadBreak = true;

            if (client != null)
            {
                if (client.Connected)
                {
                    client.Shutdown(SocketShutdown.Both);
                }

                client.Close();
            }

            client = null;

            if (thread != null)
            {
                Debug.LogError("状态服成功CloseClient:-------------------");
            }
            else
            {
                Debug.LogError("状态服成功CloseClient:-------------------");
            }


        }
        catch (Exception e)
        {
            Debug.LogError("Close ToupieClient error:" + e.Message);
        }
    }

    /// <summary>
    /// Builds the line from the numeric enum value, a tilde, mac, info and CRLF, and sends it as
    /// UTF-8. If client is null, BeginSend throws, and the catch below logs it and drops the
    /// message.
    /// </summary>
    public void SendClient(OnlineSend type, string info)
    {
        if (client != null)
        {
            // A disconnected socket is closed and the message is dropped without an error.
            if (client.Connected == false)
            {
                client.Close();
                Debug.Log("SendMessage:client.Connected==断线");
                return;
            }
        }

        string mac = string.Empty;

        try
        {

            // Every send attempt counts as activity for the 120-second idle check.
            heartTime = 0;

            string text = string.Empty + (int)type + "~" + mac + info + "\r\n";

            Debug.Log(string.Format("[状态服发送消息：type:{0},info={1}]", type, text));

            byte[] data = Encoding.UTF8.GetBytes(text);

            IAsyncResult asyncSend = client.BeginSend(data, 0, data.Length, SocketFlags.None, new AsyncCallback(SendCallback), client);
            // Waits timeOut milliseconds, 5000 by default from the base class. If the send has not
            // completed by then, the socket is closed, which also ends the receive thread.
            bool success = asyncSend.AsyncWaitHandle.WaitOne(timeOut, true);
            if (!success)
            {
                client.Close();
                Debug.Log("连接超时");
            }
        }
        catch (Exception e)
        {
            Debug.Log("发送数据错误：" + e.Message);
            return;
        }

    }


    /// <summary>
    /// Requests in ClientRequest form are ignored; status messages go through the typed overload
    /// above.
    /// </summary>
    public override void SendClient(ClientRequest request)
    {
    }

    protected override void SendCallback(System.IAsyncResult asyncSend)
    {
        Debug.Log("状态服消息发送完毕 " + asyncSend.IsCompleted);
    }

    /// <summary>
    /// Called each frame from SocketManage.SocketUpdate.
    /// </summary>
    public override void ClientUpdate()
    {
        // Only one message is handled per call, so a burst of five queued messages takes five
        // frames. The lock is held while the handler runs, so the receive thread waits to add
        // during that time.
        lock (messageList)
        {
            if (messageList.Count > 0)
            {
                // If a handler throws, RemoveAt is skipped and the same message is handled again
                // on the next call.
                ReceiveMessage(messageList[0]);
                messageList.RemoveAt(0);
            }
        }

        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            heartTime = 0;
        }

        // Idle time accrues only in the LobbyHUD scene.
        if (LoadLevel.sceneName == LoadLevel.SceneName.LobbyHUD.ToString())
        {
            // Once heartTime exceeds 120, this check fails, so the close below fires once per idle
            // period. For example, 119.99 plus a 0.02 frame gives 120.01, which triggers it; a
            // touch, click or send then restarts the count from 0.
            if (heartTime < 120)
            {
                heartTime += Time.deltaTime;

                if (heartTime > 120)
                {
                    isRestClient = true;

                    // 200 is at least 3, so ClientUpdate makes no reconnect attempt and shows the
                    // openDuanxian(1) dialog instead.
                    clientCount = 200;      //特殊处理 已经发送消息包，但超过两分钟 默认已经掉线

                    // Goes through the static SocketManage.onlineClient rather than this.
                    SocketManage.onlineClient.CloseClient();
                }
            }
        }



        if (isRestClient)
        {

            // Outside the lobby the flag stays set, and the reconnect waits until the lobby scene
            // is active again.
            if (LoadLevel.sceneName == LoadLevel.SceneName.LobbyHUD.ToString())
            {
                if (clientTime_wait > 0)
                {
                    clientTime_wait -= Time.deltaTime;

                }
                else
                {
                    isRestClient = false;
                    Debug.Log("-----------------开始重连逻辑1 关闭练级 及线程");

                    // Stops the old thread and releases the old socket before a new one is
                    // created.
                    closeC();

                    // The first connect leaves clientCount at 1. After failures, attempts at
                    // counts 2 and 3 follow, and after the third failure the count is 3, so the
                    // dialog is shown instead.
                    if (clientCount < 3)  //重连三次
                    {
                        StartConnect();             //重新连接
                    }
                    else
                    {
                        //第三次连接失败关闭客户端
                        Debug.Log("提示界面 展示,并返回到封面");

                        // Any count other than 100 or 200, such as 3 after ordinary failures,
                        // falls to the last branch.
                        if (clientCount == 100)
                        {
                            //60s超时重置
                            Shop.Instance.openDuanxian(0);
                            Shop.Instance.closeDengdai(0);
                        }
                        else if (clientCount == 200)
                        {
                            //断线重连
                            Shop.Instance.openDuanxian(1);
                            Shop.Instance.closeDengdai(0);
                        }
                        else
                        {
                            //断线重连
                            Shop.Instance.openDuanxian(0);
                            Shop.Instance.closeDengdai(0);
                        }
                    }
                }
            }
        }


    }


    /// <summary>
    /// 接收到对象后处理
    /// </summary>
    /// <param name="mesStruct"></param>
    private void ReceiveMessage(SocketRespons mesStruct)
    {
        // Only code0 messages reach a handler, and any type not listed is ignored. code1 messages
        // are only logged.
        switch (mesStruct.code)
        {
            case SocketReceiveCode.code0:
                switch (mesStruct.type)
                {
                    case 80000:
                        ReceiveType80000(mesStruct.info);
                        break;
                    case 80001:
                        ReceiveType80001(mesStruct.info);
                        break;
                    case 80003:
                        ReceiveType80003(mesStruct.info);
                        break;
                    case 80004:
                        ReceiveType80004(mesStruct.info);
                        break;
                    case 80005:
                        ReceiveType80005(mesStruct.info);
                        break;
                    case 80006:
                        ReceiveType80006(mesStruct.info);
                        break;
                    case 80007:
                        ReceiveType80007(mesStruct.info);
                        break;
                    case 80008:
                        ReceiveType80008(mesStruct.info);
                        break;
                    case 80009:
                        ReceiveType80009(mesStruct.info);
                        break;
                    case 80010:
                        ReceiveType80010(mesStruct.info);
                        break;
                    case 80011:
                        ReceiveType80011(mesStruct.info);
                        break;
                    case 80012:
                        ReceiveType80012(mesStruct.info);
                        break;
                    case 80013:
                        ReceiveType80013(mesStruct.info);
                        break;
                    case 80014:
                        ReceiveType80014(mesStruct.info);
                        break;

                    case 60003:
                        ReceiveType60003(mesStruct.info);
                        break;

                    case 60004:
                        ReceiveType60004(mesStruct.info);
                        break;
                }
                break;
            case SocketReceiveCode.code1:
                Debug.Log("消息处理失败");
                break;
        }
    }


    /// <summary>
    /// Joins TCP chunks into whole '{...}' messages using only the first and last character. A '}'
    /// inside a string value breaks this.
    /// </summary>
    private string DealSplicingPacket(string info)
    {
        // Receive passes only reads longer than zero bytes, so the first and last characters
        // always exist. The four cases depend on whether the chunk starts with '{' and whether it
        // ends with '}'.
        char[] charList = info.ToCharArray();

        // The chunk ends a message begun earlier: the cache is prepended and cleared, and the
        // joined text is returned.
        if (charList[0] != '{' && charList[charList.Length - 1] == '}')
        {
            info = messageCache + info;

            messageCache = string.Empty;

            return info;
        }

        // The chunk starts a message that is not finished. For {"a":1}{"b", the split point is 6,
        // so {"a":1} is returned and {"b" is cached. With no split point, the whole chunk replaces
        // the cache.
        if (charList[0] == '{' && charList[charList.Length - 1] != '}')
        {
            int index = info.LastIndexOf("}{");

            if (index == -1)
            {
                messageCache = info;
                return null;
            }
            else
            {
                messageCache = info.Substring(index + 1);

                return info.Substring(0, index + 1);
            }
        }

        // A middle piece: with no split point it is appended to the cache. Otherwise the cache
        // plus the text up to the last '}' is returned, and the rest becomes the new cache.
        if (charList[0] != '{' && charList[charList.Length - 1] != '}')
        {
            int index = info.LastIndexOf("}{");
            if (index == -1)
            {
                messageCache += info;
                return null;
            }
            else
            {
                string left = info.Substring(index + 1);
                string right = messageCache + info.Remove(index + 1);

                messageCache = left;

                return right;
            }
        }
        // A chunk that both starts and ends a message is returned as is, and any cached fragment
        // is dropped.
        messageCache = string.Empty;
        return info;
    }

    private SocketRespons[] GetMesStructs(string info)
    {
        // Splitting on '}' leaves each object without its closing brace, plus an empty last
        // element that the loop skips. For example, {a}{b} splits into "{a", "{b" and "", which
        // gives two objects.
        string[] arryRespons = info.Split('}');
        SocketRespons[] mesStructs = new SocketRespons[arryRespons.Length - 1];
        for (int i = 0; i < arryRespons.Length - 1; i++)
        {
            string s = arryRespons[i] + "}";
            SocketRespons mesStruct = JsonMapper.ToObject<SocketRespons>(s);
            mesStructs[i] = mesStruct;
        }
        return mesStructs;
    }




    /// <summary>
    /// Ignored unless the friend battle panel is open. Otherwise it resets battle data, makes the
    /// local player owner and sole room member in seat 1, and marks the room as created.
    /// </summary>
    private void ReceiveType80000(string info)
    {
        //0代表开房成功
        if (!LobbyHUDControl.Instance.openHaoyouduizhan) { return; }
        BattleManage.Instant.ResetBattleAllData();
        BattleManage.Instant.houseOwner = new SocketHouseOwner(LoginManage.Instant.loginData.suid);
        BattleManage.Instant.battleData = new BattleData(LobbyHUDControl.gameType);
        RoomManager.Instant.clearList();
        RoomManager.Instant.addRoomPlayer(LoginManage.Instant.loginData.getToRoomPlayer(1));
        LobbyHUDControl.Instance.isCreatRoomSucceed = true;
    }

    private void ReceiveType80001(string info)
    {
        //1代表房间已经被创建
        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.exitRoom1();
        }
        RoomManager.Instant.clearList();
        Debug.Log("当前房间已经被创建");
    }

    /// <summary>
    /// A portrait shorter than 3 characters is an index into the built-in headSprite array, and
    /// int.Parse throws if it is not numeric. Longer ones are looked up in HeadManager, then in a
    /// local file under downPath. If neither has it, the inviter is queued for download through
    /// LoadIconInfo.
    /// </summary>
    private void ReceiveType80003(string info)
    {
        //收到别人的邀请战斗
        InvitationData invitaton = new InvitationData(info);
        InvitationManager.Instant.addInvitation(invitaton);

        string res = string.Empty;
        string portraitList = string.Empty;

        string portraitUrl = invitaton.portrait;

        string idDir = FrameworkInit.downPath + portraitUrl + ".png";

        if (portraitUrl.Length < 3)
        {
            invitaton.setHead(GameData.Instance.headSprite[int.Parse(portraitUrl)]);
        }
        else
        {
            if (HeadManager.Instant.getSpriteHead(portraitUrl) != null)
            {
                invitaton.setHead(HeadManager.Instant.getSpriteHead(portraitUrl));
            }
            else if (IsUnderDownPath(idDir))
            {
                if (System.IO.File.Exists(idDir))
                {
                    Sprite sprite = MyHttp.Instance.LoadImage_saveHeadData(portraitUrl, idDir);

                    invitaton.setHead(sprite);
                }
                else
                {
                    if (!res.Equals(string.Empty))
                    {
                        res += ",";
                        portraitList += ",";
                    }

                    res += invitaton.fromPSuid;
                    portraitList += invitaton.portrait;
                }

                if (!res.Equals(string.Empty))
                {
                    MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(res, portraitList, "8"));
                }

            }
        }
    }

    /// <summary>
    /// Resolves both paths to absolute form and compares them as an ordinal prefix. An empty
    /// downPath means the current directory. Any exception from GetFullPath returns false.
    /// </summary>
    private static bool IsUnderDownPath(string fileName)
    {
        try
        {
            string basePath = FrameworkInit.downPath;
            if (string.IsNullOrEmpty(basePath))
            {
                basePath = "." + Path.DirectorySeparatorChar;
            }
            string baseFull = Path.GetFullPath(basePath);
            return Path.GetFullPath(fileName).StartsWith(baseFull, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }


    /// <summary>
    /// info holds '~'-separated player records for the whole room. A player with ZuoWeiIndex 1 must
    /// be among them, because Find returns null otherwise and reading suid then throws.
    /// </summary>
    private void ReceiveType80004(string info)
    {
        //别人同意了我的邀请
        string[] equals = info.Split('~');
        List<RoomPlayer> equalList = new List<RoomPlayer>();

        for (int i = 0; i < equals.Length; i++)
        {
            equalList.Add(new RoomPlayer(equals[i]));
        }

        // The list holds the whole room; for the invited player it is his room from now on, its owner in seat 1.
        RoomManager.Instant.clearList();
        for (int i = 0; i < equalList.Count; i++)
        {
            RoomManager.Instant.addRoomPlayer(equalList[i]);
        }
        BattleManage.Instant.houseOwner = new SocketHouseOwner(equalList.Find(p => p.ZuoWeiIndex == 1).suid);
        BattleManage.Instant.battleData = new BattleData(LobbyHUDControl.gameType);
        //打开房间界面  打开对战界面
        if (!LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            LobbyHUDControl.Instance.NewWindow("Prefabs/UI/haoyouduizhan/haoyouduizhan_panel");
        }
        LobbyHUDControl.Instance.StartCoroutine(LobbyHUDControl.Instance.add1v1(equalList));

        for (int i = 0; i < equalList.Count; i++)
        {
            FriendManager.Instant.setFriendState(equalList[i].suid, "2");
        }

        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.addHaoyou(0);
        }
    }

    private void ReceiveType80005(string info)
    {
        //别人拒绝了我的邀请
        MyTips.Instance.openTips(info + "拒绝了对战邀请");
    }

    private void ReceiveType80006(string info)
    {
        Debug.Log("加入失败" + info);
    }

    private void ReceiveType80007(string info)
    {
    }

    private void ReceiveType80008(string info)
    {
        //退出房间成功
        Debug.Log("退出房间成功");
        MyTips.Instance.openTips("提示:" + info);
        RoomManager.Instant.clearList();
        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.exitRoom1();
        }
    }

    /// <summary>
    /// info is the leaving player's suid. A tip is shown only if that player is in the room list,
    /// and the player is removed either way.
    /// </summary>
    private void ReceiveType80009(string info)
    {
        //房间里面的其它人退出了
        string suid = info;
        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.deleteHero(suid);
        }

        for (int i = 0; i < RoomManager.Instant.getRoomPlayers().Count; i++)
        {
            if (RoomManager.Instant.getRoomPlayers()[i].suid.Equals(suid))
            {
                MyTips.Instance.openTips(RoomManager.Instant.getRoomPlayers()[i].name + "已退出房间");
                break;
            }
        }

        Debug.Log("将当前房间里面的对应的玩家剔除掉 removeSuid=" + suid);
        RoomManager.Instant.removeRoomPlayer(suid);
    }


    /// <summary>
    /// info must be an integer countdown, or int.Parse throws. The friend room panel is closed
    /// before the match UI opens.
    /// </summary>
    private void ReceiveType80010(string info)
    {
        //服务器匹配时间通知
        int countDown = int.Parse(info);
        BattleManage.Instant.AlterMatchTime(countDown);
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.startDaoJiShiPiPei);

        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.exitRoom1();
        }

        LobbyHUDControl.Instance.openDuizhan();
        //匹配倒计时开始
        Pipeifangjian.Instance.kaishipipei(LobbyHUDControl.gameType);
    }

    /// <summary>
    /// info is "roomId|ip|port|position|aiNum"; fewer fields or non-numeric values throw.
    /// battleData must already exist, as created by the 80000 or 80004 handlers.
    /// </summary>
    private void ReceiveType80011(string info)
    {
        string[] strList = info.Split('|');
        string roomId = strList[0];
        string ip = strList[1];
        string port = strList[2];
        int position = int.Parse(strList[3]);

        int aiNum = int.Parse(strList[4]);

        //匹配成功 服务器分配战斗服务器IP端口
        BattleManage.Instant.battleAddress = new BattleAddress(ip, int.Parse(port));

        BattleManage.Instant.battleData.roomId = int.Parse(roomId);
        BattleManage.Instant.battleData.weizhiIndex = position;
        BattleManage.Instant.battleData.aiNum = aiNum;

        SocketAddress address = new SocketAddress(ip, int.Parse(port));

        // The battle client gets the new address before it connects.
        SocketManage.battleClient.InitTcpClient(address);

        SocketManage.battleClient.StartConnect();

        Debug.Log("连接战斗服: " + "IP地址=>" + ip + ":" + port + "  \n" + "房间类型=>" + BattleManage.Instant.battleData.roomType + " 房间ID=>" + BattleManage.Instant.battleData.roomId + " 座位号=>" + BattleManage.Instant.battleData.weizhiIndex);

        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            // Only a non-owner closes the friend panel here.
            if (!BattleManage.Instant.houseOwner.houseSuid.Equals(LoginManage.Instant.loginData.suid))
            {
                //房主点击匹配的时候，需要关闭好友对战的界面
                haoyouduizhanScript.Instance.exitRoom1();
                LobbyHUDControl.Instance.openDuizhan();
            }
        }
    }




    /// <summary>
    /// Owner status is decided by comparing the stored owner suid with the local suid; the room
    /// list is cleared in both cases.
    /// </summary>
    private void ReceiveType80012(string info)
    {
        //我不是房主 房主解散了房间
        if (!BattleManage.Instant.houseOwner.houseSuid.Equals(LoginManage.Instant.loginData.suid))
        {
            Debug.Log("房主解散了房间,进入的玩家都退出房间");

            if (LobbyHUDControl.Instance.openHaoyouduizhan)
            {
                haoyouduizhanScript.Instance.exitRoom1();
            }

            MyTips.Instance.openTips("房主已解散房间");

        }
        else
        {
            Debug.Log("房主解散了房间,当前房主已经退出了房间");
        }
        RoomManager.Instant.clearList();
    }





    /// <summary>
    /// Only logs the inviter's state; any value other than 0, 1 or 2 is ignored.
    /// </summary>
    private void ReceiveType80013(string info)
    {
        //邀请人状态 0=离线 1=在线 2=战斗中
        switch (int.Parse(info))
        {
            case 0:
                Debug.Log("邀请人 离线");
                break;
            case 1:
                Debug.Log("邀请人 在线");
                break;
            case 2:
                Debug.Log("邀请人 战斗中");
                break;
        }
    }

    /// <summary>
    /// info is "suid~state"; a missing '~' makes the index 1 read throw.
    /// </summary>
    private void ReceiveType80014(string info)
    {
        //服务器返回好友战斗状态
        string[] strAttr = info.Split('~');

        FriendManager.Instant.setFriendState(strAttr[0], strAttr[1]);

        if (LobbyHUDControl.Instance.openHaoyouduizhan)
        {
            haoyouduizhanScript.Instance.addHaoyou(0);
        }

    }


    private void ReceiveType60003(string info)
    {
        MyTips.Instance.openTips(info + "同意了你的好友请求");
        MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetFirendList());
    }

    /// <summary>
    /// Resets the heartbeat receive timer.
    /// </summary>
    private void ReceiveType60004(string info)
    {
        isStartHeart = false;
        heartbeatTimer = 0;
    }



}
