/*
 * Builds the daily-task window: three task rows from a prefab, an overall progress bar and the
 * claim-all button state. Start shows the network indicator at GameData.xinhaoID, hides the
 * shouchong and zhanshen buttons when their GameData values are above 0, sets Instance and calls
 * updata. updata destroys the old rows and rebuilds them with addItem, which counts finished tasks
 * into wanchengNum and raises the red dot. updata then derives the bar fill and the claim-all
 * sprite from that count.
 */
using UnityEngine;
using UnityEngine.UI;

public class renwuScript : MonoBehaviour {
    public static renwuScript Instance;
    public Transform parent;
    public Sprite[] lingquSprite;
    public Sprite[] renwuNameSprite;
    public Image renwujinduTiao;
    public Text renwujinduText;
    public Image lingquImage;
    /// <summary>
    /// Number of tasks that are complete or already claimed in the current build, from 0 to 3;
    /// updata resets and recomputes it.
    /// </summary>
    private int wanchengNum;
    public GameObject[] wangluo;
    public GameObject shouchongButton;
    public GameObject zhanshenButton;

    // Use this for initialization
    private void Start() {
        for (int i = 0; i < wangluo.Length; i++) {
            wangluo[i].SetActive(false);
        }
        // xinhaoID must be a valid index into wangluo.
        wangluo[GameData.xinhaoID].SetActive(true);
        if (GameData.shouchonglibao > 0) {
            shouchongButton.SetActive(false);
        }
        if (GameData.zhanshenlibao > 0) {
            zhanshenButton.SetActive(false);
        }
        Instance = this;
        updata();
    }

    public void updata() {
        // The red dot is cleared first, and addItem sets it again only if some task is complete
        // but not yet claimed.
        LobbyHUDControl.Instance.setHongdian(2, false);
        wanchengNum = 0;
        for (int i = 0; i < parent.childCount; i++) {
            // Destroy is deferred to the end of the frame, so the index loop sees every old row.
            // The new rows are placed by anchoredPosition, so the old ones still present do not
            // shift them.
            Destroy(parent.GetChild(i).gameObject);
        }
        for (int i = 0; i < 3; i++) {
            addItem("Prefabs/UI/renwu/renwuObj", parent, i);
        }
        // Maps the count to thirds; for example, 2 finished gives a fill of 0.66.
        switch (wanchengNum) {
            case 0:
                renwujinduTiao.fillAmount = 0;
                break;

            case 1:
                renwujinduTiao.fillAmount = 0.33f;
                break;

            case 2:
                renwujinduTiao.fillAmount = 0.66f;
                break;

            case 3:
                renwujinduTiao.fillAmount = 1f;
                break;
        }
        renwujinduText.text = wanchengNum + "/3";
        // Sprite 2 means the all-task reward is already claimed. Otherwise sprite 1 shows when all
        // three tasks are done and sprite 0 when they are not.
        if (MissionManager.Instant.allMissionReceive == 0) {
            if (wanchengNum < 3) {
                lingquImage.sprite = lingquSprite[0];
            }
            else {
                lingquImage.sprite = lingquSprite[1];
            }
        }
        else {
            lingquImage.sprite = lingquSprite[2];
        }
    }

    /// <summary>
    /// id is both the slot index into MissionManager's arrays and the row name that renwuObjScript
    /// parses. Rows are stacked 96 units apart starting at y = -106, so id 2 sits at -298.
    /// </summary>
    public void addItem(string path, Transform parent, int id) {
        GameObject t = Instantiate(Resources.Load(path)) as GameObject;
        t.transform.SetParent(parent);
        t.GetComponent<RectTransform>().localScale = Vector3.one;
        t.GetComponent<RectTransform>().localPosition = Vector3.zero;
        t.name = id.ToString();
        t.GetComponent<RectTransform>().anchoredPosition = new Vector2(5, -106 - id * 96);
        renwuData temp = GameData.Instance.renwuObj.dataArray[MissionManager.Instant.missionID[id]];
        t.transform.GetChild(0).GetComponent<Image>().sprite = renwuNameSprite[MissionManager.Instant.missionID[id]];
        t.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        t.transform.GetChild(1).GetComponent<Text>().text = temp.Info;
        // Progress above the requirement is capped for display only; for example, 7 with Xuqiu 5
        // reads 5/5. The uncapped value is still used in the checks below.
        int jindu = MissionManager.Instant.missionProgress[id];
        if (jindu > temp.Xuqiu) {
            jindu = temp.Xuqiu;
        }
        t.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = jindu + "/" + temp.Xuqiu;
        t.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.jiangliIcon[temp.Jianglitype];
        t.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "x" + temp.Jianglinum;
        // Children 4, 5 and 6 are exclusive states: complete but unclaimed, in progress with a
        // go-to button, and claimed. Tasks of type 5 and 6 show none of them while in progress.
        t.transform.GetChild(4).gameObject.SetActive(false);
        t.transform.GetChild(5).gameObject.SetActive(false);
        t.transform.GetChild(6).gameObject.SetActive(false);
        // A missionReceive value of 0 means the reward has not been claimed yet.
        if (MissionManager.Instant.missionReceive[id] == 0) {
            if (MissionManager.Instant.missionProgress[id] < temp.Xuqiu) {
                if (temp.Type != 5 && temp.Type != 6) {
                    t.transform.GetChild(5).gameObject.SetActive(true);
                }
            }
            else {
                t.transform.GetChild(4).gameObject.SetActive(true);
                wanchengNum++;
                LobbyHUDControl.Instance.setHongdian(2, true);
            }
        }
        else {
            wanchengNum++;
            t.transform.GetChild(6).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The all-task reward is requested only while allMissionReceive is 0; once it is claimed, the
    /// click does nothing.
    /// </summary>
    public void lingquAll() {
        if (wanchengNum < 3) {
            MyTips.Instance.openTips("请先完成所有任务");
        }
        else {
            if (MissionManager.Instant.allMissionReceive == 0) {
                StartCoroutine(MyHttp.Instance.GetMissionAllAward("3"));
            }
        }
    }

    public void close() {
        transform.GetComponent<ButtonCall>().CloseThisWindow();
    }

    /// <summary>
    /// Ids 0 and 1 open shop pages, while ids 2 and 3 call openShezhi with 1 and 0 respectively.
    /// </summary>
    public void openShop(int id) {
        switch (id) {
            case 0:
                Shop.Instance.openShop(0);
                break;

            case 1:
                Shop.Instance.openShop(1);
                break;

            case 2:
                Shop.Instance.openShezhi(1);
                break;

            case 3:
                Shop.Instance.openShezhi(0);
                break;
        }
    }

    public void openLibao(int id) {
        GameData.openLibao(id);
    }
}
