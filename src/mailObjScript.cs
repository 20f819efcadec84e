/*
 * Handles a tap on one mail row whose name is its index in EmailManage.Instant.emailList. Mail
 * that is already open is shown at once; otherwise an OpenEmail request is sent.
 */
using UnityEngine;
using UnityEngine.UI;

public class mailObjScript : MonoBehaviour
{
    private int id;
	// Use this for initialization
	void Start ()
    {
        id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    public void open()
    {
        if (EmailManage.Instant.emailList[id].isOpenMail())
        {
            openOK(id);
        }
        else
        {
            Debug.Log("id==============" + id);
            StartCoroutine(MyHttp.Instance.OpenEmail(EmailManage.Instant.emailList[id].mid));
        }
    }
    public void openOK(int id)
    {
        ContentCtr.Instance.openMailInfo(id);
        // Finds the row named id and swaps its icon to youjianIcon[1]; a row whose name does not
        // parse as an integer throws.
        for (int i = 0; i < ContentCtr.Instance.MailContent.childCount; i++)
        {
            if(int.Parse(ContentCtr.Instance.MailContent.GetChild(i).name) == id)
            {
                ContentCtr.Instance.MailContent.GetChild(i).GetChild(0).GetComponent<Image>().sprite = ContentCtr.Instance.youjianIcon[1];
                break;
            }
        }
    }
}
