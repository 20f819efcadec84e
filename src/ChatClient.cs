/*
 * Implements every abstract TcpClient member with an empty body, so connecting, sending,
 * receiving, updating or closing through this class returns without doing anything.
 */
using UnityEngine;
using System.Net.Sockets;

/// <summary>
/// 聊天服务器客户端
/// </summary>
public class ChatClient : TcpClient
{
    public override void ClientUpdate()
    {
    }

    protected override void ConnectCallback(System.IAsyncResult asyncConnect)
    {
    }

    protected override void ReceiveClient()
    {
    }

    protected override void SendCallback(System.IAsyncResult asyncSend)
    {
    }

    public override void SendClient(ClientRequest request)
    {
    }

    public override void StartConnect()
    {
    }

    public override void CloseClient()
    {
    }
}
