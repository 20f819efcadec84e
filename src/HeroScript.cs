/*
 * Fills a player profile panel from a RankPlayer and a head sprite, covering the text stats, four
 * equipment slots and two rows of star icons. initHero is the only entry point and needs every
 * serialized reference assigned. tuoluo and lingjian are indexed 0 to 3, and xx and xx1 are
 * indexed 0 to 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroScript : MonoBehaviour {

	public Image myHead;
	public Text nameText;
	public Text lvText;
	public Text zongjishashuText;
	public Text jingjipaimingText;
	public Text shenglijushuText;
	public Text powerText;
	public Text shenglvText;
	public Text jingjijifenText;
	public Text zongjushuText;

	public Image[] tuoluo;
	public Image[] lingjian;
	public Image[] xx;
	public Image[] xx1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void initHero(RankPlayer data, Sprite sprite) {
		myHead.sprite = sprite;
		nameText.text = data.name;
		// The parent Text of lvText gets the rank name from getDuanwei, and lvText itself gets the
		// number within that rank from getDuanweiNum.
		lvText.transform.parent.GetComponent<Text>().text = GameData.Instance.getDuanwei(data.level);
		lvText.text = GameData.Instance.getDuanweiNum(data.level).ToString();
		zongjishashuText.text = data.killNum.ToString();
		jingjipaimingText.text = data.top.ToString();
		shenglijushuText.text = data.winNum.ToString();
		powerText.text = LobbyHUDControl.Instance.getPower(data.advance, data.starLevel, data.getSkinData()).ToString();
		shenglvText.text = data.winRate;
		jingjijifenText.text = data.arenaintegral.ToString();
		zongjushuText.text = data.combatNum.ToString();

		// Each of the first four getSkinData entries is an index into the sprite table for its
		// slot, and slots 0 to 3 keep the same order for tuoluo and lingjian.
		tuoluo[0].sprite = GameData.Instance.xinSprite[data.getSkinData()[0]];
		tuoluo[1].sprite = GameData.Instance.kuiSprite[data.getSkinData()[1]];
		tuoluo[2].sprite = GameData.Instance.zuoSprite[data.getSkinData()[2]];
		tuoluo[3].sprite = GameData.Instance.jianSprite[data.getSkinData()[3]];
		tuoluo[0].transform.parent.GetChild(4).GetComponent<Text>().text = data.tlName;
		lingjian[0].sprite = GameData.Instance.lingjianXin[data.getSkinData()[0]];
		lingjian[1].sprite = GameData.Instance.lingjianKui[data.getSkinData()[1]];
		lingjian[2].sprite = GameData.Instance.lingjianZuo[data.getSkinData()[2]];
		lingjian[3].sprite = GameData.Instance.lingjianJian[data.getSkinData()[3]];
		// The background behind each lingjian icon comes from the Pinzhi value of that slot's data
		// row, which is used as an index into lingjianIconBg.
		lingjian[0].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.xinObj.dataArray[data.getSkinData()[0]].Pinzhi];
		lingjian[1].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.kuiObj.dataArray[data.getSkinData()[1]].Pinzhi];
		lingjian[2].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.zuoObj.dataArray[data.getSkinData()[2]].Pinzhi];
		lingjian[3].transform.parent.GetComponent<Image>().sprite = tuoluolingjianScript.Instance.lingjianIconBg[GameData.Instance.jianObj.dataArray[data.getSkinData()[3]].Pinzhi];
		lingjian[0].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[data.getSkinData()[0]].Name;
		lingjian[1].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[data.getSkinData()[1]].Name;
		lingjian[2].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[data.getSkinData()[2]].Name;
		lingjian[3].transform.parent.GetChild(1).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[data.getSkinData()[3]].Name;

		// All five stars in both rows get sprites picked by data.advance, with the upper row
		// offset by 3 in xingxing_Xiao. Every upper star is hidden first.
		for (int i = 0; i < 5; i ++) {
			xx[i].sprite = GameData.Instance.xingxing_Xiao[data.advance];
			xx1[i].sprite = GameData.Instance.xingxing_Xiao[data.advance + 3];
			xx1[i].gameObject.SetActive(false);
		}
		// This reveals the first starLevel upper stars. For example, starLevel 3 shows xx1[0] to
		// xx1[2] and leaves two hidden.
		for (int i = 0; i < data.starLevel; i ++) {
			xx1[i].gameObject.SetActive(true);
		}
	}
}
