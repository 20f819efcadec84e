/*
 * Handles the buttons on one honor row, taking its slot id from the row name that
 * KongJianPannelInit.addRongyu assigns. zhanshi stores that id and opens the picker, delete sends
 * a null honor for the slot, and buy asks MyHttp for another slot when diamonds reach wallMax
 * times 10.
 */
using UnityEngine;

public class YouXiRongYu_OBJ_Script : MonoBehaviour
{
	private int id = 0;
	// Use this for initialization
	void Start()
	{
		id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void zhanshi()
	{
		KongJianPannelInit.rongyuZhanshiID = id;
		KongJianPannelInit.rongyuzhanshiliebiaoObj = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/kongjian/RongyuZhanShiLieBiao", 2);
		if (GameData.Instance.ui_jindu == 103)
		{
			GameData.Instance.ui_jindu = 104;
			LobbyHUDControl.Instance.showTask();
		}
	}

	public void delete()
	{
		ZoneManager.Instant.zonehonorWall.serverSend_addHonorInWall(id, null);		
	}
	public void buy()
	{
		if (GameData.diamond >= ZoneManager.Instant.zonehonorWall.wallMax * 10)
		{
			MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetGyorNum(1));
		}
		else
		{
			GameData.openDiamond();
		}
	}
}
