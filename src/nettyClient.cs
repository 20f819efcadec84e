/*
 * Wraps one TCP socket to a server. The constructor connects at once: startConnect waits up to
 * five seconds for BeginConnect and, on success, starts a thread running Receive. Receive logs
 * each received chunk as UTF-8 text until the peer closes or the socket drops. SendMessage encodes
 * a string as UTF-8 and blocks up to five seconds for the send. GetInstance keeps one shared
 * client, so its ip and port matter only on the first call. Closed shuts down the socket and sets
 * it to null, after which SendMessage returns early.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Threading;
using System;
public class nettyClient
{
    public string IP = "127.0.0.1";
    public int Port = 7397;
    public bool isConnected = false;  //是否连接
    private Thread _ReceiveThread;   //消息接受线程
    private Thread _connectionDetectorThread;  //网络检测线程 
    private Socket clientSocket;
    /// <summary>
    /// Each Receive call reads at most 1024 bytes into this buffer, so longer messages arrive over
    /// several iterations.
    /// </summary>
    private static byte[] result = new byte[1024];
    public nettyClient(string ip, int port)
    {
        IP = ip;
        Port = port;
        // Because connecting happens here, constructing a client blocks the caller for up to five
        // seconds.
        startConnect();
    }
    private static nettyClient instance;
    public static nettyClient GetInstance(string ip, int port)
    {
        if (instance == null)
        {
            instance = new nettyClient(ip,port);
        }
        return instance;
    }
    //建立连接  
    private void startConnect()
    {
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        IPAddress ip = IPAddress.Parse(IP);
        IPEndPoint point = new IPEndPoint(ip, Port);
        // connectCallback only logs; the outcome is judged from the wait handle and from Connected
        // below.
        IAsyncResult result =  clientSocket.BeginConnect(point, new AsyncCallback(connectCallback), clientSocket);
        // WaitOne returns false after 5000 ms. A connect that fails quickly still signals, which
        // is why Connected is checked separately.
        bool success = result.AsyncWaitHandle.WaitOne(5000, true);
        if (success)
        {
            if (clientSocket.Connected == true)
            {
                isConnected = true;
                //开启消息接受线程
                _ReceiveThread = new Thread(Receive);
                _ReceiveThread.Start();
            }
        }
        else
        {
            // Closed sets clientSocket to null, so later sends return early until a new connect.
            Closed();
            Debug.Log("超时 connect Time Out 关闭连接");
        }
        
    }
    public void Send()
    {
        // Writes two numbered lines one second apart, blocking the caller for about two seconds.
        for (int i = 0; i < 2; i++)
        {
            System.Threading.Thread.Sleep(1000);
            clientSocket.Send(Encoding.UTF8.GetBytes((i + 1).ToString() + "=> Netty服务端您好\r\n"));
        }
    }
    //发送信息
    public void SendMessage(string str)
    {

        byte[] buffer = Encoding.UTF8.GetBytes(str);
        if (clientSocket == null)
        {
            return;
        }
        // A socket that reports disconnected is closed but kept, so later calls reach this branch
        // again.
        if (!clientSocket.Connected)
        {
            clientSocket.Close();
            return;
        }
        try
        {
            IAsyncResult result = clientSocket.BeginSend(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(sendCallback), clientSocket);
            // Waits up to five seconds for the send. On timeout the socket is closed, and any
            // exception from BeginSend is logged and swallowed.
            bool success = result.AsyncWaitHandle.WaitOne(5000, true);
            Debug.Log("str==" + str);
            if (!success)
            {
                clientSocket.Close();

                Debug.Log("Failed to SendMessage server.");
            }
            else
            {
                Debug.Log("Message has been sent!");
            }
        }
        catch
        {
            Debug.Log("send message error");
        }
    }

    //************************接收数据*********************************

    public  void Receive()
    {
      int len = 0;
        try
        {
            // Runs on _ReceiveThread and blocks in Receive until data arrives.
            while (true)
            {
                if (!clientSocket.Connected)
                {
                    Closed();
                    Debug.Log("Failed to clientSocket server.");
                    break;
                }
                try
                {

                    // Each chunk is decoded on its own; a multi-byte UTF-8 character split across
                    // reads decodes wrongly. A return of 0 closes the connection and ends the loop.
                    if(  (len =clientSocket.Receive(result)) >0 )
                    {
                        string str =  System.Text.Encoding.UTF8.GetString(result, 0, len);
                        Debug.Log("收到消息:" + str);
                    }
                    else
                    {
                        Closed();
                        Debug.Log("Server closed the connection.");
                        break;
                    }

                }
                catch (Exception e)
                {
                    Closed();
                    Debug.Log("Failed to clientSocket error." + e);
                    
                }
            }
        }
        catch (Exception e)
        {
            throw;
        }

    }

    //网络检测，如果断开重连服务器
    public void connectionDetector()
    {
        // Checks the connection continuously, logging on every pass while connected. When
        // disconnected it calls startConnect and sleeps five seconds before checking again. count
        // numbers the attempts and returns to zero once a check finds the socket connected.
        try
        {
            int count = 0;
            while (true)
            {
                try
                {
                    if (clientSocket.Connected)
                    {
                        Debug.Log("网络检测中,连接状态为：" + clientSocket.Connected);
                        count = 0;
                    }
                    else if (!clientSocket.Connected)
                    {
                        Debug.Log("网络检测中,连接状态为：" + "False");
                        isConnected = false;
                        Debug.Log("正在尝试第" + count.ToString() + "次重连");
                        // startConnect replaces clientSocket with a new socket and can itself
                        // block for up to five seconds.
                        startConnect();
                        Thread.Sleep(5000);
                        count++;
                    }
                }
                catch (Exception ex)
                {
                    Debug.Log(ex);
                }
            }
        }
        catch (Exception e)
        {
            throw;
        }
    }

    //回调函数

    void sendCallback(IAsyncResult asyncSend)
    {
        Debug.Log("发送成功回调:" + asyncSend.AsyncState);
    }

    void connectCallback(IAsyncResult asyncConnect)
    {
        Debug.Log("成功连接服务器回调:" + asyncConnect.AsyncState);
    }

    

    //关闭连接
    public void Closed()
    {
        try
        {
            // Shutdown and Close run only on a connected socket; an unconnected one is just
            // dropped. Exceptions from either call are rethrown to the caller.
            if (clientSocket != null && clientSocket.Connected)
            {
                //挥手关闭连接
                clientSocket.Shutdown(SocketShutdown.Both);
                clientSocket.Close();
            }
            // isConnected is not cleared here; only the null socket tells SendMessage to stop.
            clientSocket = null;
            Debug.Log("已关闭Socket");
        }
        catch (Exception e)
        {

            throw;
        }
    }
}
