using UnityEngine;

/// <summary>
/// Kick button. Its name is the seat button index, mapped to a seat: outside 1v1, 1 maps to seat 3
/// and 2 maps to seat 2 (the room screen's swap); any other id n maps to seat n + 1.
/// </summary>
public class tichuRoomScript : MonoBehaviour {
    private int id;
    // Use this for initialization
    void Start() {
        id = int.Parse(transform.name);
    }

    // Update is called once per frame
    void Update() {

    }
    /// <summary>
    /// 踢人
    /// </summary>
    public void tichuRoom() {
        Debug.Log("被房主踢出房间");
        string suid = string.Empty;
        for (int i = 0; i < RoomManager.Instant.getRoomPlayers().Count; i++) {
            if ((id == 1) && (RoomManager.Instant.getRoomPlayers()[i].ZuoWeiIndex == 3)) {
                suid = RoomManager.Instant.getRoomPlayers()[i].suid;
                break;
            }
            else if ((id == 2) && (RoomManager.Instant.getRoomPlayers()[i].ZuoWeiIndex == 2)) {
                suid = RoomManager.Instant.getRoomPlayers()[i].suid;
                break;
            }
            else if ((LobbyHUDControl.gameType == 0 || id == 0 || id == 3) && id == RoomManager.Instant.getRoomPlayers()[i].ZuoWeiIndex - 1) {
                suid = RoomManager.Instant.getRoomPlayers()[i].suid;
                break;
            }
        }
        // An empty suid means no player sits in that seat, so nothing is sent.
        if (suid.Length < 1) {
            MyTips.Instance.openTips("操作失败");
            return;
        }
        //roomType|charsuid|playerSuid|1(表示被踢出房间)
        string send = string.Empty + BattleManage.Instant.battleData.roomType + "|" + BattleManage.Instant.houseOwner.houseSuid + "|" + suid + "|" + 1;
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_ROOMEXIT, send);
    }
}
