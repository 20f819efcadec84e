/*
 * Holds a body's active buffs and the delegate that updates them.
 */
using System.Collections.Generic;

/// <summary>
/// 身上的buff，buffOnUpdateEvent 更新每个buff
/// </summary>
public class Buff {
    public BuffOnUpdate buffOnUpdateEvent;
    public List<BuffBase> buffList = new List<BuffBase>();
}
