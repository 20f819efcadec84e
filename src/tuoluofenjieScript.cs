/*
 * A confirmation window for breaking down the entry currently returned by
 * tuoluolingjianScript.getTuoluo(). queding refuses when that entry's isplay is 1, and otherwise
 * sends a delete request carrying its computed power. fenjieOK clears and rebuilds the list from
 * BagManage, updates the count label, and adds the shown price to gold. It then closes the window
 * and resets the 3D view.
 */
using UnityEngine;
using UnityEngine.UI;

public class tuoluofenjieScript : MonoBehaviour {
    private static tuoluofenjieScript _instance;
    public Text price;
    public static tuoluofenjieScript Instance
    {
        get
        {
            // If no instance has woken yet, the scene copy is looked for.
            if (_instance == null)
            {
                _instance = FindObjectOfType<tuoluofenjieScript>();
            }
            return _instance;
        }
    }
    public void Awake()
    {
        // Awake overwrites any earlier reference, so the most recently woken copy is the one
        // Instance returns.
        _instance = this;
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /*设置金币数量*/
    public void setPrice(int num)
    {
        // fenjieOK parses this text back as the gold amount, so setPrice must run before it with a
        // value that parses.
        price.text = num.ToString();
    }
    /**确定 */
    public void queding()
    {
        if (tuoluolingjianScript.Instance.getTuoluo().isplay != 1)
        {
            int power = LobbyHUDControl.Instance.getPower(tuoluolingjianScript.Instance.getTuoluo().advance, 
                tuoluolingjianScript.Instance.getTuoluo().gyrolevel,tuoluolingjianScript.Instance.getTuoluo().skinData);
            // The owner's id, the entry's id and its power go into the request, which runs as a
            // coroutine on this window.
            StartCoroutine(MyHttp.Instance.DeleteToupie(LoginManage.Instant.loginData.suid, tuoluolingjianScript.Instance.getTuoluo().iuid,power));
        }
        else
        {
            MyTips.Instance.openTips("无法分解已出战的陀螺");
        }
    }
    /**分解成功 */
    public void fenjieOK()
    {
        tuoluolingjianScript.Instance.list.Clear();
        // Destroy only takes effect at the end of the frame, so childCount stays fixed and every
        // old child is visited.
        for (int i = 0; i < tuoluolingjianScript.Instance.tuoluoPrefabsParent.childCount; i++)
        {
            Destroy(tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetChild(i).gameObject);
        }
        // The container's height is reset to zero while its width is kept, before the entries are
        // added back one per bag item.
        tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetComponent<RectTransform>().rect.width, 0);
        for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++)
        {
            tuoluolingjianScript.Instance.addTuoluoPrefabs(i);
        }
        tuoluolingjianScript.Instance.yongyouNum.text = "已拥有" + BagManage.Instant.ToupieListCount() + "个";
        tuoluolingjianScript.Instance.openTuoluoOK();
        // The price shown in the window is the amount handed to Gold.setGold.
        Gold.Instance.setGold(int.Parse(price.text));
        GetComponent<ButtonCall>().CloseThisWindow();
        tuoluolingjianScript.Instance.setTuoluo3d(0);
        MyTips.Instance.openTips("分解成功");
    }

    //关闭舞台
    public void close() {
        // Closing resets the 3D view to 0, the same as a successful breakdown does.
        tuoluolingjianScript.Instance.setTuoluo3d(0);
    }
}
