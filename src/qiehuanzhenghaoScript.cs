/*
 * Controls the switch-account and forgot-password windows and the login attempt. The single
 * instance is set in Awake, or found in the scene on first access to Instance. Each window is
 * shown by activating its panel and calling openObj on the openErjicaidan component of the panel's
 * first child. denglu starts MyHttp's login coroutine, and dengluOK is the method that takes the
 * resulting LoginData.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class qiehuanzhenghaoScript : MonoBehaviour
{
    private static qiehuanzhenghaoScript _instance;//实例
    public static qiehuanzhenghaoScript Instance {
        get {
            // Lazy lookup covers the case where Instance is read before Awake has run.
            if (_instance == null)
                _instance = FindObjectOfType<qiehuanzhenghaoScript>();
            return _instance;
        }
    }
    public GameObject qiehuanzhanghaoPanel;
    public GameObject wangjimimaPanel;

    public Text nichengText;

    public Text zhanghaoText;
    public Text mimaText;

    // Use this for initialization
    public void Awake()
    {
        _instance = this;
    }
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
    }

    /**打开切换账号的窗口*/
    public void openQiehuanzhanghao() {
        Music.Instance().playSound("SureButton");
        qiehuanzhanghaoPanel.SetActive(true);

        qiehuanzhanghaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
    }
    /**关闭切换账号的窗口*/
    public void closeQiehuanzhanghao() {
        // Only calls closeObj. Unlike closeWangjimima, it plays no sound and does not deactivate
        // the panel itself.
        qiehuanzhanghaoPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }
    /**打开忘记密码的窗口*/
    public void openWangjimima() {
        Music.Instance().playSound("SureButton");
        wangjimimaPanel.SetActive(true);

        wangjimimaPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
    }
    /**关闭忘记密码的窗口*/
    public void closeWangjimima() {
        Music.Instance().playSound("CloseButton");
        wangjimimaPanel.SetActive(false);

        wangjimimaPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    /**登陆*/
    public void denglu() {
        Music.Instance().playSound("SureButton");
        // Both the account and the password must be non-null and non-empty. Otherwise a tip asks
        // the user to enter them correctly.
        if (zhanghaoText.text != null && !zhanghaoText.text.Equals(string.Empty) 
            && mimaText.text != null && !mimaText.text.Equals(string.Empty))
        {
            // An account containing a word flagged by MinGanCi is refused before any request is
            // sent.
            if (MinGanCi.Instant.isMinGan(zhanghaoText.text))
            {
                MyTips.Instance.openTips("账号存在敏感字，无法使用");
                return;
            }
            StartCoroutine(MyHttp.Instance.UserLogin(zhanghaoText.text, mimaText.text));
        }
        else {
            MyTips.Instance.openTips("请正确输入账号密码");
        }
    }

    /// <summary>
    /// Closes the switch-account window, shows the account name, or a fixed placeholder when it is
    /// null or empty, and then tells StartHUDControl that login succeeded.
    /// </summary>
    public void dengluOK(LoginData data) {
        closeQiehuanzhanghao();
        if (data.account == null || data.account.Length < 1) {
            nichengText.text = "无账号";
        }
        else
        {
            nichengText.text = data.account;
        }
        StartHUDControl.Instance.dengluOK();
    }
}
