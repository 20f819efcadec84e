/*
 * Shows one list entry: two rows of star sprites, how many overlay stars are lit, a name, and a
 * deployed badge that pops in when set. The object's numeric name is read as its id in Start. That
 * id is passed to tuoluolingjianScript when the entry is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

public class tuoluoObjScript : MonoBehaviour {
    private Transform mTransform;
    private int id;
    public Image bg;//背景陀螺
    public Image kuang;//选中框
    public Image[] xx;//星星
    public Image[] xx1;
    public Text tuoluoName;//陀螺名字
    public GameObject yichuzhan;
    // Use this for initialization
    void Start () {
        mTransform = transform;
     
        // The object's name must be an integer, because it becomes the id reported by xuanzhong.
        id = int.Parse(mTransform.name);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /**
    * 设置每个陀螺初始状态
    * star升星等级
    * lv等级
    * name陀螺名字
    * 是否已出战
    */
    public void init(int  star, int lv, string name,bool chuzhan)
    {
        for(int i = 0; i < xx.Length; i++)
        {
            xx[i].sprite = GameData.Instance.xingxing_Xiao[star];
            // The overlay row uses the sprite three slots after the base row's. For star 1 that
            // reads slots 1 and 4, so star + 3 must stay inside the array.
            xx1[i].sprite = GameData.Instance.xingxing_Xiao[star+3];
        }
        for(int j = 0; j < xx.Length; j++)
        {
            // Only the first lv overlay stars show. lv 2 lights two, lv 0 lights none, and an lv
            // at or above the row length lights them all.
            if(j < lv)
            {
                xx1[j].gameObject.SetActive(true);
            }
            else
            {
                xx1[j].gameObject.SetActive(false);
            }
        }
        tuoluoName.text = name;
        yichuzhan.SetActive(chuzhan);
        if(chuzhan)
        {
            chuzhan1();
        }
        
    }
    /**点击选中的陀螺 */
    public void xuanzhong()
    {
        tuoluolingjianScript.Instance.xuanzhongTuoluo(mTransform.gameObject,id,true,false);
    }
    //已出战动画
    public void chuzhan1()
    {
        // The badge starts at triple size and shrinks to normal in 0.3 s; stop() kills this tween.
        yichuzhan.GetComponent<RectTransform>().localScale = new Vector2(3, 3);
        yichuzhan.GetComponent<RectTransform>().DOScale(1, 0.3f);
    }

    public void stop()
    {
        yichuzhan.GetComponent<RectTransform>().DOKill();
    }
    
}
