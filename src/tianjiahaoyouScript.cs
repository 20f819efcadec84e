/*
 * Friend-request dialog. Start fills the message box with a random preset greeting, and setSuid
 * stores the target player. queding sends the request unless the message is empty or the target is
 * already a friend. quedingOK closes the window and shows a success tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class tianjiahaoyouScript : MonoBehaviour {
    public static tianjiahaoyouScript Instance;
    public InputField yanzhengxinxi;
    private string heroSuid;
    private string[] str = { "交个朋友吧！", "看你这么强，一起交流下吧！", "来切磋一下，比比谁最强！", "朋友一生一起走啊！", "就在江湖飘，朋友过两招？" };

    // Use this for initialization
    private void Start() {
        Instance = this;
        getText();
    }

    // Update is called once per frame
    private void Update() {
    }

    public void setSuid(string suid) {
        heroSuid = suid;
    }

    public void queding() {
        if (yanzhengxinxi.text == null || yanzhengxinxi.text.Length < 1) {
            MyTips.Instance.openTips("请输入内容");
        }
        else {
            bool isAdd = false;
            // Scans the friend list linearly by suid; a match shows a tip instead of sending.
            for (int i = 0; i < FriendManager.Instant.getFriendList().Count; i++) {
                if (FriendManager.Instant.getFriendList()[i].suid.Equals(heroSuid)) {
                    isAdd = true;
                    break;
                }
            }
            if (!isAdd) {
                StartCoroutine(MyHttp.Instance.AddFirend(heroSuid, yanzhengxinxi.text));
            }
            else {
                MyTips.Instance.openTips("该玩家已在你的好友列表");
            }
        }
    }

    public void quedingOK() {
        GetComponent<ButtonCall>().CloseThisWindow();
        MyTips.Instance.openTips("信息发送成功");
    }

    public void getText() {
        // Next(0, Length) excludes the upper bound, so any of the five greetings, index 0 to 4,
        // can be picked.
        yanzhengxinxi.text = str[LobbyHUDControl.Instance.rand.Next(0, str.Length)];
    }
}
