using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mail detail panel. Each action uses the mid or sender data of the mail currently set in data.
/// </summary>
public class mailInfoScript : MonoBehaviour {

    public EmailData data;

    //队名 0普通 1精英 2神迹
    public Sprite[] topTypeSprite;
    public Image top;
    
    public Text biaoti;
    public Text info;
    public Image[] fujian;
    public Text[] fujianNum;
    public Text fajianren;
    public Text time;
    public Image lingquButton;
    public Image huifuButton;
    public Image shanchuButton;

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void lingqu()
    {
        StartCoroutine(MyHttp.Instance.GetEmailAward(data.mid));
    }
    /// <summary>
    /// 回复
    /// </summary>
    public void huifu()
    {
        GameObject obj = ContentCtr.Instance.NewWindow("Prefabs/UI/youjian/SendMail", 1);
        // Fills the new mail form with the original sender as the recipient.
        obj.GetComponent<sendMailScript>().setName(data.addresser, data.sendersuid);
    }
    /// <summary>
    /// 删除
    /// </summary>
    public void shanchu()
    {
        StartCoroutine(MyHttp.Instance.DeleteEmail(data.mid));
    }
}
