/*
 * Lazy singleton whose constructor fills the static battleClient and onlineClient fields. Those
 * fields stay null until Instance is first read. SocketUpdate pumps both clients once per call.
 */
using UnityEngine;

/// <summary>
/// Socket管理类
/// </summary>
public class SocketManage
{
    private static SocketManage instance = null;

    public static BattleClient battleClient;

    public static ChatClient chatClient;

    public static OnlineClient onlineClient;

    /// <summary>
    /// Fills only battleClient and onlineClient.
    /// </summary>
    private SocketManage()
    {
        battleClient = new BattleClient();

        onlineClient = new OnlineClient();
    }

    public static SocketManage Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SocketManage();
            }
            return instance;
        }
    }

    public void SocketUpdate()
    {
        battleClient.ClientUpdate();
        onlineClient.ClientUpdate();
    }
}
