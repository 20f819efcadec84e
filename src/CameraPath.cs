/*
 * Holds an intro camera Animator frozen at speed 0 from Awake until startPath runs it. pathFinish
 * then either sends LoadComplete with the local player's seat to the battle server, or, in
 * single-player or when BattleClient.isBattleSend is false, moves the battle straight to Combat.
 */
using UnityEngine;

public class CameraPath : MonoBehaviour {

	private Animator animator;

	bool isPlaying;

	public void Awake() {
		animator = GetComponent<Animator>();
		animator.speed = 0;
        isPlaying = false;
    }

    public void startPath() {
        animator.speed = 1;
        isPlaying = true;
	}
	
	public bool isPlay() {
		return isPlaying;
	}

    public void pathFinish() {
        if(!FrameworkInit.Instance.isSingleGame && BattleClient.isBattleSend) {
            for(int i = 0; i < BattleManage.Instant.BattlePlayerCount(); i++) {
                // Only the list entry whose sessionId matches this client's battleData sends.
                if(BattleManage.Instant.battlePlayerList[i].sessionId == BattleManage.Instant.battleData.sessionId) {
                    string uid = BattleManage.Instant.battlePlayerList[i].suid;
                    SocketManage.battleClient.SendClient(uid, SocketSend.BattleSend.LoadComplete, "" + BattleManage.Instant.GetPlayer(uid).roleInfo.seats);
                }
            }
        } else {
            BattleManage.Instant.AlterBattleState(BattleState.Combat);
        }
    }

}
