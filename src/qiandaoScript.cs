/*
 * Draws a daily sign-in calendar from SignManage's state and sends the sign-in request. updata
 * runs from Start and can be called again through the static Instance. For each day cell it picks
 * a sprite by comparing the cell's index with the day to claim, shows either the claim button or
 * the already-claimed marker, and fills the cell's reward text and icon from signlist. qiandao
 * sends the claim for the reward at index SignInNumMax through a MyHttp coroutine; this script
 * does not redraw itself after sending.
 */
using UnityEngine;
using UnityEngine.UI;

public class qiandaoScript : MonoBehaviour {
    public static qiandaoScript Instance;
    public Sprite[] daySprite;
    public GameObject qiandaoButton;
    public GameObject yilingqu;
    public Transform[] day;
    public Text qiandaoNum;

    // Use this for initialization
    private void Start() {
        Instance = this;
        updata();
    }

    // Update is called once per frame
    private void Update() {
    }

    /// <summary>
    /// The target index t is SignInNumMax when isSignIn is 0, and SignInNumMax - 1 (the day just
    /// claimed) otherwise. Cells below t get sprite 2 plus the child-4 marker. Cell t gets sprite 2
    /// with the marker if isSignIn is 1, else sprite 0, and later cells get sprite 1. Example:
    /// SignInNumMax 3 with isSignIn 0 gives t = 3, so days 0 to 2 show as claimed and day 3 as
    /// open.
    /// </summary>
    public void updata() {
        // Starts in the claimed state; the loop switches to the claim button only when isSignIn is
        // 0, and it re-checks that for every cell.
        qiandaoButton.SetActive(false);
        yilingqu.SetActive(true);
        for (int i = 0; i < day.Length; i++) {
            // The marker is cleared first because the same cells are redrawn on every updata call.
            day[i].GetChild(4).gameObject.SetActive(false);
            int t = 0;
            if (SignManage.Instant.isSignIn == 0) {
                t = SignManage.Instant.SignInNumMax;
                qiandaoButton.SetActive(true);
                yilingqu.SetActive(false);
            }
            else {
                t = SignManage.Instant.SignInNumMax - 1;
            }
            if (i == t) {
                if (SignManage.Instant.isSignIn == 1) {
                    day[i].GetComponent<Image>().sprite = daySprite[2];
                    day[i].GetChild(4).gameObject.SetActive(true);
                }
                else {
                    day[i].GetComponent<Image>().sprite = daySprite[0];
                }
            }
            else if (i < t) {
                day[i].GetComponent<Image>().sprite = daySprite[2];
                day[i].GetChild(4).gameObject.SetActive(true);
            }
            else {
                day[i].GetComponent<Image>().sprite = daySprite[1];
            }
            // Type 4 is an item shown in child 3 using the itemSprite at the reward id. Types 10
            // and 11 use child 2 with kongjianJiangliIcon 0 or 1. Any other type leaves the cell's
            // text and icons as they were. signlist must hold at least as many entries as day.
            switch (SignManage.Instant.signlist[i].type) {
                case 4:
                    day[i].GetChild(2).gameObject.SetActive(false);
                    day[i].GetChild(3).GetComponent<Image>().sprite = GameData.Instance.itemSprite[SignManage.Instant.signlist[i].id];
                    // Only item ids 0 to 4 get a label; any other id shows its icon but keeps the
                    // cell's previous text.
                    switch (SignManage.Instant.signlist[i].id) {
                        case 0:
                            day[i].GetChild(1).GetComponent<Text>().text = "经验卷小x" + SignManage.Instant.signlist[i].num;
                            break;
                        case 1:
                            day[i].GetChild(1).GetComponent<Text>().text = "经验卷中x" + SignManage.Instant.signlist[i].num;
                            break;
                        case 2:
                            day[i].GetChild(1).GetComponent<Text>().text = "经验卷大x" + SignManage.Instant.signlist[i].num;
                            break;
                        case 3:
                            day[i].GetChild(1).GetComponent<Text>().text = "一级进阶卡x" + SignManage.Instant.signlist[i].num;
                            break;
                        case 4:
                            day[i].GetChild(1).GetComponent<Text>().text = "二级进阶卡x" + SignManage.Instant.signlist[i].num;
                            break;
                    }
                    break;

                case 10:
                    day[i].GetChild(3).gameObject.SetActive(false);
                    day[i].GetChild(1).GetComponent<Text>().text = "金币x" + SignManage.Instant.signlist[i].num;
                    day[i].GetChild(2).GetComponent<Image>().sprite = GameData.Instance.kongjianJiangliIcon[0];
                    break;

                case 11:
                    day[i].GetChild(3).gameObject.SetActive(false);
                    day[i].GetChild(1).GetComponent<Text>().text = "钻石x" + SignManage.Instant.signlist[i].num;
                    day[i].GetChild(2).GetComponent<Image>().sprite = GameData.Instance.kongjianJiangliIcon[1];
                    break;
            }
        }
        // Shows the raw SignInNumMax, not the target index t.
        qiandaoNum.text = SignManage.Instant.SignInNumMax.ToString();
    }

    public void qiandao() {
        // The next unclaimed index equals the number of days already signed; for example, after 3
        // days, entry 3 (the fourth) is claimed.
        int t = SignManage.Instant.SignInNumMax;
        StartCoroutine(MyHttp.Instance.SendPlayerSign(SignManage.Instant.signlist[t].type, SignManage.Instant.signlist[t].id, SignManage.Instant.signlist[t].num));
    }
}
