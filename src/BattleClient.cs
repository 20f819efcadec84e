/*
 * Runs the client side of a TCP connection to the battle server. StartConnect opens the socket and
 * starts a background thread running ReceiveClient. That thread rebuilds brace-delimited JSON
 * messages across reads with DealSplicingPacket and GetMesStructs, then queues each read's
 * messages as one batch in allMessageList under a lock. ClientUpdate takes one batch per call and
 * dispatches each message by code and type to the ReceiveType handlers, then flushes batched sends
 * through BattleSendMessage and schedules pings. Every outgoing message passes through SendClient,
 * which is gated by the static isBattleSend flag; connecting sets it, while CloseClient and the
 * 2027 handler clear it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
public class BattleClient : TcpClient
{
    /// <summary>
    /// Gate for every SendClient call, true only from a successful StartConnect until CloseClient
    /// or a 2027 message. While it is false, sends and pings are dropped silently.
    /// </summary>
    public static bool isBattleSend = false;
    private double oldTime = 0;
    /// <summary>
    /// Seconds accumulated toward the next flush of batched sends; see updataSend.
    /// </summary>
    private float sendTime = 0;
    /// <summary>
    /// Queue of message batches, one list per read that yielded whole messages. The receive thread
    /// adds to it and ClientUpdate removes from it, both under lock(allMessageList).
    /// </summary>
    List<List<SocketRespons>> allMessageList;
    public BattleClient()
    {
        messageList = new List<SocketRespons>();
        allMessageList = new List<List<SocketRespons>>();
    }
    /// <summary>
    /// Loop flag for ReceiveClient. The thread sets it itself on disconnect or error, and
    /// CloseClient and SendClient set it from outside.
    /// </summary>
    private bool isThreadStop = false;
    public override void StartConnect()
    {
        // Clearing the timer and both queues keeps state from an earlier connection from leaking
        // into this one.
        sendTime = 0;
        messageList.Clear();
        allMessageList.Clear();
        client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        //创建一个连接的端口对象ip+端口
        IPAddress serverIp = IPAddress.Parse(address.ip);

        IPEndPoint endPoint = new IPEndPoint(serverIp, address.port);
     

        //异步连接
        IAsyncResult asyncResult = client.BeginConnect(endPoint, ConnectCallback, client);
        // Blocks the caller for up to 5000 ms. True means the connect attempt finished, not that
        // it succeeded, hence the Connected check below.
        bool b = asyncResult.AsyncWaitHandle.WaitOne(5000, true);
        if (b)
        {
            if (client.Connected)
            {
                isConnect = true;
                isBattleSend = true;//发送消息
                isThreadStop = false;
                // The receive loop gets its own thread because Socket.Receive blocks until data
                // arrives or the socket closes.
                thread = new Thread(ReceiveClient);
                thread.Start();
                thread.IsBackground = true;
            }
        }
        else
        {
            // On timeout CloseClient also clears isBattleSend and, unless the game is over, shows
            // the BreakOffFight HUD message.
            CloseClient();

            Debug.Log("超时 connect Time Out 关闭连接");
        }
    }


    //异步连接
    protected override void ConnectCallback(IAsyncResult asyncConnect)
    {
        Debug.Log("成功连接在战斗服务器回调:" + asyncConnect.AsyncState);
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.battle_waitFristSendMessage);
        // Resets the base for ping timing. sendPingTime and the 2054 latency are both milliseconds
        // since this value, so their difference is elapsed time.
        startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
    }

    /// <summary>
    /// Sends the room-creation request with the login data as payload, then resets battle state.
    /// SendClient builds the prefix for this type from battleData before ResetBattle runs.
    /// </summary>
    public void waitSendFristMessage()
    {
        string sendMessage = LoginManage.Instant.loginData.ToString();
        Debug.Log("发送的玩家对战信息" + sendMessage);
        SendClient(LoginManage.Instant.loginData.suid, SocketSend.BattleSend.REQUEST_CREATEROOM, sendMessage);
        BattleManage.Instant.ResetBattle();
    }

    //接受服务器消息
    protected override void ReceiveClient()
    {
        int count = 0;

        // Runs until a disconnect, a zero-byte read, an exception, or until CloseClient sets
        // isThreadStop.
        while (!isThreadStop)
        {
            //当前是否处于连接状态
            if (!client.Connected)
            {
                isThreadStop = true;
                //战斗服务器 socket Error.
                Debug.Log("Failed to clientSocket server.");
                client.Close();
                break;
            }
            try
            {
                //接受服务器消息
                byte[] result = new byte[4096];
                // Receive blocks until data arrives. A return of 0 means the peer closed the
                // connection, which the else branch handles.
                if ((count = client.Receive(result)) > 0)
                {

                    // A single read may end mid-message, so the text goes through
                    // DealSplicingPacket before any JSON parsing.
                    string str = Encoding.UTF8.GetString(result, 0, count);
                    Debug.LogError(System.DateTime.Now.Millisecond + "战斗服收到的消息：" + str);
                    // Trimmed first so trailing whitespace or line breaks don't hide a closing
                    // brace from the first/last-character checks in DealSplicingPacket.
                    string strN = DealSplicingPacket(str.Trim());
                    if (strN!=null)
                    {
                        SocketRespons[] mesStruct = GetMesStructs(strN);
                        List<SocketRespons>  l= new List<SocketRespons>();
                        foreach (SocketRespons s in mesStruct)
                        {
                            l.Add(s);
                        }
                        // Each read's messages go in as one batch. ClientUpdate takes whole
                        // batches, so messages from one read are handled together and in order.
                        lock (allMessageList)
                        {
                            allMessageList.Add(l);
                        }
                    }
                    else
                    {
                        Debug.Log("当前消息不完整,添加至缓存消息中messageCache=>" + messageCache);
                    }
                }
                else
                {
                    // the server, or CloseClient's shutdown, ended the connection
                    isThreadStop = true;
                    Debug.Log("Failed to clientSocket server.");
                    break;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop. If the socket has dropped it is closed and nulled;
                // otherwise, while the game is not over, the HUD is told the fight broke off.
                Debug.LogError("接受数据解析错误:"+ex);

                if (client != null && !client.Connected)
                {
                    client.Close();

                    client = null;

                    isThreadStop = true;
                    break;
                }
                else
                {
                    if (!LevelControl.isGameOver)
                    {
                        GameHUDControl.Instance.SetMessageGameHud(new GameHUDControl.MessageGameHudData(GameHUDControl.MessageGameHud.BreakOffFight, string.Empty));
                    }
                }
                break;
            }
        }
    }



    /// <summary>
    /// Clears isBattleSend so later SendClient calls return at once. Then it either resets battle
    /// state (game over) or shows BreakOffFight. Finally it shuts the socket down, which unblocks
    /// the Receive in ReceiveClient, and sets isThreadStop so that loop does not continue.
    /// </summary>
    public override void CloseClient()
    {
        Debug.LogError("战斗服开始关闭Socket-----------");
        try
        {
            isBattleSend = false;
            if (LevelControl.isGameOver)
            {
                BattleManage.Instant.ResetBattle();
            }
            else
            {
                GameHUDControl.Instance.SetMessageGameHud(new GameHUDControl.MessageGameHudData(GameHUDControl.MessageGameHud.BreakOffFight, string.Empty));
            }
            // Shutdown and Close run only while the socket is still connected; client is nulled
            // either way.
            if (client != null && client.Connected)
            {

                client.Shutdown(SocketShutdown.Both);
                client.Close();
            }
            client = null;
            isThreadStop = true;
            thread = null;
            //战斗服 Socket Disconnect.
            Debug.LogError("战斗服成功关闭Socket-----------");
        }
        catch (Exception ex)
        {
            Debug.LogError("Close ToupieClient error:" + ex.Message);
            SocketManage.battleClient.SendClient(LoginManage.Instant.suid, SocketSend.BattleSend.LoadProgress, "" + 98);
        }
    }


    /// <summary>
    /// Builds one text line: the type's GetHashCode value, a comma, a prefix chosen by type, then
    /// the info and CRLF. It then buffers the line in BattleSendMessage or sends it at once.
    /// Example: a Random request with suid "u1" and info "x" becomes "&lt;code&gt;,u1|x\r\n"; a
    /// type falling to the else branch puts "roomId|u1|" before the info.
    /// </summary>
    public void SendClient(string suid, SocketSend.BattleSend type, string info)
    {
        if (!isBattleSend)
        {
            return;
        }
        // A socket that exists but has dropped is closed here and the receive loop is told to
        // stop. A null client is not caught here; SendClientMessage returns on null.
        if (client != null && !client.Connected)
        {
            client.Close();
            isThreadStop = true;
            thread = null;
            Debug.Log("战斗服SendMessage:client.Connected==断线");
            return;
        }

        string mesString = null;
        if (type == SocketSend.BattleSend.REQUEST_CREATEROOM)
        {
            // Room creation uses roomType~roomId~weizhiIndex~aiNum~suid| taken from battleData.
            mesString = BattleManage.Instant.battleData.roomType + "~" + BattleManage.Instant.battleData.roomId + "~" + BattleManage.Instant.battleData.weizhiIndex + "~" + BattleManage.Instant.battleData.aiNum + "~" + suid + "|";
        }
        else if (type == SocketSend.BattleSend.MatchFaild ||
            type == SocketSend.BattleSend.Random ||
            type == SocketSend.BattleSend.Against ||
            type == SocketSend.BattleSend.Ported ||
            type == SocketSend.BattleSend.RequestMachine)
        {
            mesString = suid + "|";
        }
        else if (type == SocketSend.BattleSend.RequestProp)
        {
            // RequestProp carries only the info, with no suid or room prefix.
            mesString = "";
        }
        else
        {
            mesString = BattleManage.Instant.battleData.roomId + "|" + suid + "|";
        }


        try
        {
            // Each line ends with CRLF, so buffered lines stay separated when BattleSendMessage
            // joins them.
            string message = "" + type.GetHashCode() + "," + mesString + info + "\r\n";
            if(type == SocketSend.BattleSend.Hp || type == SocketSend.BattleSend.DestroyProp)
            {
                UnityEngine.Debug.LogError(System.DateTime.Now.Millisecond + string.Format("[战斗服发送的消息={0}]", message));
            }

            // Types listed in BattleSendMessage.type (by default Mobile and BattlePing) are held
            // back and flushed by updataSend every sendTimeMax seconds.
            if (BattleSendMessage.Instant.isAddList(type))
            {
                BattleSendMessage.Instant.addMessage(message);
                return;
            }

            SendClientMessage(message);
        }
        catch (Exception ex)
        {
            Debug.Log("发送数据错误：" + ex.Message);
        }
    }

    /// <summary>
    /// 发送字符串
    /// </summary>
    /// <param name="message">需要发送的信息</param>
    public void SendClientMessage(string message)
    {
        // Writes the UTF-8 bytes with BeginSend and blocks the caller for up to timeOut ms waiting
        // for completion. A null or disconnected socket makes this a no-op.
        if (client == null || !client.Connected)
        {
            Debug.Log("client == null || !client.Connected");
            return;
        }
        try
        {
            //将字符串转换为字节数据
            byte[] bytes = Encoding.UTF8.GetBytes(message);

            //开启异步发生
            IAsyncResult asyncResult = client.BeginSend(bytes, 0, bytes.Length, 0, SendCallback, client);
            //获取发送结果
            bool isSuccess = asyncResult.AsyncWaitHandle.WaitOne(timeOut, true);
            // If the send did not finish within timeOut the socket is closed, which also ends the
            // blocked Receive in ReceiveClient.
            if (!isSuccess)
            {
                client.Close();
                if (thread != null)
                {
                    thread = null;
                }
                Debug.Log("连接超时");

            }
        }
        catch (Exception ex)
        {
            //错误处理
            Debug.Log("发送数据错误：" + ex.Message);
        }
    }

    protected override void SendCallback(IAsyncResult asyncSend)
    {
    }

    public override void SendClient(ClientRequest request)
    {
    }
    /// <summary>
    /// 退出战斗客户端
    /// </summary>
    public void ExitFight()
    {
        // The leave message has to be sent before CloseClient, because CloseClient clears
        // isBattleSend and SendClient then drops everything. ExitFight is sent during a fight,
        // MatchFaild otherwise. With no client, only battle state is reset.
        if (client != null)
        {
            if (FrameworkInit.isGameFight)
            {
                SendClient(LoginManage.Instant.suid, SocketSend.BattleSend.ExitFight, "");
            }
            else
            {
                SendClient(LoginManage.Instant.suid, SocketSend.BattleSend.MatchFaild, "");
            }

            CloseClient();
        }
        else
        {
            BattleManage.Instant.ResetBattle();
        }
    }
    /// <summary>
    /// Handles at most one queued batch per call, so a backlog of several reads drains over several
    /// calls. The batch is taken under the lock but handled outside it, so the handlers don't hold
    /// up the receive thread.
    /// </summary>
    public override void ClientUpdate()
    {
        List<SocketRespons> batch = null;
        lock (allMessageList)
        {
            if (allMessageList.Count > 0)
            {
                batch = allMessageList[0];
                allMessageList.RemoveAt(0);
            }
        }
        if (batch != null)
        {

            for (int i = 0; i < batch.Count; i++)
			{
                try
                {
                    // Each message is wrapped on its own so that one failing handler, for example
                    // a bad int.Parse, doesn't skip the rest of the batch.
                    ReceiveMessage(batch[i]);
                }
                catch (Exception ex)
                {
                    Debug.LogError("消息处理错误:" + ex);
                }
            }

        }
        updataSend();

        updataPing();


    }

    /// <summary>
    /// Subtracting sendTimeMax keeps the remainder, so flushes stay on a steady cadence. Example:
    /// with sendTimeMax 0.1 and frames of 0.033 s, the total reaches 0.132 after four frames, a
    /// flush happens and 0.032 carries over. At most one flush happens per call.
    /// </summary>
    public void updataSend()
    {
        sendTime += UnityEngine.Time.deltaTime;
        if (sendTime >= sendTimeMax)
        {
            sendTime -= sendTimeMax;
            BattleSendMessage.Instant.sendMessage();
        }
    }
    /// <summary>
    /// Seconds since the last ping was queued.
    /// </summary>
    public float pingTime = 0;

    private const float pingTimeMax = 5;
    /// <summary>
    /// Milliseconds since startTime at which the last batched ping was flushed.
    /// BattleSendMessage.sendMessage sets it and the 2054 handler reads it.
    /// </summary>
    public long sendPingTime = 0;

    /// <summary>
    /// Every pingTimeMax (5) seconds this queues a BattlePing through SendClient. BattlePing is a
    /// batched type, so it leaves with the next flush. Unlike updataSend, the timer restarts at 0
    /// and drops any overshoot. A null client does not stop the timer; only a non-null,
    /// disconnected one does.
    /// </summary>
    public void updataPing()
    {
        if (client != null && !client.Connected)
        {

            return;
        }
        pingTime += UnityEngine.Time.deltaTime;
        if (pingTime >= pingTimeMax)
        {
            pingTime = 0;
            SendClient(LoginManage.Instant.suid, SocketSend.BattleSend.BattlePing, "");
        }
    }
    private void ReceiveMessage(SocketRespons mesStruct)
    {

        // Only code0 responses are dispatched by their numeric type. code1 is logged, and other
        // codes and unlisted types are ignored.
        switch (mesStruct.code)
        {
            case SocketReceiveCode.code0:
                switch (mesStruct.type)
                {
                    case 2000:
                        ReceiveType2000(mesStruct.info);
                        break;
                    case 2001:
                        // 2001 also receives the current flush interval, which a 2015 message may
                        // have changed.
                        ReceiveType2001(mesStruct.info, sendTimeMax);
                        break;
                    case 2002:
                        ReceiveType2002(mesStruct.info);
                        break;
                    case 2003:
                        ReceiveType2003(mesStruct.info);
                        break;
                    case 2004:
                        ReceiveType2004(mesStruct.info);
                        break;
                    case 2005:
                        ReceiveType2005(mesStruct.info);
                        break;
                    case 2006:
                        ReceiveType2006(mesStruct.info);
                        break;
                    case 2041:
                        ReceiveType2041(mesStruct.info);
                        break;
                    case 2007:
                        ReceiveType2007(mesStruct.info);
                        break;
                    case 2008:
                        ReceiveType2008(mesStruct.info);
                        break;
                    case 2010:
                        ReceiveType2010(mesStruct.info);
                        break;
                    case 2011:
                        ReceiveType2011(mesStruct.info);
                        break;
                    case 2012:
                        ReceiveType2012(mesStruct.info);
                        break;
                    case 2013:
                        ReceiveType2013(mesStruct.info);
                        break;
                    case 2014:
                        ReceiveType2014(mesStruct.info);
                        break;
                    case 2015:
                        ReceiveType2015(mesStruct.info);
                        break;
                    case 2016:
                        ReceiveType2016(mesStruct.info);
                        break;
                    case 2017:
                        ReceiveType2017(mesStruct.info);
                        break;
                    case 2018:
                        ReceiveType2018(mesStruct.info);
                        break;
                    case 2026:
                        ReceiveType2026(mesStruct.info);
                        break;
                    case 2027://游戏结束
                        ReceiveType2027(mesStruct.info);
                        break;
                    case 2030:
                        ReceiveType2030(mesStruct.info);
                        break;
                    case 2038:
                        ReceiveType2038(mesStruct.info);
                        break;
                    case 2039:
                        ReceiveType2039(mesStruct.info);
                        break;
                    case 2040:
                        ReceiveType2040(mesStruct.info);
                        break;
                    case 2022:
                        ReceiveType2022(mesStruct.info);
                        break;
                    case 2042:
                        ReceiveType2042(mesStruct.info);
                        break;
                    case 2043:
                        ReceiveType2043(mesStruct.info);
                        break;
                    case 2044:
                        ReceiveType2044(mesStruct.info);
                        break;
                    case 2045:
                        ReceiveType2045(mesStruct.info);
                        break;
                    case 2046:
                        ReceiveType2046(mesStruct.info);
                        break;
                    case 2052:
                        ReceiveType2052(mesStruct.info);
                        break;
                    case 2053:
                        ReceiveType2053(mesStruct.info);
                        break;
                    case 2999:
                        ReceiveTypeTest(mesStruct.info);
                        break;
                    case 2054:
                        ReceiceType2054(mesStruct.info);
                        break;
                    case 2055:
                        ReceiceType2055(mesStruct.info);
                        break;
                    case 2057:
                        ReceiveType2057(mesStruct.info);
                        break;
                    case 2058:
                        ReceiveType2058(mesStruct.info);
                        break;
                    case 2059:
                        ReceiveType2059(mesStruct.info);
                        break;
                } break;
            case SocketReceiveCode.code1:
                Debug.Log("消息处理失败");
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Unfinished text carried between reads by DealSplicingPacket.
    /// </summary>
    string messageCache = string.Empty;

    bool isFirst = true;
    /// <summary>
    /// Seconds between flushes of batched sends; 0.1 until a 2015 message sets it.
    /// </summary>
    float sendTimeMax = 0.1f;
    /// <summary>  
    /// 处理收到的拼接后的数据（具体类型见文档）  
    /// </summary>  
    /// <param name="info">The string data</param>  
    private string DealSplicingPacket(string info)
    {

        // Splits a chunk into whole messages, which are returned, and an unfinished tail, which is
        // kept in messageCache. It returns null when nothing whole is available yet. The case
        // depends on whether the chunk starts with '{' and whether it ends with '}'.
        if (info.Length == 0)
        {
            return null;
        }
        char[] splitArray = info.ToCharArray();
        // The chunk ends a message but does not start one, so it completes the cached head.
        // Example: cache "{"a":1," plus chunk ""b":2}" returns "{"a":1,"b":2}" and empties the
        // cache.
        if (splitArray[0] != '{' && splitArray[splitArray.Length - 1] == '}')
        {
            info = messageCache + info;
            messageCache = string.Empty;
            return info;
        }
        else if (splitArray[0] == '{' && splitArray[splitArray.Length - 1] != '}')
        {
            // The chunk starts whole but ends mid-message, and the last "}{" marks the boundary.
            // Example: "{"x":1}{"y"" returns "{"x":1}" and caches "{"y"". With no boundary, the
            // whole chunk replaces the cache.
            int last = info.LastIndexOf("}{");
            if (last == -1)
            {
                messageCache = info;
                return null;
            }

            messageCache = info.Substring(last + 1);
            return info.Substring(0, last + 1);
        }
        else if (splitArray[0] != '{' && splitArray[splitArray.Length - 1] != '}')
        {
            // A middle piece, or a tail followed by a new head. With no boundary it is appended to
            // the cache; otherwise the cache plus the text up to the boundary is returned and the
            // text after it is cached.
            int last = info.LastIndexOf("}{");
            if (last == -1)
            {
                messageCache += info;
                return null;
            }

            string afterLast = info.Substring(last + 1);
            string beforLast = messageCache + info.Remove(last + 1);
            messageCache = afterLast;
            return beforLast;
        }
        else
        {
            // Starts and ends on a brace, so it is treated as whole messages and the cache is
            // emptied.
            messageCache = string.Empty;
            return info;
        }
    }

    /// <summary>  
    /// 解析返回命令  
    /// </summary>  
    /// <returns>The mes structs.</returns>  
    /// <param name="info">Info.</param>  
    private SocketRespons[] GetMesStructs(string info)
    {
        // Splits on '}' and adds the brace back to each piece, dropping the piece after the final
        // '}'. Example: "{"a":1}{"b":2}" splits into "{"a":1", "{"b":2" and "", which yields two
        // objects. This relies on each object containing no '}' before its end.
        string[] messages = info.Split('}');
        SocketRespons[] returnData = new SocketRespons[messages.Length - 1];
        for (int i = 0; i < messages.Length - 1; i++)
        {
            string infoData = messages[i] + "}";
        
            returnData[i] = LitJson.JsonMapper.ToObject<SocketRespons>(infoData);
        }
        return returnData;
    }
    /// <summary>
    /// Adds one BattlePlayer per '~'-separated record, then takes the room id from the local
    /// player's record, so the payload is expected to include the local suid. It then sets Ready,
    /// tags the head download "5" and stops the lobby countdown.
    /// </summary>
    private void ReceiveType2000(string info)//匹配成功
    {
        //1231702,1002,fdfd|1231703,1003,fdfd
        string[] userInfos = info.Split('~');
		for (int i = 0; i < userInfos.Length; i++)
		{
            BattlePlayer battlePlayer = new BattlePlayer(userInfos[i]);
            BattleManage.Instant.AddBattlePlayer(battlePlayer);
        }
        BattleManage.Instant.AlterRoomId(BattleManage.Instant.GetBattlePlayer(LoginManage.Instant.suid).roomId);
        BattleManage.Instant.AlterBattleState(BattleState.Ready);
        Pipeifangjian.Instance.pipeizhuangtai = 1;
        downLoadHead(BattleManage.Instant.battlePlayerList,"5");
        LobbyHUDControl.Instance.StopDaoJishiStart();
    }




    /// <summary>
    /// Fields 1 and 2 go through Utility.StringToVector3 and field 3 is parsed as a float. Unknown
    /// suids are ignored.
    /// </summary>
    private void ReceiveType2001(string info, float time)
    {
        string[] types = info.Split('|');
        MyPlayer player = BattleManage.Instant.GetPlayer(types[0]);

        if (player)
        {
            player.ReceiveData(Utility.StringToVector3(types[1]), Utility.StringToVector3(types[2]), float.Parse(types[3]), time);
        }
    }
    /// <summary>
    /// 加速技能
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2002(string info)
    {
        string[] types = info.Split('|');
        string suid = types[0];
        // A 0 in field 1 means true.
        bool state = int.Parse(types[1]) == 0 ? true : false;

        int expediteCD = int.Parse(types[2]);
        MyPlayer player = BattleManage.Instant.GetPlayer(suid);
        if (player)
        {
            // For the local player only the pending realseaExpedite flag is cleared. The state and
            // CD are applied only for other players.
            if (BattleManage.Instant.battleData.suid == suid)
            {
                player.realseaExpedite = false;
                return;
            }
            player.ReceiveSpeedSkillData(state, expediteCD);
            player.realseaExpedite = false;
        }
    }
    /// <summary>
    /// 护盾技能
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2003(string info)
    {
        string[] types = info.Split('|');
        string suid = types[0];
        bool state = int.Parse(types[1]) == 0 ? true : false;
        int shiledCD = int.Parse(types[2]);
        MyPlayer player = BattleManage.Instant.GetPlayer(suid);
        if (player)
        {
            // Same pattern as 2002, using the shield flag and shield data.
            if (BattleManage.Instant.battleData.suid == suid)
            {
                player.realseaShiled = false;
                return;
            }
            player.ReceiveShiledSkillData(state, shiledCD);
            player.realseaShiled = false;
        }
    }

    /// <summary>
    /// Same as 2000, except the state becomes Match, the head-download tag is "6" and the lobby
    /// countdown is left running.
    /// </summary>
    private void ReceiveType2004(string info)
    {
        //1231702,1002,fdfd|1231703,1003,fdfd
        string[] userInfos = info.Split('~');
        for (int i = 0; i < userInfos.Length; i++)
        {
            BattlePlayer battlePlayer = new BattlePlayer(userInfos[i]);

            BattleManage.Instant.AddBattlePlayer(battlePlayer);
        }
        BattleManage.Instant.AlterRoomId(BattleManage.Instant.GetBattlePlayer(LoginManage.Instant.suid).roomId);
        BattleManage.Instant.AlterBattleState(BattleState.Match);
        Pipeifangjian.Instance.pipeizhuangtai = 1;
        downLoadHead(BattleManage.Instant.battlePlayerList,"6");
    }
    private void ReceiveType2005(string info)
    {
        //0|30   人满 0 倒计时 30
        string[] sz = info.Split('|');
        if (int.Parse(sz[0]) == 0)
        {
            BattleManage.Instant.AlterBattleState(BattleState.Combat);
        }
        // The countdown in field 1 is applied in every case; only a 0 in field 0 also switches to
        // Combat.
        BattleManage.Instant.AlterCountDown(int.Parse(sz[1]));
    }
    private void ReceiveType2006(string info)
    {
        string[] sz = info.Split('|');

        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (player != null)
        {
            player.ReceiveHpData(int.Parse(sz[1]));
            // Power is applied only when the payload has exactly three fields. For example,
            // "u1|80|40" sets both values, while "u1|80" updates hp alone.
            if (sz.Length == 3 && sz[2] != null)
            {
                player.ReceivePowerData(int.Parse(sz[2]));
            }
        }

    }
    private void ReceiveType2041(string info)
    {
        string[] sz = info.Split('|');

        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (player != null)
        {
            player.ReceivePowerData(int.Parse(sz[1]));
        }
    }

    /// <summary>
    /// Same as 2004 with head-download tag "7".
    /// </summary>
    private void ReceiveType2007(string info)
    {
        //1231702,1002,fdfd|1231703,1003,fdfd
        string[] userInfos = info.Split('~');
        for (int i = 0; i < userInfos.Length; i++)
        {
            BattlePlayer battlePlayer = new BattlePlayer(userInfos[i]);
            BattleManage.Instant.AddBattlePlayer(battlePlayer);
        }
        BattleManage.Instant.AlterRoomId(BattleManage.Instant.GetBattlePlayer(LoginManage.Instant.suid).roomId);
        BattleManage.Instant.AlterBattleState(BattleState.Match);
        Pipeifangjian.Instance.pipeizhuangtai = 1;
        downLoadHead(BattleManage.Instant.battlePlayerList,"7");
    }
    private void ReceiveType2008(string info)
    {
        // Hides the player's object rather than destroying it; unknown suids are ignored.
        string suid = info.Trim ();
        MyPlayer battlePlayer = BattleManage.Instant.GetPlayer(suid);
        if (battlePlayer)
        {
            battlePlayer.gameObject.SetActive(false);
        }
    }
    private void ReceiveType2010(string info)
    {
        string otherSuid = info.Trim ();
        // Passes otherPlayerReady a random float in [0,1] along with the suid, run as a coroutine
        // on LobbyHUDControl.
        LobbyHUDControl.Instance.StartCoroutine(LobbyHUDControl.Instance.otherPlayerReady(UnityEngine.Random.Range(0f, 1f), otherSuid));
    }
    private void ReceiveType2011(string info)
    {
        //info 0或任意正整数 0:则游戏可以正常开始 任意正整数:则游戏提示游戏异常不可开始
        if (int.Parse(info) == 0)
        {
            // Any nonzero value leaves the state unchanged and shows nothing.
            BattleManage.Instant.AlterBattleState(BattleState.Load);
            LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.startGame);
        }
    }
    private void ReceiveType2012(string info)
    {
        //上一轮比赛玩家中途离开游戏，直接跳转到大厅，告诉玩家上一世对战已经结束，你在Hold不动就肯定算逃跑
        BattleManage.Instant.ResetBattle();
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.closeGameInfo);
    }
    private void ReceiveType2013(string info)
    {
        //匹配60秒 内容60 当剩余30秒时推送
        BattleManage.Instant.AlterMatchTime(int.Parse(info.Trim()));
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.startDaoJiShiPiPei);
    }
    public void ReceiveType2014(string info)
    {
        //匹配失败
        BattleManage.Instant.ResetBattle();
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.closeRoom);
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.closeGameInfo);
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.onlineState);
    }

    /// <summary>
    /// 玩家位移数据发送频率
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2015(string info)
    {
        //第一条数据发送间隔
        //发送频率
        //单位毫秒
        string[] strs = info.Trim().Split('|');
        // Both fields are in milliseconds. Example: "3000|50" sets the ready time to 3 s and the
        // flush interval to 0.05 s.
        int readTime = int.Parse(strs[0]) / 1000;
        // Integer division drops the remainder, so 3500 gives 3 s.
        BattleManage.Instant.AlterReadyTime(readTime);
        sendTimeMax = float.Parse(strs[1]) / 1000;
    }
    private void ReceiveType2016(string info)
    {
        string[] sz = info.Split('|');
        string skill_suid = sz[0].Trim();
        int skill = int.Parse(sz[1].Trim());
        BattleManage.Instant.AlterBattlePlayer(skill_suid, skill);
    }
    private void ReceiveType2017(string info)
    {
        // Only 0 moves to Start; other values do nothing.
        if (int.Parse(info.Trim()) == 0)
        {
            BattleManage.Instant.AlterBattleState(BattleState.Start);
        }

    }
    private void ReceiveType2018(string info)//游戏开始
    {

    }
    private void ReceiveType2026(string info)//道具列表
    {

    }
    /// <summary>
    /// 收到服务器发送的游戏结束信息后处理
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2027(string info)
    {
        // Replaces qovdDataList with one QovdData per '~'-separated record, so it holds only this
        // result. It then moves to Finish and shows GameOver or MiddleEnd depending on
        // ShouHunJia.isFirstPush.
        Debug.Log("ReceiveType2027==>" + info);
        string[] qvKey = info.Split('~');
        BattleManage.Instant.qovdDataList.Clear();
        for (int i = 0; i < qvKey.Length; i++)
        {
            QovdData data = new QovdData(qvKey[i]);
            data.ToString();
            BattleManage.Instant.qovdDataList.Add(data);
        }

        BattleManage.Instant.AlterBattleState(BattleState.Finish);
        //游戏结束
        if (ShouHunJia.isFirstPush)
        {
            GameHUDControl.Instance.SetMessageGameHud(new GameHUDControl.MessageGameHudData(GameHUDControl.MessageGameHud.GameOver, string.Empty));

        }
        else
        {
            GameHUDControl.Instance.SetMessageGameHud(new GameHUDControl.MessageGameHudData(GameHUDControl.MessageGameHud.MiddleEnd, string.Empty));
        }
        // Clearing isBattleSend stops every later send, pings included, until the next
        // StartConnect.
        isBattleSend = false;


    }
    private void ReceiveType2030(string info)
    {
        //玩家A获得增益效果
        //【玩家SUID】【技能ID】（目前仅需发技能ID）
        string[] sz = info.Split('|');
        // The HUD's releaSkill is cleared for the local player before the null check, so it
        // happens even when the player object is missing.
        if (BattleManage.Instant.battleData.suid == sz[0])
        {
            GameHUDControl.Instance.releaSkill = false;
        }
        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        // Payload is "suid|skillId", and the skill id may be missing. Players not found are
        // ignored.
        if (player == null)
        {
            return;
        }
        // The local player's skill is not applied again here; only its pending flag clears.
        if (BattleManage.Instant.battleData.suid == sz[0])
        {
            player.realseaSkill = false;
            return;
        }
        player.realseaSkill = false;
        if (sz.Length < 2)
        {
            player.ReceiveSkillData(null);
        }
        else
        {
            player.ReceiveSkillData(sz[1]);
        }
    }
    private void ReceiveType2038(string info)
    {
        // CreatProps parses the whole payload.
        CreatBall.Instant.CreatProps(info);
    }
    //第一个参数玩家suid，第二个剩余体力消耗，第二个参数都可空，技能释放失败
    private void ReceiveType2039(string info)
    {
        // Sets power to the reported value and clears the pending skill flag. 2057 and 2058 do the
        // same for the shield and speed flags.
        string[] sz = info.Split('|');
        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        // Players not found are ignored, as in 2057 and 2058.
        if (player != null)
        {
            player.ReceivePowerData(int.Parse(sz[1]));
            player.realseaSkill = false;
        }
        Debug.Log(sz[0] + "收到技能释放失败消息");
    }
    private void ReceiveType2057(string info)
    {
        string[] sz = info.Split('|');
        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (player != null)
        {
            player.ReceivePowerData(int.Parse(sz[1]));
            player.realseaShiled = false;
        }
        Debug.Log(sz[0] + "收到护盾技能释放失败消息");
    }
    private void ReceiveType2058(string info)
    {
        string[] sz = info.Split('|');
        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (player != null)
        {
            player.ReceivePowerData(int.Parse(sz[1]));
            player.realseaExpedite = false;
        }
        Debug.Log(sz[0] + "收到加速技能释放失败消息");
    }

    /// <summary>
    /// 收到服务器发送的当前对战状态
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2040(string info)
    {
        // 玩家A|玩家B|玩家剩余具体分数|队伍分数；
        string[] sz = info.Split('~');
        // Updates only entries already in qovdDataList (filled by 2027), matched by suid, so
        // records for other suids are ignored. Fields 1 to 3 are parsed as floats.
        for (int i = 0; i < sz.Length; i++)
        {
            string[] childSz = sz[i].Split('|');
            for (int j = 0; j < BattleManage.Instant.qovdDataList.Count; j++)
            {
                if (childSz[0] == BattleManage.Instant.qovdDataList[j].suid)
                {
                    BattleManage.Instant.qovdDataList[j].SetDetailData(float.Parse(childSz[1]), float.Parse(childSz[2]), float.Parse(childSz[3]));
                    BattleManage.Instant.qovdDataList[j].ToString();
                }
            }
        }
    }

    private void ReceiveType2022(string info)
    {
        UnityEngine.Debug.LogError(string.Format("[服务器返回的异常消息2022:{0}]", info));
    }

    /// <summary>
    /// 收到玩家被动技能效果
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2042(string info)
    {
        string[] sz = info.Split('|');

        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (!player)
        {
            UnityEngine.Debug.LogError("找不到玩家suid:" + sz[0]);
            return;
        }
        player.ReceivePassiveSkillData(sz[1]);

    }
    /// <summary>
    /// 收到转接管信息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2043(string info)
    {
        //开关（1：开，2：关）|来源玩家|目标玩家
        string[] sz = info.Split('~');
        // Only field 0 (the switch) and field 1 (the source player) of each '~'-separated record
        // are passed on.
        for (int i = 0; i < sz.Length; i++)
        {
            string[] childSz = sz[i].Split('|');
            BattleManage.Instant.AlterTakeOver(childSz[1], int.Parse(childSz[0]));
        }
    }
    /// <summary>
    /// 收到玩家操作转换器信息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2044(string info)
    {
        UnityEngine.Debug.LogError("收到的转接管信息：" + info);
        UnityEngine.Debug.Log(BattleManage.Instant.battleData.sessionId);
        //开关（1：开，2：关）|来源玩家|目标玩家
        string[] sz = info.Split('~');
        // Same record layout as 2043, applied through AlterSwitch.
        for (int i = 0; i < sz.Length; i++)
        {
            string[] childSz = sz[i].Split('|');
            BattleManage.Instant.AlterSwitch(childSz[1], int.Parse(childSz[0]));
        }
    }
    /// <summary>
    /// 收到场景改变时的信息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2045(string info)
    {
        // This payload is comma-separated, unlike most others, and both fields must parse as ints.
        string[] sz = info.Split(',');
        BattleManage.Instant.AlterBattleScene(int.Parse(sz[0]), int.Parse(sz[1]));
    }

    private void ReceiveType2046(string info)
    {
        Debug.Log("战斗力加成信息：" + info + System.DateTime.Now);
    }
    private void ReceiveType2052(string info)
    {
        UnityEngine.Debug.LogError("收到击杀消息：" + info);
        // Payload is "killer|dead". If the dead player is already in RoleState.Death, the message
        // does nothing, so a repeated kill is not shown twice.
        string[] sz = info.Split('|');
        BattlePlayer killTf = BattleManage.Instant.GetBattlePlayer(sz[0]);
        BattlePlayer deadTf = BattleManage.Instant.GetBattlePlayer(sz[1]);
        MyPlayer player = BattleManage.Instant.GetPlayer(sz[1]);
        if (player && player.roleInfo.roleState == RoleState.Death)
        {
            return;
        }
        else
        {
            if (player)
            {
                UnityEngine.Debug.LogError("执行击杀消息：" + info);
                player.ToupieDeath();
            }
            // The kill display runs even when the dead player's object was not found.
            GameHUDControl.Instance.StartCoroutine(GameHUDControl.Instance.openJisha(killTf, deadTf));
            // Only the local player's kills are counted and reported.
            if (sz[0].Equals(LoginManage.Instant.loginData.suid))
            {
                GameHUDControl.jishaNum++;
                //I	玩家第一场击杀1名玩家人头	10		1	1
                GameData.Instance.setRenwu(9, 1);
                //K	玩家累计击杀15名玩家	100		1	15
                GameData.Instance.setChengjiu(0, 1);
            }
            // This check runs on every kill message, so it fires whenever the local count is
            // exactly 3 at that moment.
            if (GameHUDControl.jishaNum == 3)
            {
                //J	玩家第一场击杀3名玩家人头	10		3	1
                GameData.Instance.setRenwu(10, 1);
            }
        }

    }
    /// <summary>
    /// Last measured latency in milliseconds; -1 before any measurement.
    /// </summary>
    long PingTimeNo = -1;
    /// <summary>
    /// Base for ping timing; ConnectCallback resets it on each connect.
    /// </summary>
    public DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
    /// <summary>
    /// ping类型2054
    /// </summary>
    /// <param name="info"></param>
    private void ReceiceType2054(string info)
    {
        // Latency is the time now minus the flush stamp, both in ms since startTime. Example: 120
        // ms falls in the under-150 band and selects xinhaoID 2; 250 ms, or exactly -1, selects 0.
        PingTimeNo = (long)(DateTime.Now - startTime).TotalMilliseconds - sendPingTime;//得到此消息延迟
        FrameworkInit.servers_dTime = (int)PingTimeNo;
        if (FrameworkInit.servers_dTime == -1)
        {
            GameData.xinhaoID = 0;
        }
        else if (FrameworkInit.servers_dTime < 100)
        {
            GameData.xinhaoID = 3;
        }
        else if (FrameworkInit.servers_dTime < 150)
        {
            GameData.xinhaoID = 2;
        }
        else if (FrameworkInit.servers_dTime < 200)
        {
            GameData.xinhaoID = 1;
        }
        else
        {
            GameData.xinhaoID = 0;
        }
        if (GameHUDControl.Instance != null)
        {
            GameHUDControl.Instance.yanchiNum.text = FrameworkInit.servers_dTime + "";
            // Activates only the indicator at index xinhaoID and hides the rest.
            for (int i = 0; i < GameHUDControl.Instance.xinhao.Length; i++)
            {
                if (i == GameData.xinhaoID)
                {
                    GameHUDControl.Instance.xinhao[i].SetActive(true);
                }
                else
                {
                    GameHUDControl.Instance.xinhao[i].SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// 收到道具删除消息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiceType2055(string info)
    {
        UnityEngine.Debug.LogError("道具校验信息" + info);
        string[] sz = info.Split('|');
        // Field 0 is the id of the prop to remove.
        CreatBall.Instant.RemoveProp(int.Parse(sz[0]));
    }
    /// <summary>
    /// 收到玩家状态改变信息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2053(string info)
    {
    }
    /// <summary>
    /// 收到玩家血值同步消息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveType2059(string info)
    {
        Debug.Log("校验血值信息：" + info);
        string[] sz = info.Split('|');

        MyPlayer player = BattleManage.Instant.GetPlayer(sz[0]);
        if (player != null)
        {
            // Applies the reported hp, as 2006 does, but never touches power.
            player.ReceiveHpData(int.Parse(sz[1]));

        }
    }
    /// <summary>
    /// Rebuilds the static lists from scratch as parallel comma-separated suids and portraits. Only
    /// players whose portrait string is longer than two characters are included. It then queues
    /// downPiPeiHead. Example: players A "p123", B "0" and C "p9x" give "A,C" and "p123,p9x".
    /// </summary>
    private void downLoadHead(List<BattlePlayer> bPlayers, string downHeadType)
    {//获取头像名称拼接
        LobbyHUDControl.downHead_Suid = "";
        LobbyHUDControl.downHead_Iuid = "";
        LobbyHUDControl.downHead_type = downHeadType;
        for (int i = 0; i < bPlayers.Count; i++)
        {
            BattlePlayer tmpBP = bPlayers[i];
            if (tmpBP.portrait.Length > 2)
            {
                // A comma goes before every entry except the first, in both lists together, so the
                // lists stay aligned.
                if (!LobbyHUDControl.downHead_Iuid.Equals(string.Empty))
                {
                    LobbyHUDControl.downHead_Suid += ",";
                    LobbyHUDControl.downHead_Iuid += ",";
                }
                LobbyHUDControl.downHead_Suid += tmpBP.suid;
                LobbyHUDControl.downHead_Iuid += tmpBP.portrait;
            }
        }
        Debug.Log("匹配界面需要下载的图=Suids==>" + LobbyHUDControl.downHead_Suid
            + "LobbyHUDControl.downHead_Iuid==>" + LobbyHUDControl.downHead_Iuid);
        LobbyHUDControl.Instance.messages_lobby.Add(LobbyHUDControl.MessageLobby.downPiPeiHead);
        
    }
    /// <summary>
    /// 接收时间测试类型消息
    /// </summary>
    /// <param name="info"></param>
    private void ReceiveTypeTest(string info)
    {

        string[] sz = info.Split('|');
        // Uses UTC epoch milliseconds, unlike startTime. The difference from field 2 is stored
        // only when field 1 is the local suid.
        double time = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds;
        if (sz[1] == LoginManage.Instant.suid)
        {
            DebugScreen.chaZhi = Mathf.RoundToInt(float.Parse((time - double.Parse(sz[2])).ToString()));
        }
    }
}
