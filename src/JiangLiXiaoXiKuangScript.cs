/*
 * Drives a gift-and-message dialog for the zone message board. The player picks one zengsongItem
 * option, edits a message prefilled with a random stock line, and confirms. Start selects option 0
 * and fills the text. queding maps the selection to a currency type and amount, checks the
 * balance, and either posts through MyHttp or opens the purchase screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiangLiXiaoXiKuangScript : MonoBehaviour {

	public Image huodeType;
	public Text huodeNum;
	public GameObject[] zengsongItem;
	public InputField liuyan;
	
	/// <summary>
	/// Starts at -1 so the zengsong(0) call from Start is not skipped by the equality check.
	/// </summary>
	private int zengsongID = -1;

	private string[] str = new string[]{"天下第一到此一游！", "有我来了就不冷清了！", "悄悄来，悄悄走，留下礼物挥挥手",
			                            "这次我来了，下次你过来"};

	// Use this for initialization
	void Start () {
		zengsong(0);
		getText();
	}

	// Update is called once per frame
	void Update () {

	}

	public void init(int type, int num) {
		switch (type) {
		case 10:
			huodeType.sprite = GameData.Instance.kongjianJiangliIcon[0];
			break;
		case 11:
			huodeType.sprite = GameData.Instance.kongjianJiangliIcon[1];
			break;
		}
		huodeNum.text = "x" + num;
	}

	public void zengsong(int id) {
		if (zengsongID == id) return;
		zengsongID = id;
		for (int i = 0; i < zengsongItem.Length; i++) {
			if (i == id) {
				zengsongItem[i].SetActive(true);
			}
			else {
				zengsongItem[i].SetActive(false);
			}
		}
	}

	public void queding() {
		if (liuyan.text == null || liuyan.text.Length < 1) {
			MyTips.Instance.openTips("请输入留言");
		}
		else {
			int type = -1;
			int num = -1;
			// IDs 0 to 2 cost gold (type 10: 100, 500 or 2000), and IDs 3 and 4 cost diamonds
			// (type 11: 50 or 100). Any other id leaves type at -1, and the message is posted with
			// no gift.
			switch (zengsongID) {
			case 0:
				type = 10; num = 100;
				break;
			case 1:
				type = 10; num = 500;
				break;
			case 2:
				type = 10; num = 2000;
				break;
			case 3:
				type = 11; num = 50;
				break;
			case 4:
				type = 11; num = 100;
				break;
			}
			switch (type) {
			case -1:
				StartCoroutine(MyHttp.Instance.GetZoneAddMsg(ZoneManager.Instant.getZoneSuid(), liuyan.text, -1, -1, -1));
				break;
			case 10:
				if (GameData.gold >= num) {
					StartCoroutine(MyHttp.Instance.GetZoneAddMsg(ZoneManager.Instant.getZoneSuid(), liuyan.text, type, 0, num));
				}
				else {
					GameData.openGold();
				}
				break;
			case 11:
				if (GameData.diamond >= num) {
					StartCoroutine(MyHttp.Instance.GetZoneAddMsg(ZoneManager.Instant.getZoneSuid(), liuyan.text, type, 0, num));
				}
				else {
					GameData.openDiamond();
				}
				break;
			}
		}
	}

	// 赠送内容
	public void getText() {
		liuyan.text = str[LobbyHUDControl.Instance.rand.Next(0, str.Length)];
	}
}
