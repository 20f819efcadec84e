/*
 * Builds a picker of entries from the zone's gyro list and handles choosing one. Start makes one
 * prefab for each entry whose isZhanshi is 0, and names it by its list index. xuanzhong looks that
 * index back up, raises a pending flag, and asks the server to add the entry at
 * KongJianPannelInit.zhanshiID. quedingOK clears the flag and closes the window, and it advances
 * the guide when that step is active.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class tuoluoliebiaoScript : MonoBehaviour {
    public Transform parent;
    private ToupieData toupieData;
    // Use this for initialization
    void Start () {
        // j is the position in the full list, not among the shown entries. If only entries 0 and 2
        // qualify, the objects are named "0" and "2".
        for(int j = 0; j < ZoneManager.Instant.zoneGyroWall.getList_Gyro().Count; j++)
        {
            ToupieData data = ZoneManager.Instant.zoneGyroWall.getList_Gyro()[j];
            if (data.isZhanshi == 0)
            {
                addTL(data, j);
            }
            
        }
    }
    //创建陀螺
    private void addTL(ToupieData data,int id)
    {
        // The prefab's child order is relied on: child 0 holds four skin layers, 1 the name, 2 and
        // 3 two rows of five stars, and 4 the power label.
        GameObject go = Instantiate(Resources.Load("Prefabs/UI/kongjian/TuoLuoOBJ")) as GameObject;
        go.transform.SetParent(parent);
        go.transform.GetComponent<RectTransform>().localPosition = Vector3.zero;
        go.transform.GetComponent<RectTransform>().localScale = Vector3.one;
        go.name = id.ToString();
        // The skinData slots are read in reverse, with slot 3 feeding the first layer and slot 0
        // the fourth.
        go.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.jianSprite[data.skinData[3]];
        go.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.zuoSprite[data.skinData[2]];
        go.transform.GetChild(0).GetChild(2).GetComponent<Image>().sprite = GameData.Instance.kuiSprite[data.skinData[1]];
        go.transform.GetChild(0).GetChild(3).GetComponent<Image>().sprite = GameData.Instance.xinSprite[data.skinData[0]];
        go.transform.GetChild(1).GetComponent<Text>().text = data.gyroName;
        for (int i = 0; i < 5; i++)
        {
            go.transform.GetChild(2).GetChild(i).GetComponent<Image>().sprite = GameData.Instance.xingxing_Da[data.advance];
            go.transform.GetChild(3).GetChild(i).GetComponent<Image>().sprite = GameData.Instance.xingxing_Da[data.advance + 3];
            // Each overlay star is hidden first, and only the first gyrolevel are re-enabled;
            // gyrolevel 3 shows three.
            go.transform.GetChild(3).GetChild(i).gameObject.SetActive(false);
            if (i < data.gyrolevel)
            {
                go.transform.GetChild(3).GetChild(i).gameObject.SetActive(true);
            }
        }
        go.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = LobbyHUDControl.Instance.getPower(data.advance, data.gyrolevel, data.skinData).ToString();
    }
    
    // Update is called once per frame
    void Update () {
	
	}
    /**选中陀螺 */
    public void xuanzhong(int id)
    {
        // id is the object name set in Start, so it matches only while the list keeps the order it
        // had then.
        toupieData = ZoneManager.Instant.zoneGyroWall.getList_Gyro()[id];
       // This flag stays true until quedingOK resets it.
       KongJianPannelInit.tuoluozhanshiliebiao = true;
       ZoneManager.Instant.zoneGyroWall.serverSend_addGyroInWall(KongJianPannelInit.zhanshiID,toupieData);
    }
    public void quedingOK()
    {
        KongJianPannelInit.tuoluozhanshiliebiao = false;
        GetComponent<ButtonCall>().CloseThisWindow();
        // Only when the progress equals 102 is it moved to 103, the task display refreshed and an
        // upload started with 200.
        if (GameData.Instance.ui_jindu == 102)//引导点击展示陀螺
        {
            GameData.Instance.ui_jindu = 103;
            LobbyHUDControl.Instance.showTask();
            StartCoroutine(MyHttp.Instance.UpTempoData(200));
        }
    }
}
