/*
 * Acts as the client side of the game's HTTP API. Most methods build a LitJson object from MyData
 * or LoginManage state, append its JSON text to a base URL from HttpDelegate.MySrvicesUrl and hand
 * the GET request to HttpUtility.OnGetData with a MyHttpCallback handler. A few flows (guest
 * login, account binding, player info, cached chip purchase and card use) poll a WWW themselves
 * under a countdown and apply the response to LoginManage, BagManage, the socket clients and UI
 * scripts. It also checks file versions and downloads queued files into FrameworkInit.downPath,
 * loads and caches head images, and runs a self-rescheduling ping loop that sets the signal
 * indicator.
 */
using UnityEngine;
using System;
using System.Collections;
using LitJson;
using System.Collections.Generic;
using System.IO;


/// <summary>
/// Http请求模块
/// </summary>
public class MyHttp : MonoBehaviour
{
    /// <summary>
    /// Singleton reference assigned in Awake; if several instances exist, the last one to wake
    /// wins. VistorLoginResponse starts the ping loop through it.
    /// </summary>
    public static MyHttp Instance;
    public static int a;
    #region 后台版本控制
    /// <summary>
    /// Used twice: as the JSON key that carries the current file version in getVer_FH, and as the
    /// PlayerPrefs key under which the last fully downloaded file version is stored.
    /// </summary>
    public const string GAME_FILEOLDVER = "oldVer";
    public const string GAME_VER = "gameVer";
    /// <summary>
    /// Server file version read in getVerCallBack. It is committed to GameData.oldVer and
    /// PlayerPrefs only after getFile has emptied the download queue.
    /// </summary>
    private string st_newVer = string.Empty;

    /// <summary>
    /// One downloadable file from the server's fileVOs list: id is sent to the download URL and
    /// name becomes the local file name under FrameworkInit.downPath.
    /// </summary>
    private class DownFile
    {
        public int id { get; set; }
        public string name { get; set; }
    }
    #endregion
    /// <summary>
    /// Download queue shared by every instance because it is static. getVerCallBack appends to the
    /// tail and getFile always takes the head entry, so files are fetched one at a time in server
    /// order.
    /// </summary>
    private static List<DownFile> downFile = new List<DownFile>();

    private bool isDownLoadHeadOver = true;

    #region 框架方法

    /// <summary>
    /// Publishes this component as Instance so that static callers and callbacks can reach it.
    /// </summary>
    public void Awake()
    {
        Instance = this;
    }

    public void Start()
    {
    }

    /// <summary>
    /// Builds a device and identity payload from MyData plus fixed field values. The device model
    /// has spaces replaced by '*', so a model string "ABC X1" is sent as "ABC*X1".
    /// </summary>
    private JsonData init()
    {
        JsonData json = new JsonData();
        json["gameUid"] = MyData.gameUid;
        json["channelUid"] = MyData.gameCid;
        json["gameVer"] = MyData.gameVer;
        json["iccid"] = "iccid";
        json["imei"] = "0000000000000";
        json["imsi"] = "1111111111111";
        json["carrier"] = "0";
        json["osVersion"] = "5.0";
        json["model"] = SystemInfo.deviceModel.Replace(' ', '*');
        json["mac"] = "xxxxxxxxxxxxx";
        json["ip"] = "192.168.1.1";
        json["androidid"] = "192.168.1.1";
        json["brand"] = "192.168.1.1";
        json["uid"] = "桌面测试Alex";
        return json;
    }

    #endregion

