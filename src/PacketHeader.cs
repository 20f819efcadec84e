/**
 * 消息头存储
 */
public class PacketHeader : BasePacket
{
    /// <summary>
    /// The header is three little-endian length bytes followed by one sequence byte.
    /// </summary>
    public const int size = 4;      //包体头大小
    public int packetLen = 0;      //消息内用长度

    public byte packetNum = 0;     //消息序列号

    public override byte[] getBytes()
    {
        byte[] bytes = new byte[PacketHeader.size];
        // Only the low 24 bits of packetLen are written; for example 300 (0x12C) gives bytes 0x2C,
        // 0x01, 0x00.
        bytes[0] = (byte)(packetLen & 0xff);
        bytes[1] = (byte)(packetLen >> 8 & 0xff);
        bytes[2] = (byte)(packetLen >> 16 & 0xff);
        bytes[3] = packetNum;
        return bytes;
    }


    public override void putBytes(byte[] bs)
    {
        // This reverses getBytes and needs bs to hold at least four bytes.
        packetLen = (bs[0] & 0xff) | (bs[1] & 0xff) << 8 | (bs[2] & 0xff) << 16;
        packetNum = (bs[3]);
    }


}
