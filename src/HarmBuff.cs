/*
 * Applies a periodic effect to a target player. Each OnUpdate counts Scope.timer down; when it
 * drops below zero, one interval is spent, the timer is rearmed to intervalTimer and DeBuff is
 * applied. Once intervalCount reaches zero, the next update calls BuffEnd, which unhooks the buff
 * from its Buff's update event and list.
 */
using UnityEngine;using System;using System.Collections;

public class HarmBuff : BuffBase{
    object taget;//buff作用目标

    public HarmBuff(BuffInfo buffInfo) {
        this.buffInfo = buffInfo;
        buffName = buffInfo.buffName;
    }

    public override void EnterBuff(object taget, Buff buff) {
        this.buff = buff;
        if (taget is TestPlayer) {
            this.taget = taget;
        }
    }

    public override void OnUpdate() {
        bool isBuffEnd = true;
        if (buffInfo.Scope.intervalCount > 0) {
            isBuffEnd = false;
            buffInfo.Scope.timer -= Time.deltaTime;
            if (buffInfo.Scope.timer < 0) {
                buffInfo.Scope.intervalCount--;
                buffInfo.Scope.timer = buffInfo.Scope.intervalTimer;
                buffInfo.Scope.buffScope.DeBuff((TestPlayer)taget);
            }
        }
        if (isBuffEnd) {
            BuffEnd();
        }
    }

    public override void BuffEnd() {
        buff.buffOnUpdateEvent -= OnUpdate;
        buff.buffList.Remove(this);
        Debug.Log("BUFF消失");
    }

}
