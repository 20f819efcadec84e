/*
 * Confirmation dialog for deleting a friend, addressed by an index into FriendManager's friend
 * list. setID shows that friend's head and name, and queding sends the delete request for the suid
 * at the same index. The index is looked up again at confirm time, so the list must not reorder in
 * between.
 */
using UnityEngine;
using UnityEngine.UI;

public class shanchuhaoyouScript : MonoBehaviour {
    public static shanchuhaoyouScript Instance;
    private int id;
    public Image head;
    public Text myName;

    // Use this for initialization
    private void Start() {
        Instance = this;
    }

    // Update is called once per frame
    private void Update() {
    }

    public void setID(int id) {
        this.id = id;
        head.sprite = FriendManager.Instant.getFriendList()[id].head;
        myName.text = FriendManager.Instant.getFriendList()[id].name;
    }

    public void queding() {
        StartCoroutine(MyHttp.Instance.GetDeleteFriend(FriendManager.Instant.getFriendList()[id].suid));
    }

    public void close() {
        GetComponent<ButtonCall>().CloseThisWindow();
    }
}
