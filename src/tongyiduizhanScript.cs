/*
 * Shows an incoming battle invitation and sends the player's answer over the online socket.
 * setData fills the view from an InvitationData and starts a coroutine that waits for the
 * inviter's head sprite. Update closes the window once the invitation's time reaches zero. tongyi
 * and jujue send the same comma-separated reply, differing only in the last field: 0 to accept and
 * 1 to refuse. Refusing or closing removes the current invitation from InvitationManager, while
 * accepting clears the whole list.
 */
using UnityEngine;
using UnityEngine.UI;

public class tongyiduizhanScript : MonoBehaviour {
    public Sprite[] gameTypeSprite;
    public Image gameType;
    public Image head;
    public Text heroName;
    public Text duanwei;
    public Text duanweiNum;
    /// <summary>
    /// Stops CloseThisWindow from being called on every frame after time reaches 0.
    /// </summary>
    private bool isClosing = false;
    private InvitationData invData;

    // Use this for initialization
    private void Start() {
    }

    // Update is called once per frame
    private void Update() {
        if (invData.time <= 0 && !isClosing) {
            isClosing = true;
            GetComponent<ButtonCall>().CloseThisWindow();
        }
    }

    public void setData(InvitationData invData) {
        this.invData = invData;
        // The mode icon comes from the lobby's own game type, not from the invitation.
        gameType.sprite = gameTypeSprite[LobbyHUDControl.gameType];
        StartCoroutine(getHead());
        heroName.text = invData.fromName;
        duanwei.text = GameData.Instance.getDuanwei(int.Parse(invData.fromDuanWei));
        duanweiNum.text = GameData.Instance.getDuanweiNum(int.Parse(invData.fromDuanWei)).ToString();
        isClosing = false;
    }

    /// <summary>
    /// Checks once per second until a head sprite exists; if none ever arrives, it keeps checking
    /// for as long as the object lives.
    /// </summary>
    private System.Collections.IEnumerator getHead() {
        while (true) {
            yield return new WaitForSeconds(1);
            if (invData.getHead() != null) {
                head.sprite = invData.getHead();
                break;
            }
        }
    }

    public void tongyi() {
        Debug.Log("同意");
        // Fields in order: room type, room suid, inviter suid, own suid, login data text,
        // invitation type and the answer flag.
        string str = string.Empty + invData.roomType + "," + invData.roomPSuid + "," + invData.fromPSuid + "," + LoginManage.Instant.loginData.suid + "," + LoginManage.Instant.loginData.ToString() + "," + invData.InvitationType + ",0";
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_YSEORNO, str);
        InvitationManager.Instant.clearList();
    }

    public void jujue() {
        Debug.Log("拒绝");
        string str = string.Empty + invData.roomType + "," + invData.roomPSuid + "," + invData.fromPSuid + "," + LoginManage.Instant.loginData.suid + "," + LoginManage.Instant.loginData.ToString() + "," + invData.InvitationType + ",1";
        SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_YSEORNO, str);
        GetComponent<ButtonCall>().CloseThisWindow();
        InvitationManager.Instant.removeCurrent();
    }

    public void close() {
        GetComponent<ButtonCall>().CloseThisWindow();
        InvitationManager.Instant.removeCurrent();
    }
}
