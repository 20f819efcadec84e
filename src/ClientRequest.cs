using System.IO;
using System.Text;

/// <summary>
/// 结构化 客户端发送消息结构
/// </summary>
public class ClientRequest
{
    /// <summary>
    /// 标志
    /// </summary>
    public byte flag = 1;
    /// <summary>
    /// 总长度（不包含本身）
    /// </summary>
    public int length;
    /// <summary>
    /// 消息类型
    /// </summary>
    public int type;
    /// <summary>
    /// 内容长度（可选消息体）
    /// </summary>
    public short contentLength;
    /// <summary>
    /// 消息内容
    /// </summary>
    public string content;

    /// <summary>
    /// 将消息包转化为二进制
    /// </summary>
    /// <returns></returns>
    public byte[] Bytes()
    {
        byte[] bytes;
        using (MemoryStream ms = new MemoryStream())
        {
            BinaryWriter writer = new BinaryWriter(ms, Encoding.Default);

            // Measured in UTF-8 bytes, not characters; the short cast wraps for content over 32767
            // bytes, and a null content counts as no body.
            contentLength = content == null ? (short)0 : (short)Encoding.UTF8.GetBytes(content).Length;

            // The length field counts type plus, when there is a body, the 2-byte content length
            // and the body; the flag and the length field itself are excluded.
            if (contentLength > 0)
            {
                //带消息体
                length = 2 + 4 + contentLength;
            }
            else
            {
                //不带消息体 包头不算在长度里 所以2不加
                length = 4 + contentLength;
            }

            // Wire order is flag, length, type, then the optional body length and body; the reader
            // must follow this exact sequence.
            writer.Write(flag);
            writer.Write(Utility.IntToByte(length));
            writer.Write(Utility.IntToByte(type));
            if (contentLength > 0)
            {
                writer.Write(Utility.ShortToByte(contentLength));
                writer.Write(Utility.StringToByte(content));
            }
            // Taken before the writer is closed, since closing the writer also closes the stream.
            bytes = ms.ToArray();
            writer.Close();
        }
        return bytes;
    }

    public override string ToString()
    {
        return base.ToString();
    }
}
