/*
 * Button handlers for one list entry, whose id is the GameObject's name parsed in Start and passed
 * to ZoneManager and KongJianPannelInit.
 */
using UnityEngine;

public class TuoLuoLieBiao_OBJ_Script : MonoBehaviour {
    private int id;

	// Use this for initialization
	void Start () {
        // The object name must be an integer string, or int.Parse throws.
        id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    #region 点击
    public void xiajia()
    {
        ZoneManager.Instant.zoneGyroWall.serverSend_addGyroInWall(id, null);
    }
    public void zhanshi()
    {
        ZoneManager.Instant.setUpDataTLList_State();
        KongJianPannelInit.zhanshiID = id;
       KongJianPannelInit.tuoluozhanshiliebiaoObj =  LobbyHUDControl.Instance.NewWindow("Prefabs/UI/kongjian/TuoLuoZhanShiLieBiao");
        if (GameData.Instance.ui_jindu == 101)
        {
            GameData.Instance.ui_jindu = 102;
            LobbyHUDControl.Instance.showTask();
        }
    }
    public void jiesuozhanwei()
    {
        // Costs 10 diamonds per entry in getHasGyro(), so 3 entries need at least 30; with fewer
        // diamonds the diamond screen opens.
        if (GameData.diamond >=ZoneManager.Instant.zoneGyroWall.getHasGyro().Length* 10)
        {
            MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetGyorNum(0));
        }
        else
        {
            GameData.openDiamond();
        }
    }
    #endregion
}
