using UnityEngine;

/// <summary>
/// Opcodes shared with the server; values travel as single bytes, so they must match the server's
/// numbering exactly.
/// </summary>
public class ClientMessage {
    /// <summary>
    /// 操作码枚举
    /// </summary>
    public enum OpCodeEnum : byte {
        Login = 1,
        LoginSuccess = 2, 
        LoginFailed = 3,
    }
    /// <summary>
    /// 参数码枚举
    /// </summary>
    public enum OpKeyEnum : byte { 
      
            //房间id
        RoomId = 251,
        //用户名
        UserName = 252, 
         //密码 
        PassWord = 253,
    }
}