    /// <summary>
    /// 注册账号
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetRegister()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        // The register URL is the base URL followed directly by the text from
        // PhoneData.getPhoneData(), not by a JSON object; the reply is handled by
        // MyHttpCallback.GetRegisterCallBack.
        string url = HttpDelegate.MySrvicesUrl.mRegisterUrl + PhoneData.getPhoneData();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetRegisterCallBack, true));
    }

    /// <summary>
    /// Fills a caller-supplied object with the common identity fields. Clear runs first so fields
    /// from an earlier request are dropped when an object is reused. This builder sends the channel
    /// under "channel", while SetJsonData sends it under "channeled", so endpoints built from the
    /// two get different field names.
    /// </summary>
    public void setInitMyJsonData(JsonData json)
    {
        json.Clear();
        json["uid"] = MyData.myUid;
        json["gameUid"] = MyData.gameUid;
        json["channel"] = MyData.gameCid;
        json["gameVer"] = MyData.gameVer;
        json["merchant"] = MyData.merchant;
    }
    /// <summary>
    /// Returns a new base payload (uid, appName from gameUid, channeled from gameCid, version from
    /// gameVer). Most request builders below start from it and add their own fields.
    /// </summary>
    public JsonData SetJsonData()
    {
        JsonData json = new JsonData();
        json["uid"] = MyData.myUid;
        json["appName"] = MyData.gameUid;
        json["channeled"] = MyData.gameCid;
        json["version"] = MyData.gameVer;
        return json;
    }
    /// <summary>
    /// 获取服务器时间
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetSeverTime()
    {
        // Only the bare URL is requested; no payload is appended.
        string url = HttpDelegate.MySrvicesUrl.mSeverTimeUrl;
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetSeverTimeCallBack, true));
    }

    /// <summary>
    /// 游客随机登录
    /// </summary>
    /// <returns></returns>
    public IEnumerator VistorLogin()
    {
        if (!HttpTool.CheckNetReachable())
        {
            Debug.LogError(string.Format("[网络无法连接！]"));
            yield return null;
        }
        // Shows the waiting overlay. Each branch after the request (timeout, HTTP error, success)
        // closes it again through closeDengdai.
        Shop.Instance.openDengdai();

        JsonData json = SetJsonData();

        // The JSON text is appended to the URL as it is; no encoding step is applied here.
        string url = HttpDelegate.MySrvicesUrl.mLoginUrl + json.ToJson();
        Debug.LogError("登录地址=>" + url);
        WWW www = new WWW(url);
        // The request is polled every 0.5 s against a 15 s budget, which allows at most 30 polls.
        // When the budget runs out the WWW is disposed, the retry dialog opens, the overlay closes
        // with 0 and the coroutine ends.
        float timer = 15f;
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.5f);
            timer -= .5f;
            if (timer <= 0)
            {
                www.Dispose();
                Debug.LogError(string.Format("连接超时."));
                StartHUDControl.Instance.openChongshi();
                Shop.Instance.closeDengdai(0);
                yield break;
            }
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("[Http请求错误：Error={0}]", www.error));
            StartHUDControl.Instance.openChongshi();
            Shop.Instance.closeDengdai(0);
            yield return null;
        }
        else
        {
            // The overlay closes before parsing, so the failure branches of VistorLoginResponse
            // close it a second time with their own argument.
            Shop.Instance.closeDengdai(0);

            VistorLoginResponse(www);
        }
    }

    #region 游客登录
	/// <summary>
	/// 游客登录
	/// </summary>
    private void VistorLoginResponse(WWW www)
    {
        // Decodes the body as UTF-8 and reads code, data, context and rest. A missing key or a
        // non-numeric code throws and lands in the catch, which only logs and closes the overlay
        // with 1; the retry dialog opens only on a non-zero code.
        string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
        Debug.Log(string.Format("[游客登录返回信息:{0}]", str_MailData));
        try
        {
            JsonData jsonData = JsonMapper.ToObject(str_MailData);
            HttpResponse response = new HttpResponse();
            response.code = int.Parse(jsonData["code"].ToString());
            response.data = jsonData["data"].ToString();
            response.context = jsonData["context"].ToString();
            // rest is kept as JSON text (ToJson) because it is later deserialized into LoginData;
            // data and context are plain strings.
            response.rest = jsonData["rest"].ToJson();
            if (response.code == 0)
            {
                // data and context each carry "host:port", for the battle server and the online
                // server. For example "gamehost:7001" splits into address "gamehost" and port
                // 7001. Only the first two parts are read, and a value without ':' throws
                // IndexOutOfRangeException, which the catch handles.
                string[] battleStrArray = response.data.ToString().Split(':');
                string battleAddress = battleStrArray[0];
                string battlePort = battleStrArray[1];
                string[] onlineStrArray = response.context.ToString().Split(':');
                string onlineAddress = onlineStrArray[0];
                string onlinePort = onlineStrArray[1];
                // The battle address is stored on BattleManage and is also used straight away to
                // initialise the battle TCP client.
                BattleManage.Instant.battleAddress = new BattleAddress(battleAddress, int.Parse(battlePort));
                SocketAddress battleSocketAddress = new SocketAddress(battleAddress, int.Parse(battlePort));
                SocketManage.battleClient.InitTcpClient(battleSocketAddress);
                // Login data is stored before the online client is set up, so later requests that
                // read LoginManage.Instant.loginData.suid have it.
                LoginManage.Instant.SetLoginData(JsonMapper.ToObject<LoginData>(jsonData["rest"].ToJson()));
                
                Debug.Log("登录信息" + LoginManage.Instant.loginData.ToString());
                SocketAddress onlineSocketAddress = new SocketAddress(onlineAddress, int.Parse(onlinePort));
                // The online client is only initialised here. onlineStart connects it one second
                // later.
                SocketManage.onlineClient.InitTcpClient(onlineSocketAddress);

                // These start two coroutines: the delayed online connect and the ping loop to the
                // online host. The ping loop reschedules itself, so every successful guest login
                // adds one more loop that runs until this object stops.
                StartCoroutine(onlineStart());
                Instance.StartCoroutine(Instance.PingServers(onlineAddress));

                // The account-switch screen is told about the login only if it currently exists.
                if (qiehuanzhenghaoScript.Instance != null)
                {
                    qiehuanzhenghaoScript.Instance.dengluOK(LoginManage.Instant.loginData);
                }
            }
            else
            {

                // Any non-zero code is treated as a login failure: the error is logged, the retry
                // dialog opens and the overlay closes.
                Debug.LogError(string.Format("[游客登录返回信息失败！]"));
                StartHUDControl.Instance.openChongshi();
                Shop.Instance.closeDengdai(0);
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError(string.Format("[游客登录返回信息失败，Error={0}]", ex.Message));
            Shop.Instance.closeDengdai(1);
        }
    }


    /// <summary>
    /// Waits one second and then connects the online socket. It relies on InitTcpClient having
    /// already been called with the address from the login response.
    /// </summary>
    IEnumerator onlineStart()
    {
        yield return new WaitForSeconds(1f);
        SocketManage.onlineClient.StartConnect();
    }

    #endregion


    #region 输入帐号密码登录
	/// <summary>
	/// 输入帐号密码登录
	/// </summary>
    public IEnumerator UserLogin(string account, string passwold)
    {
        // Closes the current online connection before the new account logs in. The account and
        // password travel inside the URL's JSON, and the reply goes to
        // MyHttpCallback.UserLoginUrlCallBack.
        SocketManage.onlineClient.CloseClient();
        JsonData json = SetJsonData();
        json["account"] = account;
        json["passwold"] = passwold;
        string url = HttpDelegate.MySrvicesUrl.mUserLoginUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.UserLoginUrlCallBack, true));
    }

    /// <summary>
    /// Parses an account login reply. Code 0 means success, 1 shows an "account does not exist"
    /// tip, 2 shows a "wrong password" tip, and any other code opens the retry dialog. A parse
    /// failure shows an "account info invalid" tip.
    /// </summary>
    private void UserLoginResponse(WWW www)
    {
        string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
        Debug.Log(string.Format("[用户登录返回信息:{0}]", str_MailData));

        try
        {
            JsonData jsonData = JsonMapper.ToObject(str_MailData);
            HttpResponse response = new HttpResponse();
            response.code = int.Parse(jsonData["code"].ToString());
            response.data = jsonData["data"].ToString();
            response.context = jsonData["context"].ToString();
            response.rest = jsonData["rest"].ToString();
            if (response.code == 0)
            {
                // Unlike the guest reply, data here is the bare battle host and context is the
                // port number on its own, and only the battle client is initialised.
                SocketAddress ss = new SocketAddress(response.data.ToString(), int.Parse(response.context.ToString()));
                SocketManage.battleClient.InitTcpClient(ss);
                LoginManage.Instant.SetLoginData(JsonMapper.ToObject<LoginData>(jsonData["rest"].ToJson()));
                Debug.Log(LoginManage.Instant.loginData.ToString());
                if (qiehuanzhenghaoScript.Instance != null)
                {
                    qiehuanzhenghaoScript.Instance.dengluOK(LoginManage.Instant.loginData);
                }
            }
            else if (response.code == 1)
            {
                MyTips.Instance.openTips("账号不存在");
            }
            else if (response.code == 2)
            {
                MyTips.Instance.openTips("密码错误");
            }
            else
            {
                StartHUDControl.Instance.openChongshi();
            }
        }
        catch (Exception e)
        {
            MyTips.Instance.openTips("账号信息有误");
            Debug.LogError("用户登录信息有误,Error = " + e.Message);
        }
    }
    #endregion


    #region 绑定账号
	/// <summary>
	/// 绑定账号
	/// </summary>
    public IEnumerator BindingAccount(string suid, string account, string passwold)
    {
        // Sends the binding request and polls it against a 5 s budget (10 polls). On a timeout or
        // HTTP error it only logs, and no UI is notified.
        if (!HttpTool.CheckNetReachable())
        {
            Debug.LogError(string.Format("[网络无法连接！]"));
            yield return null;
        }

        // Binding sends the player's suid together with the new account and password on top of the
        // SetJsonData base fields.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["account"] = account;
        json["passwold"] = passwold;
        string url = HttpDelegate.MySrvicesUrl.mBindingAccountUrl + json.ToJson();
        WWW www = new WWW(url);
        float timer = 5f;
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.5f);
            timer -= .5f;
            if (timer <= 0)
            {
                www.Dispose();
                Debug.LogError(string.Format("连接超时."));
                yield break;
            }
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("[Http请求错误：Error={0}]", www.error));
            yield return null;
        }
        else
        {
            BindingAccountResponse(www);
        }
    }

    /// <summary>
    /// On code 0, updates the login data from the reply's data and rest strings, copies the
    /// resulting suid, account and password into GameData's save fields, writes them with
    /// SaveData.save_ServersData and then tells the profile screen that binding succeeded. Code 1
    /// reports failure kind 1 (name already used or already bound); any other code reports kind 0.
    /// An exception is only logged.
    /// </summary>
    private void BindingAccountResponse(WWW www)
    {
        string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
        Debug.Log(string.Format("[绑定账号返回信息:{0}]", str_MailData));
        try
        {
            JsonData jsonData = JsonMapper.ToObject(str_MailData);
            HttpResponse response = new HttpResponse();
            response.code = int.Parse(jsonData["code"].ToString());
            response.data = jsonData["data"];
            response.rest = jsonData["rest"];
            response.context = null;
            if (response.code == 0)
            {
                LoginManage.Instant.AlterLoginData(response.data.ToString(), response.rest.ToString());
                GameData.save_Suid = LoginManage.Instant.loginData.suid;
                GameData.save_Account = LoginManage.Instant.loginData.account;
                GameData.save_Passwold = LoginManage.Instant.loginData.passwold;
                SaveData.save_ServersData();
                gerenxinxiScript.Instance.bangdingzhanghaoOK(LoginManage.Instant.loginData.account);
            }
            else if (response.code == 1)
            {
                Debug.Log("绑定失败:用户名存在或已绑定!");
                gerenxinxiScript.Instance.bangdingzhanghaoShibai(1);
            }
            else
            {
                Debug.LogError("账户绑定失败!");
                gerenxinxiScript.Instance.bangdingzhanghaoShibai(0);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("[账户绑定失败,Error = {0}]", e.Message));
        }
    }
    #endregion


    #region 玩家请求
	/// <summary>
	/// 请求玩家信息
	/// </summary>
    /// <returns></returns>
    public IEnumerator GetPlayerInfo(string suid)
    {
        // Requests player info for suid with a 5 s poll budget and parses a successful reply
        // inline through GetPlayerInfoResponse.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        string url = HttpDelegate.MySrvicesUrl.mGetPlayerInfoUrl + json.ToJson();
        WWW www = new WWW(url);
        float timer = 5f;
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.5f);
            timer -= .5f;
            if (timer <= 0)
            {
                www.Dispose();
                Debug.LogError(string.Format("连接超时."));
                yield break;
            }
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("[Http请求错误：Error={0}]", www.error));
            yield return null;
        }
        else
        {
            GetPlayerInfoResponse(www);
        }
        // This line is reached after both the success branch and the HTTP-error branch (a timeout
        // ends the coroutine earlier). It sends the same URL again through HttpUtility so that
        // GetPlayerInfoCallBack also gets a reply.
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetPlayerInfoCallBack, true));
    }


    /// <summary>
    /// On code 0 the data object is mapped onto PlayerData and merged into the login data. Any
    /// other code is only logged.
    /// </summary>
    private void GetPlayerInfoResponse(WWW www)
    {
        string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
        Debug.Log(string.Format("[获取玩家信息返回信息:{0}]", str_MailData));
        try
        {
            JsonData jsonData = JsonMapper.ToObject(str_MailData);

            HttpResponse response = new HttpResponse();
            response.code = int.Parse(jsonData["code"].ToString());//0成功 1没找到
            response.data = jsonData["data"];
            response.rest = jsonData["rest"];
            response.context = jsonData["context"];
            if (response.code == 0)
            {
                // data is serialized back to JSON text so that JsonMapper can map it onto the
                // PlayerData type.
                PlayerData playerData = JsonMapper.ToObject<PlayerData>(jsonData["data"].ToJson());
                LoginManage.Instant.AlterLoginData(playerData);
            }
            else
            {
                Debug.LogError("[获取玩家信息失败！]");
            }
        }
        catch (Exception e)
        {
            Debug.LogError(string.Format("[获取玩家信息返回信息:{0}]", e.Message));
        }
    }

    #endregion


    #region 个人资料
	/// <summary>
	/// 获取头像
	/// </summary>
    public IEnumerator GetIconInfo(string suid)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        string url = HttpDelegate.MySrvicesUrl.mGetIconInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetIconInfoCallBack, true));
    }

	/// <summary>
	/// 上次头像
	/// </summary>
    public IEnumerator SendIconInfo(string suid, WWWForm wf)
    {
        // The request body is the WWWForm built by the caller, posted to the icon upload URL
        // through OnGetData_WWWForm.
        Hashtable hash = new Hashtable();
        string url = HttpDelegate.MySrvicesUrl.mSendIconInfoUrl;
        yield return StartCoroutine(HttpUtility.OnGetData_WWWForm(url, MyHttpCallback.SendIconInfoCallBack, wf));
    }

	/// <summary>
	/// 加载头像
	/// </summary>
    public IEnumerator LoadIconInfo(string suid, string portrait, string fromType = "0")
    {
        // fromType is sent under the key "grading" and defaults to "0".
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["portrait"] = portrait;
        json["grading"] = fromType;
        string url = HttpDelegate.MySrvicesUrl.mLoadIconInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.LoadIconInfoCallBack, true));
    }

	/// <summary>
	/// 从服务器上删除头像
	/// </summary>
    public IEnumerator DeleteIconInfo(string suid, string portrait)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        // The delete endpoint takes the portrait under "headportrait", while the load and alter
        // requests use "portrait".
        json["headportrait"] = portrait;
        string url = HttpDelegate.MySrvicesUrl.mDeleteIconInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.DeleteIconInfoCallBack, true));
    }

	/// <summary>
	/// 修改头像
	/// </summary>
    public IEnumerator AlterIconInfo(string suid, string portrait)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["portrait"] = portrait;
        string url = HttpDelegate.MySrvicesUrl.mAlterIconInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.AlterIconInfoCallBack, true));
    }

	/// <summary>
	/// 修改昵称
	/// </summary>
    public IEnumerator AlterNickAndSexInfo(string suid, string name, int sex)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["name"] = name;
        // sex is sent as an integer value rather than a string.
        json["sex"] = sex;
        string url = HttpDelegate.MySrvicesUrl.mAlterNickAndSexInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.AlterNickAndSexInfoCallBack, true));
    }

    /// <summary>
    /// 功能:ID与CDKEY兑换
    /// </summary>
    /// <param name="suid"></param>
    /// <param name="redeem"></param>
    public IEnumerator ExchangeRedeem(string suid, string redeem)
    {
        JsonData json = SetJsonData();
        json["redeem"] = redeem;
        json["suid"] = suid;
        string url = HttpDelegate.MySrvicesUrl.mExchangeRedeemInfoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.ExchangeRedeemInfoCallBack, true));
    }

    #endregion


    #region Email
	/// <summary>
	/// 获取邮件列表
	/// </summary>
    public IEnumerator GetEmailList()
    {
        // The mail requests use a bare JsonData with no base identity fields. Those that read
        // LoginManage.Instant.loginData need a completed login first.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetEmailListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetEmailListCallBack, true));
    }

	/// <summary>
	/// 获取邮件列表附件
	/// </summary>
    public IEnumerator GetEmailAward(int mid)
    {
        JsonData json = new JsonData();
        json["mid"] = mid;
        string url = HttpDelegate.MySrvicesUrl.mGetEmailAwardUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetEmailAwardCallBack, true));
    }

	/// <summary>
	/// 给指定玩家发送邮件
	/// </summary>
    public IEnumerator GetEmailSend(string account, string content, string suid,string adjunct)
    {
        JsonData json = new JsonData();
        json["suid"] = suid;
        json["account"] = account;
        // The content is trimmed and then converted by EmailManage.getSendServerMessage before
        // sending. The sender name and suid come from the current login data, and mailType is
        // fixed at 1.
        json["content"] = EmailManage.Instant.getSendServerMessage(content.Trim());
        json["addresser"] = LoginManage.Instant.loginData.name;
        json["sendersuid"] = LoginManage.Instant.loginData.suid;
        json["suid"] = suid;
        json["adjunct"] = adjunct;
        json["mailType"] = 1;
        string url = HttpDelegate.MySrvicesUrl.mNewMailUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetEmailSendCallBack, true));
    }

	/// <summary>
	/// 删除邮件列表
	/// </summary>
    public IEnumerator DeleteEmail(int mid)
    {
        // Only the mail id is sent; the server identifies the mail from it alone.
        JsonData json = new JsonData();
        json["mid"] = mid;
        string url = HttpDelegate.MySrvicesUrl.mDeleteEmailUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.DeleteEmailCallBack, true));
    }

	/// <summary>
	/// 打开邮件
	/// </summary>
    public IEnumerator OpenEmail(int mid)
    {
        JsonData json = new JsonData();
        json["mid"] = mid;
        string url = HttpDelegate.MySrvicesUrl.mOpenMailUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.OpenEmailCallBack, true));
    }

    #endregion


    #region 排行榜
    /// <summary>
    /// Builds on SetJsonData and adds the ranking type and the player's suid.
    /// </summary>
    public IEnumerator GetWordRankingList(string suid, int type)
    {
        JsonData json = SetJsonData();
        json["type"] = type;
        json["suid"] = suid;
        string url = HttpDelegate.MySrvicesUrl.mGetWordRankingListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetWordRankingListCallBack, true));
    }

    /// <summary>
    /// The friend ranking uses only the logged-in player's suid.
    /// </summary>
    public IEnumerator GetFirendRankingList()
    {
        JsonData json = new JsonData();

        json["suid"] = LoginManage.Instant.loginData.suid;

        string url = HttpDelegate.MySrvicesUrl.mGetFriendRankingListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendRankingListCallBack, true));
    }
    #endregion

    #region 好友
    /// <summary>
    /// Every friend request below identifies the current player by
    /// LoginManage.Instant.loginData.suid. fsuid, where present, names the other player.
    /// </summary>
    public IEnumerator GetFirendList()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetFriendListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendListCallBack, true));
    }


    /// <summary>
    /// text is the message attached to the friend request.
    /// </summary>
    public IEnumerator AddFirend(string fsuid, string text)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["fsuid"] = fsuid;
        json["text"] = text;
        string url = HttpDelegate.MySrvicesUrl.mAddFriendUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.AddFriendCallBack, true));
    }

    public IEnumerator GetFriendRequestList()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetFriendRequestListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendRequestListCallBack, true));
    }

    public IEnumerator GetFriendRequestReply(string fsuid)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["fsuid"] = fsuid;
        string url = HttpDelegate.MySrvicesUrl.mGetFriendRequestReplyUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendRequestReplyCallBack, true));
    }

    /// <summary>
    /// 获取10个随机好友
    /// </summary>
    public IEnumerator GetRandomFriend()
    {
        // Takes no arguments; the reply is handled by GetRandomFriendCallBack.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetRandomFriendUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetRandomFriendCallBack, true));
    }

    /// <summary>
    /// 查找好友
    /// </summary>
    /// <param name="name">好友账户昵称</param>
    public IEnumerator GetFinedFriend(string name)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // name is the nickname to search for.
        json["name"] = name;
        string url = HttpDelegate.MySrvicesUrl.mGetFindFriendUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFindFriendCallBack, true));
    }

    /// <summary>
    /// 删除好友
    /// </summary>
    /// <param name="fsuid">删除好友的id</param>
    public IEnumerator GetDeleteFriend(string fsuid)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["fsuid"] = fsuid;
        string url = HttpDelegate.MySrvicesUrl.mGetdeleteFriendUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetDeleteFriendCallBack, true));
    }

    /// <summary>
    /// 删除请求好友
    /// </summary>
    /// <param name="fsuid">好友id</param>
    public IEnumerator GetDelectApplyFriend(string fsuid)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["fsuid"] = fsuid;
        string url = HttpDelegate.MySrvicesUrl.mGetDelectApplyFriendUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetDelectApplyFriendCallBack, true));
    }
    #endregion
    #region 空间

    //获取空间信息

    public IEnumerator GetZoneData(string lsuid, int type)
    {
        // suid is always the current player, and lsuid is the player whose zone is being viewed.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["lsuid"] = lsuid;
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneAllDataUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetZoneDataCallBack, true));
    }
    //更改背景

    public IEnumerator GetChangeGyroWall(string wall,int type)
    {
        // Sends the chosen wall value with its type for the current player.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["wall"] = wall;
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneChangeGyroWallUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetChangeGyroWallCallBack, true));
    }

    //接收留言
    public IEnumerator GetZoneMessageReceive(int messageID)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // The message id is sent under the key "lid".
        json["lid"] = messageID;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneReceiveUpMsgUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetZoneMessageReceiveCallBack, true));
    }
    //接受所有留言
    public IEnumerator GetZoneMessageReceiveAll()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneReceiveOnUpMsgUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetZoneMessageReceiveAllCallBack, true));
    }
    //接受其他人所有留言
    public IEnumerator GetZoneMessageReceiveOther(string otherSuid)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // The other player's id is sent under "fsuid".
        json["fsuid"] = otherSuid;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneReceiveOtherUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetZoneMessageReceiveOtherCallBack, true));
    }

    //增加留言
    public IEnumerator GetZoneAddMsg(string lsuid,string text, int awardtype, int awardid, int awardnum)
    {
        // The roles are swapped compared with GetZoneData: "suid" carries the target zone owner
        // (the lsuid argument) and "lsuid" carries the current player as the author. The award
        // fields travel with the message.
        JsonData json = new JsonData();
        json["suid"] = lsuid;
        json["lsuid"] = LoginManage.Instant.loginData.suid;
        json["text"] = text;
        json["awardtype"] = awardtype;
        json["awardid"] = awardid;
        json["awardnum"] = awardnum;
        string url = HttpDelegate.MySrvicesUrl.mGetZoneAddMsgUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetZoneAddMsgCallBack, true));
    }
    #endregion

    #region 成就任务
    /// <summary>
    /// The type argument is passed through unchanged next to the current player's suid.
    /// </summary>
    public IEnumerator GetGyorNum(int type)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mGetgyorNumUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetGyorNum, true));
    }
    public IEnumerator GetChengJiuList()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mQurAchievementUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetChengJiuList, true));
    }

    /// <summary>
    /// The progress value is sent under the key "tyoeprogress", spelled exactly as it stands.
    /// </summary>
    public IEnumerator GetChangeChengJiu(int typeid, int tyoeprogress)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["typeid"] = typeid;
        json["tyoeprogress"] = tyoeprogress;
        string url = HttpDelegate.MySrvicesUrl.mUpAchievementUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetChangeChengJiu, true));
    }

    public IEnumerator GetChengJiuAward(int typeid, int tyoeprogress,int receive)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["typeid"] = typeid;
        json["tyoeprogress"] = tyoeprogress;
        // receive is sent together with the achievement type and progress when claiming an award.
        json["receive"] = receive;
        string url = HttpDelegate.MySrvicesUrl.mDrawAwardUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetChengJiuAward, true));
    }

    public IEnumerator GetMissionList()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        string url = HttpDelegate.MySrvicesUrl.mTaskMsgUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetMissionList, true));
    }

    /// <summary>
    /// Reports progress for one task index; the reply goes to GetChangeMission.
    /// </summary>
    public IEnumerator GetChangeMission(int taskIndex, int tasknum)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["taskIndex"] = taskIndex;
        json["tasknum"] = tasknum;
        string url = HttpDelegate.MySrvicesUrl.mUpTaskUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetChangeMission, true));
    }

    public IEnumerator GetMissionAward(int taskIndex,int tasknum)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["taskIndex"] = taskIndex;
        json["tasknum"] = tasknum;
        // awardIndex is filled with the same value as taskIndex.
        json["awardIndex"] = taskIndex;
        string url = HttpDelegate.MySrvicesUrl.mUpTaskAwardUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetMissionAward, true));
    }

    public IEnumerator GetMissionAllAward(string csumtask)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // csumtask is passed through as a string.
        json["csumtask"] = csumtask;
        string url = HttpDelegate.MySrvicesUrl.mUpSumTaskUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetMissionAllAward, true));
    }
    #endregion

    #region 签到

    /// <summary>
    /// 获取签到列表
    /// </summary>
    /// <returns></returns>
    public IEnumerator GetSignList()
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // The sign-in list request adds the channel from MyData.gameCid next to the suid.
        json["channel"] = MyData.gameCid;
        string url = HttpDelegate.MySrvicesUrl.mGetSignListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetSignListCallBack, true));
    }

    /// <summary>
    /// 签到请求
    /// </summary>
    /// <param name="signType"></param>
    /// <param name="signID"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public IEnumerator SendPlayerSign(int signType, int signID, int num)
    {
        // The sign-in request reuses purchase-style keys: signType goes out as buyType, signID as
        // buyid and num as buyNumber.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["buyType"] = signType;
        json["buyid"] = signID;
        json["buyNumber"] = num;
        string url = HttpDelegate.MySrvicesUrl.mSendPlayerSignUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SendPlayerSignCallBack, true));
    }

    #endregion


    #region 陀螺
	/// <summary>
	/// 陀螺列表
	/// </summary>
	/// <param name="suid">Suid.</param>
    public IEnumerator GetToupieList(string suid = "")
    {
        JsonData json = SetJsonData();
        // The suid sent comes from LoginManage.Instant.suid, not from the method's argument.
        json["suid"] = LoginManage.Instant.suid;
        string url = HttpDelegate.MySrvicesUrl.mGetToupieListUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetToupieListCallBack, true));
    }

	/// <summary>
	/// 发送陀螺
	/// </summary>
    public IEnumerator SendToupie(string suid, string gyroinfo, string gyroName)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["gyroinfo"] = gyroinfo;
        // gyroskill is the first '_'-separated part of gyroinfo plus one, so "3_12" gives 4. If
        // that part is not an integer, int.Parse throws before any request is made.
        string[] skin = gyroinfo.Split('_');
        json["gyroskill"] = int.Parse(skin[0]) + 1;

        json["gyroName"] = gyroName;
        string url = HttpDelegate.MySrvicesUrl.mSengToupieUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SengToupieCallBack, true));
    }

	/// <summary>
	/// 删除陀螺
	/// </summary>
    public IEnumerator DeleteToupie(string suid, int iuid, int power)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["iuid"] = iuid;
        // power is sent under the key "capacity".
        json["capacity"] = power;
        string url = HttpDelegate.MySrvicesUrl.mDeleteToupieUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.DeleteToupieCallBack, true));
    }

	/// <summary>
	/// 修改陀螺名字
	/// </summary>
    public IEnumerator AlterToupieName(string suid, int iuid, string name)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["iuid"] = iuid;
        json["gyroName"] = name;
        string url = HttpDelegate.MySrvicesUrl.mAlterToupieNameUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.AlterToupieNameCallBack, true));
    }

    #endregion


    #region 陀螺卡片

	/// <summary>
	/// 走http获取卡片－黏黏版
	/// </summary>
    public IEnumerator GetTuopieChip(string suid)
    {
        // Requests the chip list for suid through the shared HttpUtility path.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        string url = HttpDelegate.MySrvicesUrl.mGetTuopieChipUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetTuopieChipCallBack, true));
    }

    /// <summary>
    /// 走http购买需要的卡片介质－黏黏版
    /// </summary>
    /// <param name="suid"></param>
    /// <param name="expendType"></param>
    /// <param name="expendNumber"></param>
    /// <param name="type"></param>
    /// <param name="id"></param>
    /// <param name="num"></param>
    /// <returns></returns>
    public IEnumerator GetBuyTuopieChip(string suid, int expendType, int expendNumber, int type, int id, int num)
    {
        // The buy request sends what is spent (expendType and expendNumber) and what is received
        // (type, id and num) to the mBuyOnexpend URL.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["expendType"] = expendType;
        json["expendNumber"] = expendNumber;
        json["type"] = type;
        json["id"] = id;
        json["num"] = num;

        string url = HttpDelegate.MySrvicesUrl.mBuyOnexpend+ json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetBuyTuopieChipCallBack, true));
    }

    /// <summary>
    /// 陀螺进阶
    /// </summary>
    /// <param name="iuid"></param>
    /// <param name="advance"></param>
    /// <returns></returns>
    public IEnumerator GetAdvanceGyro(int iuid, int advance)
    {
        // Sends the advance level for gyro iuid under the current player's suid.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["iuid"] = iuid;
        json["advance"] = advance;
        string url = HttpDelegate.MySrvicesUrl.mAdvanceGyroUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetAdvanceGyro, true));
    }

    /// <summary>
    /// Sends a pending chip purchase described by qovd. On a timeout it applies the negatives of
    /// the cost and chip amounts, drops the pending record by qovdId and closes the overlay with 1.
    /// On success the server's numbers overwrite the local ones. On an HTTP error only the overlay
    /// is closed, so the pending record stays.
    /// </summary>
    public IEnumerator GetBuyTuopieChipCach(string suid, BuyQovdInfo qovd)
    {
        Debug.Log(":::::::" + qovd);
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["expendType"] = qovd.expendType;
        json["expendNumber"] = qovd.expendNumber;
        json["type"] = qovd.type;
        json["id"] = qovd.id;
        json["num"] = qovd.num;

        string url = HttpDelegate.MySrvicesUrl.mBuyOnexpend + json.ToJson();
        Debug.LogError("url=>" + url);
        Shop.Instance.openDengdai();
        WWW www = new WWW(url);
        float timer = 5f;
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.5f);
            timer -= .5f;
            if (timer <= 0)
            {
                www.Dispose();
                Debug.LogError(string.Format("连接超时."));
                // The cost is applied with a negated expendNumber, and the chip count is changed
                // by -num for the same chip type and id.
                LoginManage.Instant.AlterLoginData(qovd.expendType, -qovd.expendNumber);
                BagManage.Instant.RemoveBuyQovdInfo(qovd.qovdId);
                BagManage.Instant.toupieBag.AlterChipNum((ChipType)qovd.type, qovd.id, -qovd.num);
                Shop.Instance.closeDengdai(1);
                yield break;
            }
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("[Http请求错误：Error={0}]", www.error));
            Shop.Instance.closeDengdai(1);
            yield return null;
        }
        else
        {
            try
            {
                string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
                Debug.Log(str_MailData);
                JsonData jsonData = JsonMapper.ToObject(str_MailData);
                // data holds the chip count after the purchase; it is set as an absolute value,
                // not added.
                int chipAmount = int.Parse(jsonData["data"].ToString());
                BagManage.Instant.toupieBag.SetChipNum((ChipType)qovd.type, qovd.id, chipAmount);
                // rest is mapped onto RequestStruct and replaces the login data, so currency
                // values follow the server. The pending record is removed only after that
                // succeeds; if parsing throws, the record stays and the overlay closes with 1.
                RequestStruct request = JsonMapper.ToObject<RequestStruct>(jsonData["rest"].ToJson());
                LoginManage.Instant.SetLoginData(request);
                BagManage.Instant.RemoveBuyQovdInfo(qovd.qovdId);

                Shop.Instance.closeDengdai(0);
            }
            catch (Exception ex)
            {
                Debug.LogError(string.Format("[Http请求数据解析错误：Error={0}]", ex.Message));
                Shop.Instance.closeDengdai(1);
            }
        }
    }

    /// <summary>
    /// 走http陀螺使用卡片－黏黏版
    /// </summary>
    /// <returns></returns>
    public IEnumerator UseToupieCrad(string suid, int iuid, int exp, int type, int id)
    {
        // Sends card use for gyro iuid with the experience it grants under "gyroexp"; the reply
        // goes to UseToupieCradCallBack.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["iuid"] = iuid;
        json["gyroexp"] = exp;
        json["type"] = type;
        json["id"] = id;
        string url = HttpDelegate.MySrvicesUrl.mUseTuopieCardUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.UseToupieCradCallBack, true));
    }

    /// <summary>
    /// Sends a pending card use described by card, with a 5 s poll budget. On a timeout it drops
    /// the pending record, adds card.num back to that chip type and refreshes the gyro bag.
    /// </summary>
    public IEnumerator UseToupieCradCash(string suid, ToupieCradInfo card)
    {
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["iuid"] = card.iuid;
        json["gyroexp"] = card.gyroexpCount;
        json["type"] = card.type;
        json["id"] = card.id;
        json["num"] = card.num;

        string url = HttpDelegate.MySrvicesUrl.mUseTuopieCardUrl + json.ToJson();
        Debug.LogError("http发送信息："+url);
        Shop.Instance.openDengdai();
        WWW www = new WWW(url);
        float timer = 5f;
        while (!www.isDone)
        {
            yield return new WaitForSeconds(.5f);
            timer -= .5f;
            if (timer <= 0)
            {
                www.Dispose();
                Debug.LogError(string.Format("连接超时."));
                BagManage.Instant.RemovetoupieCradInfo(card.cardUseId);
                BagManage.Instant.toupieBag.AlterChipNum((ChipType)card.type, card.id, card.num);
                BagManage.Instant.AlterToupieBag();
                Shop.Instance.closeDengdai(1);
                yield break;
            }
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(string.Format("[Http请求错误：Error={0}]", www.error));
            Shop.Instance.closeDengdai(1);
            yield return null;
        }
        else
        {
            try
            {
                string str_MailData = System.Text.Encoding.UTF8.GetString(www.bytes);
                Debug.LogError("http请求返回信息："+str_MailData);
                JsonData jsonData = JsonMapper.ToObject(str_MailData);
                BagManage.Instant.RemovetoupieCradInfo(card.cardUseId);
                // rest is a comma-separated gyro record. The fifth field (index 4) is the new chip
                // count; for example "a,b,c,d,7" sets the count to 7. The whole array is passed to
                // AlterToupieBag with card.iuid parsed as an int. Fewer than five fields, or a
                // non-numeric value, throws and is caught.
                string[] str_tpInfo = jsonData["rest"].ToString().Split(',');
                BagManage.Instant.toupieBag.SetChipNum((ChipType)card.type,card.id,int.Parse(str_tpInfo[4]));
                BagManage.Instant.AlterToupieBag(int.Parse(card.iuid), str_tpInfo);
                
                // Clears the cached card state only after the bag has been updated from the reply.
                BagManage.Instant.SetToupieCach(null);
                Shop.Instance.closeDengdai(0);
            }
            catch (Exception ex)
            {
                Debug.LogError(string.Format("[Http请求数据解析错误：Error={0}]", ex.Message));
                Shop.Instance.closeDengdai(1);
            }
        }
    }

    /// <summary>
	/// 陀螺进阶进化
	/// </summary>
    public IEnumerator SetToupieEvolution(int iuid, int EvolutionType)
    {
        // Uses the same URL and callback as SetPlayedToupie and adds an evolution type field.
        JsonData json = SetJsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["iuid"] = iuid;
        json["type"] = EvolutionType;
        string url = HttpDelegate.MySrvicesUrl.mSetPlayedTuopieUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SetPlayedTuopieCallBack, true));
    }

	/// <summary>
	/// 使用陀螺
	/// </summary>
    public IEnumerator SetPlayedToupie(string suid, int iuid)
    {
        // Sends the selected gyro iuid under the given suid.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["iuid"] = iuid;
        string url = HttpDelegate.MySrvicesUrl.mSetPlayedTuopieUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SetPlayedTuopieCallBack, true));
    } 
    #endregion


    #region 抢劵
	/// <summary>
	/// 批量添加抢劵
	/// </summary>
    public IEnumerator AddQovd(List<QovdData> qovdDatas)
    {
        string info = string.Empty;

        string url = HttpDelegate.MySrvicesUrl.mAddQovdUrl + info;
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.AddQovdCallBack, true));
    }

	/// <summary>
	/// 购买抢劵
	/// </summary>
    public IEnumerator BuyQovd(string suid, int buyType, int buyNumber)
    {
        // Adds purchase type and quantity for suid to the base payload.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["buyType"] = buyType;
        json["buyNumber"] = buyNumber;
        string url = HttpDelegate.MySrvicesUrl.mBuyQovdUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.BuyQovdCallBack, true));
    }
    #endregion


    #region 商城资源
	/// <summary>
	/// 商城购买
	/// </summary>
    public IEnumerator UpResourceUrl(int buyType, int buyCount)
    {
        // The buy type and count go out as "type" and "count" for the current player.
        JsonData json = SetJsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["type"] = buyType;
        json["count"] = buyCount;
        string url = HttpDelegate.MySrvicesUrl.mUpResourceUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.UpResourceCallBack, true));
    }

	/// <summary>
	/// 单场结算
	/// </summary>
    public IEnumerator SingleSettle(string suid, int wealth, int diamond, int experience)
    {
        // wealth, diamond and experience are sent as separate integer fields for a single match
        // settlement.
        JsonData json = SetJsonData();
        json["suid"] = suid;
        json["wealth"] = wealth;
        json["diamond"] = diamond;
        json["experience"] = experience;
        string url = HttpDelegate.MySrvicesUrl.mSingleSettleUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SingleSettleCallBack, true));
    }
    #endregion


    #region 段位
	/// <summary>
	/// 段位升级
	/// </summary>
    public IEnumerator GradingLvUp(int grading)
    {
        // The grading level is sent to the mCheckGradingNumUrl endpoint.
        JsonData json = SetJsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["grading"] = grading;
        string url = HttpDelegate.MySrvicesUrl.mCheckGradingNumUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GradingLvUpCallBack, true));
    } 
    #endregion


    #region 记录数据
	/// <summary>
	/// 记录存档数据
	/// </summary>
    public IEnumerator ArchiveData(int type, int index, string data)
    {
        // Archive data is sent as a string under "datas", together with its type and index.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["type"] = type;
        json["index"] = index;
        json["datas"] = data;
        string url = HttpDelegate.MySrvicesUrl.mArchiveUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.ArchiveDataCallBack, true));
    }

	/// <summary>
	/// SDK充值结果查询
	/// </summary>
    public IEnumerator SdkResult(int payIndex, string timeCode)
    {
        // payIndex and timeCode are sent so that a payment result can be looked up for the current
        // player.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["payIndex"] = payIndex;
        json["timeCode"] = timeCode;
        string url = HttpDelegate.MySrvicesUrl.mSDKResultUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.SdkResultCallBack, true));
    }

	/// <summary>
	/// 上传撮尾数值
	/// </summary>
    public IEnumerator UpTempoData(int uiJindu)
    {
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        // zdtempo always comes from GameData.Instance.game_jindu, while jmtempo is the caller's
        // uiJindu value.
        json["zdtempo"] = GameData.Instance.game_jindu;
        json["jmtempo"] = uiJindu;
        string url = HttpDelegate.MySrvicesUrl.mUpTempoUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.UpTempoDataCallBack, true));
    } 
    #endregion

    /// <summary>
    /// 获取C2s服务器
    /// </summary>
    public IEnumerator GetCS()
    {
        // On Android the request is handed to the current Java activity on its UI thread, and the
        // coroutine ends after one frame without waiting for a reply. On other platforms it goes
        // through the normal HTTP path with the setInitMyJsonData fields.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            curActivity.Call("runOnUiThread", new AndroidJavaRunnable(delegate ()
            {
                // Passes the Java side the name of this GameObject, the method name
                // "GetCsCallBackOnAndroid", the MyHttpCallback.TYPE_2_Cs value and an empty
                // string.
                curActivity.Call("UpNet", gameObject.name, "GetCsCallBackOnAndroid", MyHttpCallback.TYPE_2_Cs, string.Empty);
            }));

            yield return null;
        }
        else
        {
            JsonData json = new JsonData();
            setInitMyJsonData(json);
            string url = HttpDelegate.MySrvicesUrl.mCsUrl + json.ToJson();
            yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetCsCallBack, true));
        }
    }

    /// <summary>
    /// 获取比赛说明、玩法介绍
    /// </summary>
    public IEnumerator Instruction(int type = 0)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        // type selects which text to fetch and defaults to 0.
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mInstructionUrl + json.ToJson();
        Debug.Log("::::::"+url);
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetInstructionCallBack, true));
    }

    /// <summary>
    /// 邀请对战
    /// </summary>
    /// <param name="uudid">对战玩家id</param>
    /// <param name="ip">IP</param>
    /// <param name="port">端口</param>
    /// <param name="room">房间</param>
    /// <returns></returns>
    public IEnumerator FriendAgainst(string uudid, string ip, string port, string room)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        // The invite carries the opponent id and the battle room's ip, port and room as strings,
        // on top of the setInitMyJsonData fields.
        json["uudid"] = uudid;
        json["ip"] = ip;
        json["port"] = port;
        json["room"] = room;
        string url = HttpDelegate.MySrvicesUrl.mFriendAgainstUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetFriendAgainstCallBack, true));
    }

    /// <summary>
    /// 邀请对战回复
    /// </summary>
    /// <param name="type">是否同意 1--同意  0--不同意</param>
    /// <returns></returns>
    public IEnumerator InvitationReply(string uudid, int type = 0)
    {
        // No base fields are added. "uid" carries the inviter passed in as uudid, "uudid" carries
        // MyData.gameUid, and type is 1 to accept or 0 to decline.
        JsonData json = new JsonData();
        json["uid"] = uudid;
        json["uudid"] = MyData.gameUid;
        json["type"] = type;
        string url = HttpDelegate.MySrvicesUrl.mInvitationReplyUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetInvitationReplyCallBack, true));
    }

    public IEnumerator NginxConnect()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mNginxConnectUrl + json.ToJson();
        // Sends the setInitMyJsonData fields to the mNginxConnectUrl endpoint.
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetNginxConnectCallBack, true));
    }

    public IEnumerator GetRawData()
    {
        // The payload is the whole local game data as produced by RawData.gameDataToJsonData.
        string url = HttpDelegate.MySrvicesUrl.mSyncDataUrl + RawData.gameDataToJsonData().ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetRawDataCallBack, true));
    }


    /// <summary>
    /// 请求兑换cdk物品
    /// </summary>
    /// <param name="cdk"></param>
    /// <returns></returns>
    public IEnumerator GetCdkKey(string cdk)
    {
        // The code goes out under "redeem", with the channel under "channeled" as in SetJsonData.
        JsonData json = new JsonData();
        json["suid"] = LoginManage.Instant.loginData.suid;
        json["redeem"] = cdk;
        json["channeled"] = MyData.gameCid;
        string url = HttpDelegate.MySrvicesUrl.mCdkUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetCDKeyCallBack, true));
    }

	/// <summary>
	/// 请求邮件状态
	/// </summary>
    public IEnumerator GetMailList()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json["mails"] = string.Empty;
        string url = HttpDelegate.MySrvicesUrl.mMailsUrl + json.ToJson();
        yield return null;
    }

	/// <summary>
	/// 游戏公告
	/// </summary>
    public IEnumerator GetNotice()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mNoticeUrl + json.ToJson();
        yield return null;
    }

	/// <summary>
	/// 请求抽奖信息
	/// </summary>
    public IEnumerator GetLotteryInfo()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mLotteryInfoUrl + json.ToJson();
        // Sends the setInitMyJsonData fields; the reply goes to GetLotteryInfoCallBack.
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryInfoCallBack, true));
    }

	/// <summary>
	/// 玩抽奖
	/// </summary>
    public IEnumerator GetLotteryPlay()
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        string url = HttpDelegate.MySrvicesUrl.mLotteryPlayUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryPlayCallBack, true));
    }

	/// <summary>
	/// 玩抽奖+手机
	/// </summary>
    public IEnumerator GetLotteryPhone(string phone)
    {
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        // phone has the form "number;item"; the first part goes to "phone" and the second to
        // "item". Input without ';' throws IndexOutOfRangeException before any request is sent.
        string[] pd = phone.Split(';');
        json["phone"] = pd[0];
        json["item"] = pd[1];
        string url = HttpDelegate.MySrvicesUrl.mLotteryPhoneUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, MyHttpCallback.GetLotteryPhoneCallBack, true));
    }

	/// <summary>
	/// 读取文件列表
	/// </summary>
    public IEnumerator getVer_FH()
    {
        // Sends the current GameData.oldVer so that the server can answer with the newest file
        // version and its file list, handled by getVerCallBack.
        JsonData json = new JsonData();
        setInitMyJsonData(json);
        json[GAME_FILEOLDVER] = GameData.oldVer;

        string url = HttpDelegate.MySrvicesUrl.mVerUrl + json.ToJson();
        yield return StartCoroutine(HttpUtility.OnGetData(url, getVerCallBack, true));
    }
    /// <summary>
    /// Reads object.newVer and object.fileVOs and compares newVer with the version saved in
    /// PlayerPrefs, falling back to GameData.oldVer. If it is newer and the list is not empty, each
    /// entry is queued and getFile starts. Any parse or comparison failure is caught and logged.
    /// </summary>
    public void getVerCallBack(int code, string result)
    {
        if(FrameworkInit.Instance.isNetLog)
            Debug.LogError("MyHttp:getVerCallBack==>"+ "code = " + code + " result = " + result);
        try
        {
            JsonData js = JsonMapper.ToObject(result);
            string object1 = js["object"].ToString();
            st_newVer = js["object"]["newVer"].ToString();
            JsonData mMailListJson = js["object"]["fileVOs"];
            // PlayerPrefs wins over GameData.oldVer, so the last fully downloaded version is the
            // one compared.
            string oldV = PlayerPrefs.GetString(GAME_FILEOLDVER, GameData.oldVer);
            if (getFileVerIsNew(st_newVer, oldV)&& mMailListJson.Count > 0)
            {
                for (int i = 0; i < mMailListJson.Count; i++)
                {
                    DownFile df = new DownFile();
                    df.id =int.Parse( mMailListJson[i]["id"].ToString());
                    df.name = mMailListJson[i]["name"].ToString();
                    downFile.Add(df);
                }
                StartCoroutine(getFile());
            }
            if (FrameworkInit.Instance.isNetLog)
                Debug.Log("st_newVer==================" + st_newVer+"      mMailListJson.Count=="+mMailListJson.Count);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("MyHttp:GetCsCallBack==> Err = " + ex.Message);
        }
    }

    /// <summary>
    /// Downloads the head of the queue, writes it with downLoad and removes it only when there was
    /// no error. An error ends the chain with the entry still queued and the saved version
    /// unchanged. After the last removal the new version is saved. The next file is handled by a
    /// nested call, so N files nest N coroutines.
    /// </summary>
    public IEnumerator getFile()
    {
        if (downFile.Count > 0)
        {
            JsonData jsonData = new JsonData();
            jsonData["id"] = downFile[0].id;
            string url = HttpDelegate.MySrvicesUrl.mDownLoadUrl + jsonData.ToJson();
            Debug.Log("下载文件------------->" + url);
            WWW w = new WWW(url);
            yield return w;
            downLoad(downFile[0].name, w);
            // Returning here skips both the removal and the version save, so a later version check
            // still treats the files as new.
            if (w.error != null)
                yield break;
            downFile.RemoveAt(0);
            if (downFile.Count == 0)
            {
                GameData.oldVer = st_newVer;
                PlayerPrefs.SetString(GAME_FILEOLDVER, GameData.oldVer);
            }
            yield return StartCoroutine( getFile());
        }
    }

    /// <summary>
    /// Logs and writes nothing when the request failed; otherwise it forwards the response bytes.
    /// </summary>
    public static void downLoad(string fileName, WWW w)
    {
        if (w.error != null)
        {
            Debug.LogError("downLoad==================WWW.error>" + w.error);
            return;
        }
        downLoad(fileName, w.bytes);
    }
    /// <summary>
    /// Writes bytes to downPath/fileName. A name that resolves outside that folder is logged and
    /// skipped. FileMode.Create replaces any existing file, and an empty array still leaves an
    /// empty file. Exceptions are logged, and the finally block closes the stream on every path.
    /// </summary>
    public static void downLoad(string fileName, byte[] bytes)
    {

        System.IO.Stream Stream = null;
        try
        {
            string path = FrameworkInit.downPath + "/" + fileName;
            if (!IsInsideFolder(FrameworkInit.downPath, path))
            {
                Debug.LogError("MyHttp:downLoad=> invalid fileName===" + fileName);
                return;
            }
            Stream = new System.IO.FileStream(path, FileMode.Create);
            int dataLength = (int)bytes.Length;
            if (dataLength > 0)
            {
                Stream.Write(bytes, 0, dataLength);
            }
            return;
        }
        catch (Exception exception)
        {
            Debug.LogError("MyHttp:downLoad=> Err ====================================fileName==="+fileName+"====Exception===" + exception.Message );
            return;
        }
        finally
        {
            if (Stream != null)
                Stream.Close();
        }
    }

    /// <summary>
    /// Resolves both paths to full form, making sure the base ends with exactly one separator. The
    /// target must start with that root (ordinal, case-sensitive) and be longer than it. With base
    /// "/d/dl", "a.png" passes, "../x" resolves to "/d/x" and fails, and an empty name resolves to
    /// the root itself and fails.
    /// </summary>
    private static bool IsInsideFolder(string baseDir, string path)
    {
        string root = Path.GetFullPath(baseDir + "/");
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal) && full.Length > root.Length;
    }

    public IEnumerator getFile_image_0725(DownHeadImage dhi, string type)
    {
        string url = dhi.imagePath;
        // The cached image is looked up under downPath + iuid + ".png"; downLoad below is given
        // iuid + ".png" as the name to save.
        string LocalPath = FrameworkInit.downPath + dhi.iuid + ".png";
        if (File.Exists(LocalPath))
        {
            //本地文件
            Debug.Log("本地加载文件---type:" + type + "---------->" + LocalPath);
            // With a cached file, the sprite is built from disk and no network request is made.
            dhi.spriteImage = LoadImage(LocalPath);
            HeadManager.Instant.addHeadData(new HeadManager.HeadData(dhi.iuid, dhi.spriteImage));
        }
        else
        {
            Debug.Log("外网下载文件---type:" + type + "---------->" + url);
            WWW w = new WWW(url);
            // Without a cached file, the image is downloaded from dhi.imagePath, saved through
            // downLoad and turned into a sprite from the response texture.
            yield return w;
            //保存到本地
            downLoad(dhi.iuid + ".png", w);
            dhi.spriteImage = setHeadSprite(w.texture, dhi.iuid);
            HeadManager.Instant.addHeadData(new HeadManager.HeadData(dhi.iuid, dhi.spriteImage));
        }

        // After registering in HeadManager, the sprite is sent to the screen chosen by type. Types
        // "5", "6" and "7", any unlisted value and null do nothing more.
        if (type != null)
        {
            switch (type)
            {
                case "0"://段位排行魔王
                    GameData.SetRanksHead(dhi.iuid, dhi.spriteImage);
                    break;
                case "1"://空间
                    ZoneManager.Instant.zoneMessageBoard.setHead(dhi.iuid, dhi.spriteImage);
                    break;
                case "2"://列表
                    FriendManager.Instant.setFriendListHead(dhi.iuid, dhi.spriteImage);
                    break;
                case "3"://好友申请列表
                    FriendManager.Instant.setFriendProposerListHead(dhi.iuid, dhi.spriteImage);
                    break;
                case "4"://查找
                    FriendManager.Instant.setFriendFindListHead(dhi.iuid, dhi.spriteImage);
                    break;
                case "5"://随机列表
                    break;
                case "6":
                    break;
                case "7":
                    break;
                case "8":
                    InvitationManager.Instant.setHead(dhi.iuid, dhi.spriteImage);
                    break;
            }
        }
        yield return null;
    }


    /// <summary>
    /// Makes a sprite covering the whole texture with a centred pivot.
    /// </summary>
    public Sprite setHeadSprite(Texture2D t2, string imageID)
    {
        Sprite image = Sprite.Create(t2, new Rect(0, 0, t2.width, t2.height), new Vector2(0.5f, 0.5f));
        return image;
    }

    public class DownImage
    {
        public string idName;
        public Sprite Sprite;
    }

    /// <summary>
    /// Reads the whole file into memory and decodes it. Texture2D.LoadImage resizes the texture to
    /// the image's own dimensions, so the 70×70 starting size does not limit the result. A missing
    /// file makes the FileStream constructor throw.
    /// </summary>
    public Sprite LoadImage(string path)
    {
        System.IO.FileStream fileStream = new System.IO.FileStream(path, FileMode.Open, FileAccess.Read);
        fileStream.Seek(0, SeekOrigin.Begin);//把文件读取位置指针移动文件头所以是0
        byte[] bytes = new byte[fileStream.Length];//新建一个byte要读取的文件流长度同样大小的数组
        fileStream.Read(bytes, 0, (int)fileStream.Length);//读取文件长度
        fileStream.Close();
        fileStream.Dispose();
        fileStream = null;
        int iw = 70;//展示头像的宽
        int ih = 70;//展示头像的高
        Texture2D texture = new Texture2D(iw, ih);
        texture.LoadImage(bytes);

        Sprite image = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        return image;
    }

    /// <summary>
    /// Loads the image from path and registers it in HeadManager under iuid before returning it.
    /// </summary>
    public Sprite LoadImage_saveHeadData(string iuid, string path)
    {
        Sprite image = LoadImage(path);
        HeadManager.Instant.addHeadData(new HeadManager.HeadData(iuid, image));
        return image;
    }

    /// <summary>
    /// Splits both versions on '.' and walks apkVer's parts in order, returning true at the first
    /// part where apkVer is larger. "1.2.0" against "1.1.9" returns true at the second part.
    /// saveVer needs at least as many parts as apkVer, or indexing throws; a non-numeric part
    /// throws FormatException.
    /// </summary>
    public static bool getVerIsNew(string apkVer, string saveVer)
    {
        Debug.Log(apkVer + "    " + saveVer);
        string[] m_pVer = apkVer.Split('.');
        string[] m_gVer = saveVer.Split('.');
        int[] m_pVers = new int[m_pVer.Length];
        int[] m_gVers = new int[m_pVer.Length];
        bool isNewVer = false;
        for (int i = 0; i < m_pVers.Length; ++i)
        {
            m_pVers[i] = int.Parse(m_pVer[i]);
            m_gVers[i] = int.Parse(m_gVer[i]);
            Debug.Log("m_pVers[i]=" + m_pVers[i] + "  m_gVers[i]=" + m_gVers[i]);
            if (m_pVers[i] > m_gVers[i])
            {
                isNewVer = true; break;
            }
        }
        return isNewVer;
    }

    /// <summary>
    /// 版本号控制更新
    /// </summary>
    /// <param name="newVer">60</param>
    /// <param name="oldVer">55</param>
    /// <returns></returns>
    public static bool getFileVerIsNew(string newVer, string oldVer)
    {
        Debug.Log("版本控制  newVer=" + newVer + "    oldVer==" + oldVer);
        string[] m_pVer = newVer.Split('.');
        string[] m_gVer = oldVer.Split('.');
        int[] m_pVers = new int[m_pVer.Length];
        int[] m_gVers = new int[m_pVer.Length];
        bool isNewVer = false;
        for (int i = 0; i < m_pVers.Length; ++i)
        {
            m_pVers[i] =int.Parse( m_pVer[i]);
            m_gVers[i] =int.Parse( m_gVer[i]);
            if (m_pVers[i] > m_gVers[i])
            {
                isNewVer = true; break;
            }
        }
        return isNewVer;
    }

    public static void setDelData(bool isDel)
    {
        if (isDel)
        {
        }
    }


    #region http处理函数

    //心跳检测
    public IEnumerator PingServers(string ip)
    {
        // Pings the online host and waits for the result. The time is mapped to a signal level: -1
        // gives 0, under 100 ms gives 3, under 150 gives 2, under 200 gives 1, and anything else
        // gives 0. For example, 120 ms gives level 2.
        Ping ping = new Ping(ip);
        while (!ping.isDone)//如果没有结束，yield return 他的本身 意思是等到ping结束
        {
           yield return null;
        }
        FrameworkInit.servers_dTime = ping.time;
        if (FrameworkInit.servers_dTime == -1) { GameData.xinhaoID = 0; }
        else if (FrameworkInit.servers_dTime < 100) { GameData.xinhaoID = 3; }
        else if (FrameworkInit.servers_dTime < 150) { GameData.xinhaoID = 2; }
        else if (FrameworkInit.servers_dTime < 200) { GameData.xinhaoID = 1; }
        else { GameData.xinhaoID = 0;}
        // Lights only the icon at index xinhaoID in all four icon arrays and switches the rest
        // off. The loop length comes from xinhao, so xinhao1 to xinhao3 need at least as many
        // entries.
        if (LobbyHUDControl.Instance != null)
        {
            for (int i = 0; i < LobbyHUDControl.Instance.xinhao.Length; i++)
            {
                if (i == GameData.xinhaoID)
                {
                    LobbyHUDControl.Instance.xinhao [i].SetActive (true);
                    LobbyHUDControl.Instance.xinhao1 [i].SetActive (true);
					LobbyHUDControl.Instance.xinhao2 [i].SetActive (true);
					LobbyHUDControl.Instance.xinhao3 [i].SetActive (true);
                }
                else
                {
                    LobbyHUDControl.Instance.xinhao [i].SetActive (false);
                    LobbyHUDControl.Instance.xinhao1 [i].SetActive (false);
					LobbyHUDControl.Instance.xinhao2 [i].SetActive (false);
					LobbyHUDControl.Instance.xinhao3 [i].SetActive (false);
                }

            }
        }

        // The finished ping is released before the wait, so only one Ping object is alive per
        // loop.
        ping.DestroyPing();
        ping = null;
        yield return new WaitForSeconds(5);
        // A new coroutine is started every 5 s instead of looping, so the check repeats until the
        // coroutines on this object are stopped.
        StartCoroutine (PingServers (ip));
    }


    /// <summary>
    /// 程序关闭的时候
    /// </summary>
    void OnApplicationQuit()
    {
        // When the app quits, the battle client is told to leave the fight.
        SocketManage.battleClient.ExitFight();
        Debug.Log("Http onDestroy");
    }

    /// <summary>
    /// Waits 0.4 s before asking the battle client to send its first message.
    /// </summary>
    public IEnumerator battleClient_waitSendFristMessage()
    {
        yield return new WaitForSeconds(0.4f);
        SocketManage.battleClient.waitSendFristMessage();
    }

    #endregion
}
