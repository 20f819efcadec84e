/*
 * Holds one server's IP string and port for a client connection.
 */
using UnityEngine;

/// <summary>
/// 聊天，状态，战斗服务器地址结构
/// </summary>
public class SocketAddress 
{
    public string ip;

    public int port;

    public SocketAddress(string ip, int port)
    {
        this.ip = ip;

        this.port = port;
    }
}
