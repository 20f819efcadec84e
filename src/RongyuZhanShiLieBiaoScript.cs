/*
 * Lists honors in a picker window and sends the picked one for the wall slot chosen earlier. Start
 * adds one row for each getHonorWall entry whose isZhanshi is 0, naming it by its index in that
 * list. A row click reaches xuanzhong through zhanshirongyuObjScript, which sends that honor for
 * KongJianPannelInit.rongyuZhanshiID. quedingOK clears the flag, closes the window and moves guide
 * step 104 to 105.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class RongyuZhanShiLieBiaoScript : MonoBehaviour
{
	public Transform parent;

	// Use this for initialization
	void Start()
	{
		for (int a = 0; a < ZoneManager.Instant.zonehonorWall.getHonorWall().Count; a++)
		{
			ZonehonorWall.Honor data = ZoneManager.Instant.zonehonorWall.getHonorWall()[a];
			if (data.isZhanshi == 0)
			{
				addRY(data, a);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Uses the same chengjiuName rule as KongJianPannelInit.addRongyu, but only when a matching
	/// chengjiu entry exists; the icon comes from the panel's rongyuIcon, so
	/// KongJianPannelInit.Instance must already be set.
	/// </summary>
	private void addRY(ZonehonorWall.Honor data, int id)
	{
		GameObject zhanshirong = Instantiate(Resources.Load("Prefabs/UI/kongjian/RongYUOBJ")) as GameObject;
		zhanshirong.transform.SetParent(parent);
		zhanshirong.transform.rectTransform().localPosition = Vector3.zero;
		zhanshirong.transform.rectTransform().localScale = Vector3.one;
		zhanshirong.name = id.ToString();
		for (int a = 0; a < GameData.Instance.chengjiuObj.dataArray.Length; a++)
		{
			if (GameData.Instance.chengjiuObj.dataArray[a].Type == data.type && GameData.Instance.chengjiuObj.dataArray[a].Id == data.id)
			{
				if (data.type != 0)
				{
					zhanshirong.transform.GetChild(0).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[data.type - 1];
				}
				else
				{
					zhanshirong.transform.GetChild(0).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[18];
				}
				break;
			}
		}
		zhanshirong.transform.GetChild(1).GetComponent<Image>().sprite = KongJianPannelInit.Instance.rongyuIcon[data.type];
		zhanshirong.transform.GetChild(2).GetComponent<Text>().text = data.time + "获得";
	}

	public void xuanzhong(int id)
	{
		KongJianPannelInit.rongyuzhanshiliebiao = true;
		ZonehonorWall.Honor data = ZoneManager.Instant.zonehonorWall.getHonorWall()[id];
		ZoneManager.Instant.zonehonorWall.serverSend_addHonorInWall(KongJianPannelInit.rongyuZhanshiID, data);
	}

	public void quedingOK()
	{
		KongJianPannelInit.rongyuzhanshiliebiao = false;
		GetComponent<ButtonCall>().CloseThisWindow();
		if (GameData.Instance.ui_jindu == 104)
		{
			GameData.Instance.ui_jindu = 105;
			LobbyHUDControl.Instance.showTask();
		}
	}
}
