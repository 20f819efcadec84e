/// <summary>
/// Buff基类
/// </summary>
public abstract class BuffBase {
    public BuffInfo buffInfo;   //buff数据
    public string buffName;     //buff名称
    public Buff buff;           //buff所属

    /// <summary>
    /// taget is the object the buff applies to, and buff is the Buff that holds it.
    /// </summary>
    public abstract void EnterBuff(object taget, Buff buff);
    public abstract void OnUpdate();
    public abstract void BuffEnd();
}
