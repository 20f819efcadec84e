/*
 * Connects a Unity scene to a Photon server and relays the login exchange. Awake stores the
 * singleton and opens the peer. Each Update retries Connect while the connected flag is false,
 * then pumps the peer with Service, which is where the listener callbacks below run.
 * OnStatusChanged keeps connected in step with connect and disconnect statuses, and
 * OnOperationResponse turns login responses into the public state field.
 */
using ExitGames.Client.Photon;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 代表Photon管理器，职责：
/// 1.连接服务器。
/// 2.提供和服务器交互的API。
/// 3.相应服务器返回的消息事件。
/// </summary>
public class PhotonManager : MonoBehaviour, IPhotonPeerListener {
    /// <summary>
    /// Returns whichever instance ran Awake last, or null before any has.
    /// </summary>
    public static PhotonManager Instance
    {
        get { return instance; }
    }

    static PhotonManager instance = null;

    /// <summary>
    /// 网络通信通道
    /// </summary>
    PhotonPeer peer;

    /// <summary>
    /// 使用的网络协议
    /// </summary>
    ConnectionProtocol protocol;

    /// <summary>
    /// 是否连接上服务器
    /// </summary>
    bool connected;

    //是否登录成功
    public ClientState state;
    public enum ClientState : byte { 
         DisConnect,
        Connect,
        LoginSuccess, 
        LoginFaild,
    
    }

    #region 配置信息

    /// <summary>
    /// 服务器IP和端口
    /// </summary>
    private string serverAddress = "127.0.0.1:5055";

    /// <summary>
    ///服务器应用名字
    /// </summary>
    private string serverName = "MyServer";
    #endregion

    /// <summary>
    /// Builds the peer with protocol, which this class never assigns, so the enum's default value
    /// is used; the first Connect goes out here rather than waiting for Update.
    /// </summary>
    private void Awake() {
        instance = this;

        //创建Photon连接对象
        peer = new PhotonPeer(this, protocol);

        //正式的 去连接服务器地址和应用
        peer.Connect(serverAddress, serverName);

        
    }

    private void Update() {
        // connected only turns true in OnStatusChanged, so Connect is called again on every frame
        // until the server's Connect status has been dispatched by Service.
        if (!connected) {
            //1.定时去连接服务器。
            peer.Connect(serverAddress, serverName);
        }
        //2.处理接收到的服务器封包。
        peer.Service();

        // Pressing Space sends a Login request (value 1) with the user name under key 252 and the
        // password under key 253.
        if (Input.GetKeyDown(KeyCode.Space)) {
            //3.发送封包给服务器。
            Dictionary<byte, object> param = new Dictionary<byte, object>();
            param.Add((byte)ClientMessage.OpKeyEnum.UserName,"test_player");
            param.Add((byte)ClientMessage.OpKeyEnum.PassWord, "PASSWORD_PLACEHOLDER");
            SendMessage((byte)ClientMessage.OpCodeEnum.Login, param);
            Debug.Log("发送了消息！");
        }
    }

    #region API：提供和服务器交互的方法。

    /// <summary>
    /// 发送请求给服务器，并提供请求中的参数
    /// </summary>
    /// <param name="code"></param>
    /// <param name="param"></param>
    public void SendMessage(byte code, Dictionary<byte, object> param) {
        // The third argument asks Photon to send the operation reliably.
        peer.OpCustom(code, param, true);
    }

    #endregion

    /// <summary>
    /// 界面销毁前调用，断开服务器。
    /// </summary>
    private void OnDestroy() {
        peer.Disconnect();
    }

    #region 相应服务器给客户端广播的消息事件
    public void DebugReturn(DebugLevel level, string message) {

    }

    public void OnEvent(EventData eventData) {

    }

    /// <summary>
    /// 相应服务器返回的登陆结果
    /// </summary>
    /// <param name="operationResponse"></param>
    public void OnOperationResponse(OperationResponse operationResponse) {
        // Only response codes 2 and 3 change state; a response carrying the request code 1, or any
        // other code, is ignored and state keeps its previous value, which defaults to DisConnect.
        switch (operationResponse.OperationCode) {

               case (byte)ClientMessage.OpCodeEnum.LoginSuccess:
                 Debug.Log("Login Success");
                state = ClientState.LoginSuccess;
                break;
             case (byte)ClientMessage.OpCodeEnum.LoginFailed:
                  Debug.Log("Login Faild");
                state = ClientState.LoginFaild;
                break;
        

        }
    }

    /// <summary>
    /// 服务器连接状态改变
    /// </summary>
    /// <param name="statusCode"></param>
    public void OnStatusChanged(StatusCode statusCode) {
        Debug.Log("当前连接状态"+statusCode.ToString());
        // Status codes other than Connect and Disconnect leave connected unchanged.
        switch (statusCode)
        {

            //连接成功
            case StatusCode.Connect:
                connected = true;
                break;
            //断开连接
            case StatusCode.Disconnect:
                connected = false;
                break;
        }
    }
    #endregion
}
