/*
 * Builds the scrollable achievement list. Start shows one network indicator, hides gift buttons
 * already bought, publishes Instance and calls update. update orders entries into three groups
 * (claimable, then unfinished, then claimed), skips type 11, clears the content and creates rows:
 * five at once, the rest after a short delay. addItem fills in each row's icon, text, progress,
 * reward and status button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class chengjiuScript : MonoBehaviour {
    public static chengjiuScript Instance;
    
    public Transform parent;
    
    public GameObject[] wangluo;
    public GameObject shouchongButton;
    public GameObject zhanshenButton;
    public List<chengjiuData> list = new List<chengjiuData>();
    public List<int> list1 = new List<int>();
	// Use this for initialization
	void Start () {
        for (int i = 0; i < wangluo.Length; i++)
        {
            wangluo[i].SetActive(false);
        }
        // GameData.xinhaoID must be a valid index into wangluo.
        wangluo[GameData.xinhaoID].SetActive(true);
        if (GameData.shouchonglibao > 0){
            shouchongButton.SetActive(false);
        }
        if(GameData.zhanshenlibao > 0){
            zhanshenButton.SetActive(false);
        }
        // Assigned only in Start, so calls made before that see no instance.
        Instance = this;
        update();
	}
    public void update(){
        list.Clear();
        list1.Clear();
        // Cleared first, then turned back on below if any entry is claimable.
        LobbyHUDControl.Instance.setHongdian(3, false);
        for (int i = 0; i < AchievementManager.Instant.getProgress().Length; i++)
        {
        }
        for (int i = 0; i < AchievementManager.Instant.getRecive().Length; i++)
        {
        }
        for (int i = 0; i < GameData.Instance.chengjiuObj.dataArray.Length; i++)
        {
            chengjiuData chengjiu = GameData.Instance.chengjiuObj.dataArray[i];
            // recive is indexed by entry position, progress by Type; for example, with Xuqiu 10,
            // an unclaimed entry whose progress is 12 lands in this first group.
            if (AchievementManager.Instant.getRecive()[i] == 0 && AchievementManager.Instant.getProgress()[chengjiu.Type] >= chengjiu.Xuqiu)
            {
                if (chengjiu.Type != 11)
                {
                    list.Add(chengjiu);
                    list1.Add(i);
                    LobbyHUDControl.Instance.setHongdian(3, true);
                }
            }
        }
        for (int i = 0; i < GameData.Instance.chengjiuObj.dataArray.Length; i++)
        {
            chengjiuData chengjiu = GameData.Instance.chengjiuObj.dataArray[i];
            if (AchievementManager.Instant.getRecive()[i] == 0 && AchievementManager.Instant.getProgress()[chengjiu.Type] < chengjiu.Xuqiu)
            {
                if (chengjiu.Type != 11)
                {
                    list.Add(chengjiu);
                    list1.Add(i);
                }
            }
        }
        for (int i = 0; i < GameData.Instance.chengjiuObj.dataArray.Length; i++)
        {
            chengjiuData chengjiu = GameData.Instance.chengjiuObj.dataArray[i];
            // An entry whose recive value is neither 0 nor 1 appears in none of the three groups.
            if (AchievementManager.Instant.getRecive()[i] == 1)
            {
                if (chengjiu.Type != 11)
                {
                    list.Add(chengjiu);
                    list1.Add(i);
                }
            }
        }
        // The height resets to 0 and grows by 96 per row, so seven rows give 672.
        parent.GetComponent<RectTransform>().sizeDelta = new Vector2(parent.GetComponent<RectTransform>().rect.width, 0);
        for (int i = 0; i < parent.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed while this
            // loop runs.
            Destroy(parent.GetChild(i).gameObject);
        }
        // Requires list to hold at least five entries before indexing.
        for (int i = 0; i < 5; i++)
        {
            addItem("Prefabs/UI/chengjiu/chengjiuObj", parent, list[i].Id, list[i].Type, list1[i]);
            RevisehMailContentSize(parent, 96);
        }
        // Remaining rows are added 0.1 seconds later, after the first five.
        StartCoroutine(update1());
    }
    IEnumerator update1(){
        yield return new WaitForSeconds(0.1f);
        for (int i = 5; i < list.Count; i++)
        {
            addItem("Prefabs/UI/chengjiu/chengjiuObj", parent, list[i].Id, list[i].Type, list1[i]);
            RevisehMailContentSize(parent, 96);
        }
    }
    public void addItem(string path, Transform parent, int id, int type, int index){
        GameObject obj = Instantiate(Resources.Load(path)) as GameObject;
        obj.transform.SetParent(parent);
        obj.GetComponent<RectTransform>().localScale = Vector3.one;
        obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
        // chengjiuObjScript parses this name back into its data index.
        obj.name = index.ToString();
        chengjiuData data = GameData.Instance.chengjiuObj.dataArray[index];
        // Sprite slot is type - 1, so type 3 uses slot 2; type 0 uses slot 18.
        if (type != 0)
        {
            obj.transform.GetChild(0).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[type - 1];
        }
        else
        {

            obj.transform.GetChild(0).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[18];
        }
        obj.transform.GetChild(1).GetComponent<Text>().text = data.Info;
        int jindu = AchievementManager.Instant.getProgress()[type];
        if (jindu > data.Xuqiu)
        {
            jindu = data.Xuqiu;
        }

        // Type 10 is shown as done or not done: 1/1 or 0/1.
        if (type == 10)
        {
            if (AchievementManager.Instant.getProgress()[type] >= data.Xuqiu)
            {
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "1/1";
            }
            else
            {
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "0/1";
            }
        }
        else
        {
            // Caps the display; progress 12 with Xuqiu 10 shows 10/10.
            if (AchievementManager.Instant.getProgress()[type] > data.Xuqiu)
            {
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = data.Xuqiu + "/" + data.Xuqiu;
            }
            else{
                obj.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = AchievementManager.Instant.getProgress()[type] + "/" + data.Xuqiu;
            }
        }
        obj.transform.GetChild(3).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.jiangliIcon[data.Jianglitype];
        obj.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "x" + data.Jianglinum;
        // Child 4 is shown when the entry is claimable, child 5 when it is unfinished (except
        // types 8 and 12), and child 6 when it is already claimed.
        if (AchievementManager.Instant.getRecive()[index] == 0)
        {
            if (AchievementManager.Instant.getProgress()[type] >= data.Xuqiu)
            {
                obj.transform.GetChild(4).gameObject.SetActive(true);
            }
            else
            {
                if (data.Type != 8 && data.Type != 12)
                {
                    obj.transform.GetChild(5).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            obj.transform.GetChild(6).gameObject.SetActive(true);
        }
       
    }
    private  void RevisehMailContentSize(Transform Content, float height)
    {
        // Keeps the width and adds height to the current rect height.
        Content.GetComponent<RectTransform>().sizeDelta = new Vector2(Content.GetComponent<RectTransform>().rect.width, Content.GetComponent<RectTransform>().rect.height + height);
    }
	#region 按钮
	public void close(){
		transform.GetComponent<ButtonCall> ().CloseThisWindow ();
	}
    public void openShop(int id){
        // IDs 0 and 1 open shop tabs; IDs 2 and 3 call openShezhi with 1 and 0.
        switch (id)
        {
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
    public  void openLibao(int id){
        GameData.openLibao(id);
    }
	#endregion
}
