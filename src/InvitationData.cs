/*
 * Parses one invitation from a pipe-separated string. It also carries the invitation's countdown
 * and the inviter's head, which is set later once loaded.
 */
using UnityEngine;

/// <summary>
/// 好友对战邀请，由在线服务器80003消息生成。
/// info: roomType|roomPSuid|fromPSuid|fromName|fromDuanWei|portrait|InvitationType
/// </summary>
public class InvitationData {
    public int roomType;            //房间类型
    public string roomPSuid;        //房主suid
    public string fromPSuid;        //邀请人suid
    public string fromName;         //邀请人名字
    public string fromDuanWei;      //邀请人段位
    public string portrait;         //邀请人头像
    public int InvitationType;      //邀请方式
    /// <summary>
    /// InvitationManager subtracts frame time from this and drops the invitation once it reaches
    /// zero or less.
    /// </summary>
    public float time = 10;         //邀请剩余有效时间(秒)
    private Sprite head;

    public InvitationData(string info)
    {
        // The string needs at least seven fields, or an IndexOutOfRangeException is thrown;
        // non-numeric fields 0 or 6 make int.Parse throw.
        string[] infos = info.Split('|');
        roomType = int.Parse(infos[0]);
        roomPSuid = infos[1];
        fromPSuid = infos[2];
        fromName = infos[3];
        fromDuanWei = infos[4];
        portrait = infos[5];
        InvitationType = int.Parse(infos[6]);
    }

    public Sprite getHead() { return head; }
    public void setHead(Sprite head) { this.head = head; }
}
