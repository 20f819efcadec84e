using System;

/**
 * 字节缓存
 */
public class ByteBuffer
{
    /// <summary>
    /// 缓存的数据
    /// </summary>
    private byte[] buf = new byte[] { };
    ///<summary>
    /// 获取读的长度标记
    /// </summary>
    private int dataLength = 0;
    public ByteBuffer() { }
    /// <summary>
    /// 获取字节长度
    /// </summary>
    public int ReadShort
    {
        get
        {
            // The length is the first two bytes as UInt16 in machine byte order; bytes 2 and 3 of
            // the 4-byte header are skipped.
            dataLength = BitConverter.ToUInt16(buf, 0);
            return dataLength;
        }
    }

    /// <summary>
    /// 可存取数据的长度
    /// </summary>
    public int Length
    {
        get { return buf.Length; }
    }
    /// <summary>
    /// 获取包体内容
    /// </summary>
    /// <returns></returns>
    public byte[] ReadByte()
    {
        // Returns null until a whole message is buffered; for example, 4 header bytes with a
        // length of 10 need at least 14 bytes.
        if (Length < 4 || ReadShort > Length - 4)
        {
            return null;
        }
        byte[] tmp = new byte[dataLength];//取出消息体
        Array.Copy(buf, 4, tmp, 0, tmp.Length);

        // Consumed bytes are cut off by copying the rest, so each read and write costs time in
        // proportion to the buffer size.
        int leavLength = 4 + dataLength;
        //缓存剩余的数据
        byte[] newBytes = new byte[buf.Length - leavLength];
        Array.Copy(buf, leavLength, newBytes, 0, newBytes.Length);
        buf = newBytes;
        return tmp;
    }


    /// <summary>
    /// 写入数据
    /// </summary>
    /// <param name="data"></param>
    public void WriteByte(byte[] data)
    {
        int initLen = buf.Length;
        // Appending always reallocates; a null data throws here.
        byte[] newByte = new byte[initLen + data.Length];
        Array.Copy(buf, 0, newByte, 0, initLen);
        Array.Copy(data, 0, newByte, initLen, data.Length);
        buf = newByte;

    }

}
