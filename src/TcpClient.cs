/*
 * Abstract base that holds a socket, server address, send timeout, receive thread and a queue of
 * parsed server messages. Subclasses implement connect, receive, send, per-frame update and close.
 * InitTcpClient must set the address before StartConnect uses it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Net;

public abstract class TcpClient
{
    protected Socket client;          //连接类

    protected SocketAddress address;  

    /// <summary>
    /// Milliseconds a subclass waits for a send to complete.
    /// </summary>
    protected int timeOut = 5000;    //超时时间

    protected Thread thread;         //连接线程

    protected bool isConnect = false;
    

    /// <summary>
    /// Left null here; each subclass creates it.
    /// </summary>
    protected List<SocketRespons> messageList;

    public void InitTcpClient(SocketAddress address)
    {
        this.address = address;
    }




    public abstract void StartConnect();

    protected abstract void ConnectCallback(IAsyncResult asyncConnect);

    protected abstract void ReceiveClient();

    public abstract void SendClient(ClientRequest request);


    protected abstract void SendCallback(IAsyncResult asyncSend);

    public abstract void ClientUpdate();

    public abstract void CloseClient();
}
