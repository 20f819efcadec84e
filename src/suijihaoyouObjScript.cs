/*
 * Handles the buttons of one friend row whose GameObject name is its index. Depending on the
 * button, that index is used in the friend list, the proposer list or the search-result list, so a
 * row should only be wired to buttons for the list it was built from. The delete, mail and add
 * buttons open a dialog through NewWindow and hand it the player. The visit, accept and reject
 * buttons send requests through MyHttp.
 */
using UnityEngine;

public class suijihaoyouObjScript : MonoBehaviour {
    private int id;

    // Use this for initialization
    private void Start() {
        id = int.Parse(transform.name);
    }

    // Update is called once per frame
    private void Update() {
    }

    public void shanchuhaoyou() {
        GameObject g = NewWindow("Prefabs/UI/haoyou/shanchuhaoyou", 1);
        g.GetComponent<shanchuhaoyouScript>().setID(id);
    }

    public void fasongyoujian() {
        GameObject g = NewWindow("Prefabs/UI/youjian/SendMail", 1);
        g.GetComponent<sendMailScript>().setName(FriendManager.Instant.getFriendList()[id].name, FriendManager.Instant.getFriendList()[id].suid);
    }

    public void baifangkongjian() {
        LobbyHUDControl.kongjianID = id;
        // For this one suid only, the visit also sets baifangGM, saves, clears lobby red dot 0 and
        // this row's badge, and refreshes the friend list before the normal visit request runs.
        if (FriendManager.Instant.getFriendList()[id].suid.Equals("8888888888")) {
            TalkingDataControl.OnEvent(7, 0, 1);
            GameData.baifangGM = 1;
            SaveData.save();
            LobbyHUDControl.Instance.setHongdian(0, false);
            transform.GetChild(8).GetChild(0).gameObject.SetActive(false);
            haoyouScript.Instance.haoyouliebiaoOK();
        }
        // Event 22 is sent for every visit, including the special case above.
        TalkingDataControl.OnEvent(22, 0, 1);
        StartCoroutine(MyHttp.Instance.GetZoneData(FriendManager.Instant.getFriendList()[id].suid, 1));
    }

    public void tongyi() {
        StartCoroutine(MyHttp.Instance.GetFriendRequestReply(FriendManager.Instant.getFriendProposerList()[id].suid));
        Debug.Log("同意");
    }

    public void jujue() {
        StartCoroutine(MyHttp.Instance.GetDelectApplyFriend(FriendManager.Instant.getFriendProposerList()[id].suid));
        Debug.Log("拒绝");
    }

    public void tianjiahaoyou() {
        GameObject g = NewWindow("Prefabs/UI/haoyou/tianjiahaoyou_panel", 1);
        g.GetComponent<tianjiahaoyouScript>().setSuid(FriendManager.Instant.getFriendFindList()[id].suid);
    }

    /// <summary>
    /// Instantiates a Resources prefab under the lobby parent, stretches it to fill the parent with
    /// zero offsets and sets its window type. Any type above 0 also opens the openErjicaidan1 on
    /// child 0, so such prefabs need that component.
    /// </summary>
    private GameObject NewWindow(string path, int type) {
        GameObject g = Instantiate(Resources.Load(path)) as GameObject;
        g.transform.parent = LobbyHUDControl.Instance.parent;
        g.transform.localScale = new Vector3(1, 1, 1);
        g.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        g.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        g.GetComponent<RectTransform>().localPosition = Vector3.zero;
        g.GetComponent<ButtonCall>().setWindowType(type);
        if (type > 0) {
            g.transform.GetChild(0).GetComponent<openErjicaidan1>().openObj();
        }
        return g;
    }
}
