/*
 * Drives a mailbox panel. It lists the entries of EmailManage.Instant.emailList as prefab rows,
 * keeps the scroll content's height in step with the row count, and opens a detail window for one
 * mail. Start sets the static Instance and then calls updata, which destroys the old rows and
 * calls AddMailItem for each mail, growing the content by 96 per row. Rows are named by their list
 * index, and openMailInfo takes that same index to fill the window built by NewWindow. The
 * LobbyHUDControl slot 4 marker is cleared at the start of updata and set again by any unopened
 * mail.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class ContentCtr : MonoBehaviour
{
    /// <summary>
    /// Parent of the row objects. Its RectTransform height is rebuilt from zero in updata and
    /// changed by the two size helpers.
    /// </summary>
    public Transform MailContent;
    public static ContentCtr Instance;
    public Sprite[] youjianIcon;
    public GameObject wuyoujian;
    public GameObject[] wangluo;
    public GameObject shouchongButton;
    public GameObject zhanshenButton;
    public GameObject mailInfoObj;
    // Use this for initialization
    void Start()
    {
        // Every wangluo object is hidden, then only the one at GameData.xinhaoID is shown, so that
        // index must lie inside the array.
        for (int i = 0; i < wangluo.Length; i ++)
        {
            wangluo[i].SetActive(false);
        }
        wangluo[GameData.xinhaoID].SetActive(true);
        if (GameData.shouchonglibao > 0)
        {
            shouchongButton.SetActive(false); 
        }
        if (GameData.zhanshenlibao > 0)
        {
            zhanshenButton.SetActive(false);
        }
        // Instance is set before updata runs, so anything reached during the list build can
        // already use ContentCtr.Instance.
        Instance = this;
        updata();
    }

    public void updata()
    {
        // Cleared first so that the marker ends up on only if AddMailItem meets at least one
        // unopened mail.
        LobbyHUDControl.Instance.setHongdian(4, false);
        // Destroy takes effect at the end of the frame, so childCount stays the same during this
        // loop and every index still points at an old row.
        for (int i = 0; i < MailContent.childCount; i++)
        {
            Destroy(MailContent.GetChild(i).gameObject);
        }
        //清空邮件列表
        MailContent.GetComponent<RectTransform>().sizeDelta = new Vector2(MailContent.GetComponent<RectTransform>().rect.width, 0);
        // Walks the list from its last entry to its first, so the last mail is instantiated first.
        // Each row adds 96 to the content height, so three mails give 288.
        for (int i = EmailManage.Instant.emailList.Count - 1; i >= 0; i--)
        {
            //添加UI
            AddMailItem("Prefabs/UI/youjian/mailObj", MailContent, i);

            RevisehMailContentSize(MailContent, 96);
        }
        // The wuyoujian object is shown only when the list is empty.
        if (EmailManage.Instant.emailList.Count > 0)
        {
            wuyoujian.SetActive(false);
        }
        else
        {
            wuyoujian.SetActive(true);
        }

    }

    /// <summary>
    /// Builds one row for emailList[id]: an icon chosen by opened state, title and time text, and
    /// up to two attachment badges. id must be a valid list index.
    /// </summary>
    public void AddMailItem(string path,Transform parent,int id)
    {

            
        GameObject effect = (GameObject)GameObject.Instantiate(Resources.Load(path));
        effect.transform.SetParent(parent);
        effect.GetComponent<RectTransform>().localScale = Vector3.one;
        effect.GetComponent<RectTransform>().localPosition = Vector3.zero;
        // The row's name carries its list index so the row can be matched back to emailList.
        effect.name = id.ToString();
        EmailData data = EmailManage.Instant.emailList[id];
        // An unopened mail gets the first youjianIcon sprite and turns the slot 4 marker on; an
        // opened mail gets the second sprite.
        if (!data.isOpenMail())
        {
            LobbyHUDControl.Instance.setHongdian(4, true);
            effect.transform.GetChild(0).GetComponent<Image>().sprite = youjianIcon[0];
        }
        else
        {
            effect.transform.GetChild(0).GetComponent<Image>().sprite = youjianIcon[1];
           
        }
        effect.transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        effect.transform.GetChild(1).GetComponent<Text>().text = data.account;
        effect.transform.GetChild(2).GetComponent<Text>().text = data.getEmailTime();
        // Badge children 3 and 4 start hidden and are shown only by a matching attachment below.
        effect.transform.GetChild(3).gameObject.SetActive(false);
        effect.transform.GetChild(4).gameObject.SetActive(false);
        // Badges are filled only when adjunctType is 0 and an attachment list exists.
        if (data.adjunctType == 0 &&data.GetAccessory()!=null)
        
        {
            for (int i = 0; i < data.GetAccessory().Count; i++)
            {
                    
           
                // Child i + 3 is placed at x = 192 - 62·i, so the first badge sits at 192 and the
                // second at 130. The bound check skips any index past the row's last child.
                if (i + 3 < effect.transform.childCount)
                    effect.transform.GetChild(i+3).rectTransform().anchoredPosition = new Vector2(192 -i*62, effect.transform.GetChild(i + 3).rectTransform().anchoredPosition.y);
                // Element 0 of an entry picks the badge and element 2 is the amount shown. Type 10
                // fills child 4, type 11 fills child 3, and any other type shows nothing.
                switch (data.GetAccessory()[i][0])
                {
               
                    case 10:
                        effect.transform.GetChild(4).gameObject.SetActive(true);
                        effect.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = data.GetAccessory()[i][2].ToString();
                        break;
                    case 11:
                        effect.transform.GetChild(3).gameObject.SetActive(true);
                        effect.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = data.GetAccessory()[i][2].ToString();
                        break;
                 
                }
            }
        }
      
      
    }
    /// <summary>
    /// Grows the content by height and keeps its current width; updata passes 96 per row.
    /// </summary>
    void RevisehMailContentSize(Transform Content,float height)
    {
        Content.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Content.GetComponent<RectTransform>().rect.width,
            Content.GetComponent<RectTransform>().rect.height + height);
    }
    /// <summary>
    /// Shrinks MailContent by height with the same width-keeping update, the reverse of
    /// RevisehMailContentSize.
    /// </summary>
    public void SubtractiveMailContentSize(float height)
    {
        MailContent.GetComponent<RectTransform>().sizeDelta =
            new Vector2(MailContent.GetComponent<RectTransform>().rect.width,
            MailContent.GetComponent<RectTransform>().rect.height - height);
    }
    /// <summary>
    /// Opens the detail window for emailList[id] and fills it in; the window object is also kept in
    /// mailInfoObj.
    /// </summary>
    public void openMailInfo(int id)
    //open邮件详细信息
    {
        Debug.Log("id============aaaaaaaaaaaaaaa==========="+id);
        mailInfoObj = NewWindow("Prefabs/UI/youjian/GetMail", 1);
        EmailData data = EmailManage.Instant.emailList[id];
        mailInfoObj.GetComponent<mailInfoScript>().data = data;
        // topTypeSprite is indexed by mailType, so it needs an entry for each type in use.
        mailInfoObj.GetComponent<mailInfoScript>().top.sprite = mailInfoObj.GetComponent<mailInfoScript>().topTypeSprite[data.mailType];
        mailInfoObj.GetComponent<mailInfoScript>().biaoti.text = data.account;
        mailInfoObj.GetComponent<mailInfoScript>().info.text = data.content;
        // All fujian slots are hidden first, and slot i is then shown for attachment i, so a mail
        // must not have more attachments than there are slots.
        for (int i = 0; i < mailInfoObj.GetComponent<mailInfoScript>().fujian.Length; i ++)
        {
            mailInfoObj.GetComponent<mailInfoScript>().fujian[i].gameObject.SetActive(false);
        }
        //附件属性显示
        if (data.GetAccessory() != null)
        {
            for (int i = 0; i < data.GetAccessory().Count; i++)
            {
                mailInfoObj.GetComponent<mailInfoScript>().fujian[i].gameObject.SetActive(true);
                switch (data.GetAccessory()[i][0])
                {
                    case 10://金币
                        mailInfoObj.GetComponent<mailInfoScript>().fujian[i].sprite = GameData.Instance.jiangliIcon[0];
                        break;
                    case 11://钻石
                        mailInfoObj.GetComponent<mailInfoScript>().fujian[i].sprite = GameData.Instance.jiangliIcon[1];
                        break;
                }
                mailInfoObj.GetComponent<mailInfoScript>().fujianNum[i].text = data.GetAccessory()[i][2].ToString();
            }
        }
        mailInfoObj.GetComponent<mailInfoScript>().fajianren.text = data.addresser;
        mailInfoObj.GetComponent<mailInfoScript>().time.text = data.adddate;
        // The buttons depend on mailType and attachments. With no attachments, or with a non-zero
        // adjunctType (positive for type 2), the delete button shows; with attachments and
        // adjunctType 0 the claim button shows instead. Types 0 and 2 move the shown button to x =
        // 0, type 1 leaves positions alone and adds the reply button, and any other type shows no
        // button.
        switch (data.mailType)
        {
            case 0://系统邮件
                if (data.GetAccessory() == null)
                {
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition = new Vector2(0, mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition.y);
                }
                else if (data.adjunctType == 0)
                {

                    mailInfoObj.GetComponent<mailInfoScript>().lingquButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().lingquButton.rectTransform.localPosition = new Vector2(0, mailInfoObj.GetComponent<mailInfoScript>().lingquButton.rectTransform.localPosition.y);
                }
                else
                {
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition = new Vector2(0, mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition.y);
                }
                break;
            case 1://玩家邮件
                if (data.GetAccessory() == null)
                {
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().huifuButton.gameObject.SetActive(true);
                }
                else if(data.adjunctType == 0)
                {
                    mailInfoObj.GetComponent<mailInfoScript>().lingquButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().huifuButton.gameObject.SetActive(true);
                }
                else
                {
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().huifuButton.gameObject.SetActive(true);
                }
                break;
            case 2://系统推送
                if (data.GetAccessory() == null || data.adjunctType > 0)
                {
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition = new Vector2(0, mailInfoObj.GetComponent<mailInfoScript>().shanchuButton.rectTransform.localPosition.y);
                }
                else
                {
                    mailInfoObj.GetComponent<mailInfoScript>().lingquButton.gameObject.SetActive(true);
                    mailInfoObj.GetComponent<mailInfoScript>().lingquButton.rectTransform.localPosition = new Vector2(0, mailInfoObj.GetComponent<mailInfoScript>().lingquButton.rectTransform.localPosition.y);
                }
                break;
        }
    }
    /// <summary>
    /// Instantiates the prefab at path under LobbyHUDControl.Instance.parent, stretched to fill it,
    /// and returns it. type is passed to the prefab's ButtonCall.
    /// </summary>
    public GameObject NewWindow( string path,int type)
    {
        GameObject effect = (GameObject)GameObject.Instantiate(Resources.Load(path));
        effect.transform.parent = LobbyHUDControl.Instance.parent;
        effect.transform.localScale = new Vector3(1, 1, 1);
        // Zero offsets make the RectTransform fill its parent exactly when its anchors are
        // stretched.
        effect.GetComponent<RectTransform>().offsetMin = Vector2.zero;
        effect.GetComponent<RectTransform>().offsetMax = Vector2.zero;
        effect.GetComponent<RectTransform>().localPosition = Vector3.zero;
        effect.GetComponent<ButtonCall>().setWindowType(type);
        // For a positive type, openObj is called on the openErjicaidan1 of the window's first
        // child, which that child must carry.
        if (type > 0)
        {
            effect.transform.GetChild(0).GetComponent<openErjicaidan1>().openObj();
        }

        return effect;
    }
    /// <summary>
    /// Only opens the QueRenShanChu prefab as a type 1 window; the returned object is not used
    /// here.
    /// </summary>
    public void yijianshanchu()
    {
        GameObject effect = NewWindow("Prefabs/UI/youjian/QueRenShanChu", 1);
    }
    public void yijianlingqu()
    {
        Debug.Log("一键领取");
    }
    /// <summary>
    /// Ids 0 and 1 open the shop on the matching page, while 2 and 3 call openShezhi with 1 and 0.
    /// Any other id does nothing.
    /// </summary>
    public void openShop(int id)
    {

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
    /// <summary>
    /// Passes id unchanged to GameData.openLibao.
    /// </summary>
    public void openLibao(int id)
    {
        GameData.openLibao(id);
    }
}
