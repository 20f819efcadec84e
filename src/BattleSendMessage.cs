/*
 * Buffers selected outgoing battle messages and writes them as one send when
 * BattleClient.updataSend flushes. SendClient checks isAddList and appends with addMessage;
 * sendMessage writes and empties the buffer, stamping the ping time first when a ping is waiting.
 */
using UnityEngine;
using System;

public class BattleSendMessage  {
    private static BattleSendMessage instant = null;
    public static BattleSendMessage Instant
    {
        get
        {
            if (instant == null)
            {
                instant = new BattleSendMessage();
            }
            return instant;
        }
    }
    /// <summary>
    /// Send types that are batched instead of sent at once.
    /// </summary>
    public SocketSend.BattleSend[] type = new SocketSend.BattleSend[] { SocketSend.BattleSend.Mobile, SocketSend.BattleSend.BattlePing };
    private bool pingQueued = false;
    public bool isAddList(SocketSend.BattleSend sendType)
    {
        for (int i = 0; i < type.Length; i++)
        {
            if (sendType == type[i])
            {
                if (sendType == SocketSend.BattleSend.BattlePing)
                {
                    pingQueued = true;
                }
                return true;
            }
        }
        return false;
    }
    private string message = string.Empty;
    public void addMessage(string message)
    {
        // Each message already ends in CRLF, so plain concatenation keeps the messages separate.
        this.message += message;
    }
    public void sendMessage()
    { 

        if (this.message.Length==0)
        {
            return;
        }
        // Stamped at flush time, and only when a ping is queued, since that is when it actually leaves. The 2054 latency
        // is measured from this stamp.
        if (pingQueued)
        {
            SocketManage.battleClient.sendPingTime = (long)(DateTime.Now - SocketManage.battleClient.startTime).TotalMilliseconds;
            pingQueued = false;
        }
        SocketManage.battleClient.SendClientMessage(this.message);
        this.message = string.Empty;
    }
}
