using System;

/// <summary>
/// 服务器返回消息结构
/// </summary>
[Serializable]
public class SocketRespons
{
    /// <summary>
    /// Code：int 类型
    ///成功 0
    ///失败 1
    /// </summary>
    public SocketReceiveCode code;

    /// <summary>
    /// 消息类型的类型
    /// 消息类型的值 是正常
    /// 消息类型的值 是异常
    /// </summary>
    public int type;

    /// <summary>
    /// 消息类型对应的返回信息
    /// </summary>
    public string info = null;

    public override string ToString()
    {
       return string.Format("[code={0}，type={1},info={2}]", code, type, info);
    }
}
