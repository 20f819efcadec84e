/// <summary>
/// Buff数据
/// </summary>
public class BuffInfo {
    public string buffName;     //buff名称
    public BuffScope Scope;     //作用

    /// <summary>
    /// intervalCount, timer and intervalTimer together describe how often and how many times
    /// buffScope applies.
    /// </summary>
    public class BuffScope {
        public int intervalCount;       //作用次数
        public float timer;             //计时
        public float intervalTimer;     //间隔时间
        public IBuffScope buffScope;    //作用效果
    }
}

/// <summary>
/// Buff作用效果
/// </summary>
public interface IBuffScope {
    /// <summary>
    /// Effects apply to a TestPlayer, not to a MyPlayer.
    /// </summary>
    void DeBuff(TestPlayer player);
}
