/*
 * Queues invitations in a lazily created singleton and shows one at a time through
 * LobbyHUDControl.openBeiyaoqing. current marks the shown invitation until it expires, is removed,
 * or the list is cleared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 收到的对战邀请。大厅每帧调用 updata：邀请计时，过期删除；没有正在显示的邀请时弹出下一个。
/// </summary>
public class InvitationManager {
    private List<InvitationData> list = new List<InvitationData>();
    private InvitationData current;     //正在显示的邀请

    private static InvitationManager instant;
    public static InvitationManager Instant
    {
        get
        {
            if (instant == null) instant = new InvitationManager();
            return instant;
        }
    }

    public void addInvitation(InvitationData data) { list.Add(data); }

    public void updata()
    {
        // Walks backwards so that RemoveAt doesn't skip the entry after a removed one; every
        // queued invitation ages, not only the shown one.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            list[i].time -= Time.deltaTime;
            if (list[i].time <= 0)
            {
                //过期的邀请窗口由 tongyiduizhanScript 自己关闭
                if (list[i] == current) current = null;
                list.RemoveAt(i);
            }
        }
        // The oldest remaining invitation is shown next, which can happen in the same frame that
        // another expired.
        if (current == null && list.Count > 0)
        {
            current = list[0];
            LobbyHUDControl.Instance.openBeiyaoqing(current);
        }
    }

    //同意后清空全部邀请
    public void clearList()
    {
        list.Clear();
        current = null;
    }

    //拒绝或关闭当前邀请
    public void removeCurrent()
    {
        // With current null, Remove finds nothing and the list stays unchanged.
        list.Remove(current);
        current = null;
    }

    public void setHead(string portrait, Sprite head)
    {
        foreach (InvitationData data in list) if (data.portrait == portrait) data.setHead(head);
    }
}
