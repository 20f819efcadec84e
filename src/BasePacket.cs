/**
 *  网络包体
 */
public abstract class BasePacket
{
    /// <summary>
    /// Implementations turn their fields into bytes; putBytes reads them back from an array.
    /// </summary>
    public abstract byte[] getBytes();
    public abstract void putBytes(byte[] bytes);

}
