/*
 * Composes a friend mail with an optional gold gift and an optional diamond gift. setName stores
 * the recipient's display name and suid. setJinbi and setZuanshi toggle two exclusive option
 * objects per currency, and the objects' active state is the only record of the choice. fasong
 * checks the text and balances, builds the reward string and sends it. fasongOK deducts amounts
 * from those same active flags, closes the window and shows a tip, so the toggles must not change
 * between the two calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class sendMailScript : MonoBehaviour {
    public static sendMailScript Instance;
    public GameObject[] zengsongjinbi;
    public GameObject[] zengsongzuanshi;
    public Text mailInfo;
    public Text mailName;
    private string mailSuid;

    // Use this for initialization
    private void Start() {
        Instance = this;
    }

    // Update is called once per frame
    private void Update() {
    }

    public void setName(string name, string suid) {
        mailName.text = name;
        mailSuid = suid;
    }

    /// <summary>
    /// Tapping the active option turns it off, leaving no gold gift, and tapping the other option
    /// switches to it. Any id other than 0 acts on option 1.
    /// </summary>
    public void setJinbi(int id) {
        if (id == 0) {
            if (!zengsongjinbi[0].activeSelf) {
                zengsongjinbi[0].SetActive(true);
                zengsongjinbi[1].SetActive(false);
            }
            else {
                zengsongjinbi[0].SetActive(false);
            }
        }
        else {
            if (!zengsongjinbi[1].activeSelf) {
                zengsongjinbi[1].SetActive(true);
                zengsongjinbi[0].SetActive(false);
            }
            else {
                zengsongjinbi[1].SetActive(false);
            }
        }
    }

    public void setZuanshi(int id) {
        if (id == 0) {
            if (!zengsongzuanshi[0].activeSelf) {
                zengsongzuanshi[0].SetActive(true);
                zengsongzuanshi[1].SetActive(false);
            }
            else {
                zengsongzuanshi[0].SetActive(false);
            }
        }
        else {
            if (!zengsongzuanshi[1].activeSelf) {
                zengsongzuanshi[1].SetActive(true);
                zengsongzuanshi[0].SetActive(false);
            }
            else {
                zengsongzuanshi[1].SetActive(false);
            }
        }
    }

    public void fasong() {
        // Text made only of whitespace is rejected as well.
        if (mailInfo.text == null || mailInfo.text.Trim().Length < 1) {
            MyTips.Instance.openTips("请输入内容");
            return;
        }
        // Reward entries use the form type:id:amount joined by commas; for example, 100 gold plus
        // 10 diamonds gives "10:0:100,11:0:10".
        string reward = string.Empty;
        if (zengsongjinbi[0].activeSelf) {
            reward = "10:0:50";
            // A balance that is too low opens the gold screen and returns before anything is sent.
            if (GameData.gold < 50) {
                GameData.openGold();
                return;
            }
        }
        else if (zengsongjinbi[1].activeSelf) {
            reward = "10:0:100";
            if (GameData.gold < 100) {
                GameData.openGold();
                return;
            }
        }
        // The comma is added before the diamond balance is checked; if that check fails and
        // returns, the whole string is discarded anyway.
        if (reward.Length > 0) {
            if (zengsongzuanshi[0].activeSelf || zengsongzuanshi[1].activeSelf) {
                reward += ",";
            }
        }
        if (zengsongzuanshi[0].activeSelf) {
            reward += "11:0:10";
            if (GameData.diamond < 10) {
                GameData.openDiamond();
                return;
            }
        }
        else if (zengsongzuanshi[1].activeSelf) {
            reward += "11:0:50";
            if (GameData.diamond < 50) {
                GameData.openDiamond();
                return;
            }
        }
        // A mail with no gift uses the plain mail type, and any gift uses the gift type.
        string type = reward.Equals(string.Empty) ? "好友邮件" : "好友赠送";
        StartCoroutine(MyHttp.Instance.GetEmailSend(type, mailInfo.text, mailSuid, reward));
    }

    public void fasongOK() {
        if (zengsongjinbi[0].activeSelf) {
            // Only a gold gift advances task 11 here; a diamond-only gift does not.
            Gold.Instance.setGold(-50);
            GameData.Instance.setRenwu(11, 1);
        }
        else if (zengsongjinbi[1].activeSelf) {
            Gold.Instance.setGold(-100);
            GameData.Instance.setRenwu(11, 1);
        }
        if (zengsongzuanshi[0].activeSelf) {
            Diamond.Instance.setDiamond(-10);
        }
        else if (zengsongzuanshi[1].activeSelf) {
            Diamond.Instance.setDiamond(-50);
        }
        GetComponent<ButtonCall>().CloseThisWindow();
        MyTips.Instance.openTips("邮件发送成功");
    }
}
