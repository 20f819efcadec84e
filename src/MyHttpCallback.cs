using System;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
/// <summary>
/// http回调函数集
/// </summary>
public class MyHttpCallback : MonoBehaviour
{
    public static int TYPE_0_Notice = 0;
    public static int TYPE_1_Mails = 1;
    public static int TYPE_2_Cs = 2;
    public static int TYPE_3_Time = 3;
    public static int TYPE_4_CDK = 4;
    public static int TYPE_5_LotteryInfo = 5;
    public static int TYPE_6_LotteryPlay = 6;
    public static int TYPE_7_LotteryPhone = 7;
    #region java回调
    /// <summary>
    /// java回调
    /// </summary>
    /// <param name="result"></param>
#if UNITY_ANDROID
    public void GetCsCallBackOnAndroid(string result)
    {
        Debug.LogError("MyHttp: GetCsCallBackOnAndroid result = " + result);
        if (result.Equals("error") || result.Equals("500"))
        {
            GetCsCallBack(-2, string.Empty);
            return;
        }
        JsonData jd = JsonMapper.ToObject(result);
        int code = int.Parse(jd["code"].ToString());

        if (jd.Contains("object"))
        {
            GetCsCallBack(code, result);
        }
        else
        {
            GetCsCallBack(-2, string.Empty);
        }
    }
#endif
    #endregion

    #region 游戏进入阶段

    public static void GetSeverTimeCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetSeverTimeCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                DateTime sTime = new DateTime(1970, 1, 1).ToLocalTime().AddSeconds(long.Parse(result) / 1000);
                string time_str = sTime.ToString("MM/dd/yyyy");
                Debug.Log("newServerTime==" + time_str);
                if (!GameData.severTime.Equals(time_str))
                {
                    GameData.severTime = time_str;
                    GameData.isNewDay = true;
                    //重置每日重试次数
                    SaveData.miao = 0;
                    GameData.jinriqiandao = 0;
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetSeverTimeCallBackgetcs失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetSeverTimeCallBack Err = " + e.Message);
        }
    }

    public static void GetRegisterCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetRegisterCallBack code = " + code + " result = " + result);
        try
        {
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetRegisterCallBack Err = " + e.Message);
        }
    }

    public static void GetCsCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetCsCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("object"))
                {
                    string st_Cs = jd["object"].ToString();
                    if (FrameworkInit.Instance.isNetLog) Debug.Log("st_Cs==================>" + st_Cs);
                    setOffOn(st_Cs);
                }
                else
                {
                    Debug.LogError("MyHttp: GetCsCallBack 无开关");
                }

            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetCsCallBackgetcs失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetCsCallBack Err = " + e.Message);
        }
    }

    public static void GetLoginCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetLoginCallBack code = " + code + " result = " + result);
        try
        {
            Debug.Log("游客登录返回信息：" + result);
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data") && jd.Contains("context"))
                {
                    BattleManage.Instant.battleAddress = new BattleAddress(jd["data"].ToString(), int.Parse(jd["context"].ToString()));
                    SocketAddress socketAddress = new SocketAddress(jd["data"].ToString(), int.Parse(jd["context"].ToString()));
                    SocketManage.battleClient.InitTcpClient(socketAddress);
                }
                else
                {
                    Debug.LogError("MyHttp: GetInstructionCallBack对战服务器信息不全");
                }
                if (jd.Contains("rest"))
                {
                    LoginManage.Instant.SetLoginData(JsonMapper.ToObject<LoginData>(jd["rest"].ToJson()));
                    Debug.Log("登录信息" + LoginManage.Instant.loginData.ToString());
                    if (qiehuanzhenghaoScript.Instance != null)
                    {
                        qiehuanzhenghaoScript.Instance.dengluOK(LoginManage.Instant.loginData);
                    }
                }
                else
                {
                    Debug.LogError("MyHttp: GetLoginCallBack 登录成功,但无数据");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetLoginCallBack失败");
                StartHUDControl.Instance.openChongshi();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetLoginCallBack Err = " + e.Message);
        }
    }


    /// <summary>
    /// 对战指令接收 不解析
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetInstructionCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetInstructionCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {

            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetInstructionCallBackcode!=0,失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetInstructionCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 好友原地对战
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetFriendAgainstCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetFriendAgainstCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
            }
            else if (code == 1 || code == 2)
            {
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetFriendAgainstCallBackcode=" + code + " 失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetFriendAgainstCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 匹配应答
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetInvitationReplyCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetInvitationReplyCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
            }
            else if (code == 1 || code == 2)
            {
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetInvitationReplyCallBackcode=" + code + " 失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetInvitationReplyCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 移动端设置Nginx服务器地址保持连接
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetNginxConnectCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetNginxConnectCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
            }
            else if (code == 1 || code == 2)
            {
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetNginxConnectCallBackcode=" + code + " 失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetNginxConnectCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 统计获取游戏数据
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetRawDataCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetRawDataCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd["object"].Contains("user"))
                {
                    RawData.jsonDataToGameData(jd["object"]["user"]);
                    if (FrameworkInit.Instance.isNetLog) Debug.Log("user有则服务器存档为最新");
                }
                else
                {
                    if (FrameworkInit.Instance.isNetLog) Debug.Log("user没有则本地存档为最新");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetRawDataCallBackRawDataCall失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetRawDataCallBack Err = " + e.Message);
        }
    }
    #endregion

    #region CDK和系统公告

    public static void GetCDKeyCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetCDKeyCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    CDKManage.Instant.setCdkData(resultCode, jd["data"].ToString());
                }
                else
                {
                    CDKManage.Instant.setCdkData(resultCode, null);
                }
            }
            else
            {
                CDKManage.Instant.setCdkData(3, null);
            }
        }
        catch (Exception e)
        {
            CDKManage.Instant.setCdkData(3, null);
            Debug.LogError("GetCDKeyCallBack Err = " + e.Message);
        }
    }

    public static void GetNoticeCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetNoticeCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                JsonData noticeObj = null;
                if (jd.Contains("object"))
                {
                    noticeObj = jd["object"];
                    NoticeSystem.Instant.ClearNotice();
                    for (int i = 0; i < noticeObj.Count; i++)
                    {
                        string notice_txt = noticeObj[i].ToString();
                        notice_txt = notice_txt.Replace('~', '\n');
                        NoticeSystem.Instant.AddNotice(notice_txt);
                    }
                    Debug.Log("GameData.noitce.Count="+ NoticeSystem.Instant.NoticeCount());
                }

                if (jd.Count > 0)
                {
                    if (FrameworkInit.Instance.isNetLog) Debug.Log("公告获取成功 length=" + jd.Count);
                }
                else
                {
                    if (FrameworkInit.Instance.isNetLog) Debug.Log("当前无公告");
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetNoticeCallBack Err = " + e.Message);
        }
    }
    #endregion

    #region cs抽奖
    /// <summary>
    /// 抽奖信息获取
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetLotteryInfoCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetLotteryInfoCallBack code = " + code + " result = " + result);
        try
        {
            JsonData jd = JsonMapper.ToObject(result);
            int resultcode = int.Parse(jd["code"].ToString());
            code = resultcode;
            if (code == 0)
            {
                int[][] probability = null;
                string text = null;
                //获取信息
                text = jd["text"].ToString();
                if (jd.Contains("info"))
                {
                    probability = new int[jd["info"].Count][];
                    for (int i = 0; i < jd["info"].Count; i++)
                    {
                        string one_result = jd["info"][i].ToString();
                        probability[i] = new int[2];
                        string[] item = one_result.Split(',');
                        for (int j = 0; j < 2; j++)
                        {
                            probability[i][j] = int.Parse(item[j].Trim());
                        }
                    }
                    for (int i = 0; i < probability.Length; i++)
                    {
                        Debug.Log(probability[i][0] + "_" + probability[i][1]);
                    }
                    Debug.Log(" text==" + text);
                }
            }
            else
            {
                //不参加活动或者参加活动无奖品抽取
                Debug.Log("无内容");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetLotteryInfoCallBack Err = " + e.Message);
        }
    }
    /// <summary>
    /// 抽奖实现
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetLotteryPlayCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetLotteryPlayCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                int index;
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("index"))
                {
                    //获取信息
                    index = int.Parse(jd["index"].ToString());
                    Debug.Log("index ==" + index);
                }
            }
            else
            {
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetLotteryPlayCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 电话号码上传
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetLotteryPhoneCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetLotteryPhoneCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                Debug.Log("信息上传成功");
            }
            else
            {
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetLotteryPhoneCallBack Err = " + e.Message);
        }
    }
    #endregion

    #region 游戏调用数据解析
    /// <summary>
    /// 设置开关
    /// </summary>
    /// <param name="offons"></param>
    public static void setOffOn(string offons)
    {
        string[] offon = offons.Split(',');
        if (offon == null)
        {
            Debug.LogError("MyData==>setOffOn: offon==null");
            return;
        }
        try
        {
            GameData.kaiguan_shangye = int.Parse(offon[0]);
            GameData.kaiguan_sdk = int.Parse(offon[1]);
            GameData.kaiguan_ziyuan = int.Parse(offon[2]);
            GameData.kaiguan_Debug = int.Parse(offon[3]);
            GameData.kaiguan_baoyue = int.Parse(offon[4]);
            GameData.kaiguan_liantong = int.Parse(offon[5]);

            if (GameData.kaiguan_Debug == 0)
            {
                UnityEngine.Debug.logger.logEnabled = false;
            }
            else
            {
                UnityEngine.Debug.logger.logEnabled = true;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyData==>setOffOn:==>" + offons + " error" + e);
        }
    }

    /// <summary>
    /// 解析CDK结果
    /// </summary>
    /// <param name="st"></param>
    public static string setCdkData(string st)
    {
        string prompt = string.Empty;
        string[] st_data = st.Split(';');
        for (int i = 0; i < st_data.Length; i++)
        {
            string[] re_data = st_data[i].Split(',');
            int cdkType = int.Parse(re_data[0]);
            int cdkNum = int.Parse(re_data[1]);
            switch (cdkType)
            {
                case (int)CDKState.CDKSTATE_GOLD: //金币
                    Gold.Instance.setGold(cdkNum);
                    prompt += "金币+" + cdkNum + ",";
                    break;
                case (int)CDKState.CDKSTATE_DIAMOND: //钻石
                    Diamond.Instance.setDiamond(cdkNum);
                    prompt += "钻石+" + cdkNum + ",";
                    break;
            }
        }
        prompt = prompt.Substring(0, prompt.Length - 1);
        SaveData.save();
        return prompt;
    }
    #endregion

    #region SDK对应的回调函数

    /// <summary>
    /// 账号登录
    /// </summary>
    /// <param name="result"></param>
    public static void UserLoginUrlCallBack(int code, string result)
    {
        Debug.Log("登录返回信息：" + result);
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: UserLoginUrlCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0) code = int.Parse(JsonMapper.ToObject(result)["code"].ToString());
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data") && jd.Contains("context"))
                {
                    string data = jd["data"].ToString();
                    string[] dataip = data.Split(':');
                    string strdataip = dataip[0];
                    string strdataip1 = dataip[1];

                    string dataport = jd["context"].ToString();
                    string[] dataiport = dataport.Split(':');
                    string strdataport = dataiport[0];
                    string strdataport1 = dataiport[1];

                    //连接对战服务器
                    BattleManage.Instant.battleAddress = new BattleAddress(strdataip, int.Parse(strdataip1));
                    SocketAddress socketAddress = new SocketAddress(strdataip, int.Parse(strdataip1));
                    SocketManage.battleClient.InitTcpClient(socketAddress);

                    //保存玩家并且跳入界面
                    LoginManage.Instant.SetLoginData(JsonMapper.ToObject<LoginData>(jd["rest"].ToJson()));
                    Debug.Log("登录信息" + LoginManage.Instant.loginData.ToString());

                    //连接Online服务器
                    SocketAddress socketAddress1 = new SocketAddress(strdataport, int.Parse(strdataport1));
                    SocketManage.onlineClient.InitTcpClient(socketAddress1);                 
                    SocketManage.onlineClient.StartConnect();


                    if(qiehuanzhenghaoScript.Instance != null)
                    {
                        qiehuanzhenghaoScript.Instance.dengluOK(LoginManage.Instant.loginData);
                    }
                }
                else
                {
                    Debug.LogError("MyHttp: GetInstructionCallBack对战服务器信息不全");                  
                }
            }
            else if (code == 1)
            {
                //账号不存在
                MyTips.Instance.openTips("账号不存在");
            }
            else if (code == 2)
            {
                //密码错误
                MyTips.Instance.openTips("密码错误");
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: UserLoginUrlCallBack失败");
                
                StartHUDControl.Instance.openChongshi();

            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetLoginCallBack Err = " + e.Message);
            MyTips.Instance.openTips("账号信息有误");

        }
    }

    public static void BindingAccountCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: BindingAccountCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("code"))
                {
                    int resultCode = int.Parse(jd["code"].ToString());
                    if (resultCode == 0)
                    {
                        Debug.Log("绑定成功");
                        LoginManage.Instant.loginData.account = jd["data"].ToString();
                        LoginManage.Instant.loginData.passwold = jd["rest"].ToString();

                        GameData.save_Suid = LoginManage.Instant.loginData.suid;
                        GameData.save_Account = LoginManage.Instant.loginData.account;
                        GameData.save_Passwold = LoginManage.Instant.loginData.passwold;
                        SaveData.save_ServersData();

                        gerenxinxiScript.Instance.bangdingzhanghaoOK(LoginManage.Instant.loginData.account);
                    }
                    else
                    {
                        Debug.Log("绑定失败:用户名存在或已绑定  code=" + resultCode);
                        gerenxinxiScript.Instance.bangdingzhanghaoShibai(0);
                    }
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: BindingAccountCallBack失败");
                gerenxinxiScript.Instance.bangdingzhanghaoShibai(1);
                //绑定帐户上传请求失败
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:BindingAccountCallBack Err = " + e.Message);
        }
    }

    public static void GetPlayerInfoCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetPlayerInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data"))
                {
                    PlayerData playerData = JsonMapper.ToObject<PlayerData>(jd["data"].ToJson());
                    LoginManage.Instant.AlterLoginData(playerData);
                    gerenxinxiScript.Instance.openGerenxinxiOK(LoginManage.Instant.loginData);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetPlayerInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetPlayerInfoCallBack Err = " + e.Message);
        }
    }


    public static void GetIconInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[获取玩家头像信息返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetIconInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    //获取列表
                    if (jd.Contains("data"))
                    {
                        string[] p_head = jd["data"].ToString().Trim().Split('~');
                        List<HeadImageState> headList = new List<HeadImageState>();
                        for (int i = 0; i < p_head.Length; i++)
                        {
                            string[] p_head_1 = p_head[i].Trim().Split(',');
                            headList.Add(new HeadImageState(p_head_1[0], int.Parse(p_head_1[1])));
                        }
                        LoginManage.Instant.AlterAddHeadStateList(headList);
                    }
                    gerenxinxiScript.Instance.openGenghuantouxiang_callBack(false);
                }
                else
                {
                    //没有上传头像列表
                    Debug.Log("没有上传的列表");
                    gerenxinxiScript.Instance.openGenghuantouxiang_callBack(true);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetIconInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetIconInfoCallBack Err = " + e.Message);
        }
    }

    public static void SendIconInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[上传自主头像返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: SendIconInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data"))
                {
                    string iuid = jd["data"].ToString();
                    string fileName = jd["rest"].ToString();
                    LoadAndroidImage.instance.saveAndroidHead(fileName, iuid + ".png");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: SendIconInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:SendIconInfoCallBack Err = " + e.Message);
        }
    }

    public static void LoadIconInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[下载自主头像返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: LoadIconInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data"))
                {
                    string context = jd["context"].ToString();
                    List<string> imagePath = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    List<string> iuid = JsonMapper.ToObject<List<string>>(jd["rest"].ToJson());
                    List<DownHeadImage> list = new List<DownHeadImage>();
                    for (int i = 0; i < imagePath.Count; i++)
                    {
                        DownHeadImage downHeadImage = new DownHeadImage();
                        downHeadImage.iuid = iuid[i];
                        downHeadImage.imagePath = imagePath[i];
                        MyHttp.Instance.StartCoroutine(MyHttp.Instance.getFile_image_0725(downHeadImage, context));
                        list.Add(downHeadImage);
                    }
                    LoginManage.Instant.AlterAddDownHeadList(list);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: LoadIconInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:LoadIconInfoCallBack Err = " + e.Message);
        }
    }

    public static void DeleteIconInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[删除自主头像返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: DeleteIconInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    if (jd.Contains("data"))
                    {
                        string iuid = jd["data"].ToString();
                        xiugaitouxiangScript.Instance.closeShanchuqueren();
                        xiugaitouxiangScript.Instance.setHead(1, null);
                        LoginManage.Instant.RemoveHeadState(iuid);
                    }
                }
                else
                {
                    Debug.Log("删除失败");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: DeleteIconInfoCallBack失败");

            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:DeleteIconInfoCallBack Err = " + e.Message);
        }
    }

    public static void AlterIconInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[修改自主头像返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: AlterIconInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data"))
                {
                    string portrait = jd["data"].ToString();
                    LoginManage.Instant.loginData.portrait = portrait;
                    MyTips.Instance.openTips("保存成功");
                    if (portrait.Length < 3)
                    {
                        if (LobbyHUDControl.Instance != null)
                        {
                            LobbyHUDControl.Instance.setMyPaiHangHead(GameData.Instance.headSprite[int.Parse(portrait)]);
                        }
                    }
                    else
                    {
                        if (LobbyHUDControl.Instance != null)
                        {
                            LobbyHUDControl.Instance.setMyPaiHangHead(xiugaitouxiangScript.Instance.zixuanHead.sprite);
                        }
                    }
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: AlterIconInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:AlterIconInfoCallBack Err = " + e.Message);
        }
    }

    public static void AlterNickAndSexInfoCallBack(int code, string result)
    {
        Debug.Log(string.Format("[修改玩家名称和性别头像返回信息:{0}]", result));
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: AlterNickAndSexInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("code"))
                {
                    int resultCode = int.Parse(jd["code"].ToString());
                
                    if (resultCode == 0)
                    {
                        Debug.Log("修改成功");
                        LoginManage.Instant.loginData.name = jd["data"].ToString();                   
                        if (GameData.xiugainicheng >= 2) Diamond.Instance.setDiamond(-GameData.setNamePrice);
                        gerenxinxiScript.Instance.xiugaiziliaoOK();
                        TalkingDataControl.OnEvent(19, 0,1);
                    }
                    else if(resultCode == 2)
                    {                       
                        MyTips.Instance.openTips("玩家昵称已存在，请换个昵称重新修改！");                        
                        Debug.Log("修改失败 名字重复:  code=" + resultCode);
                    }
                    else
                    {                      
                        MyTips.Instance.openTips("修改失败 名字重复");
                        Debug.Log("修改失败 名字重复:  code=" + resultCode);
                    }
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: AlterNickAndSexInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:AlterNickAndSexInfoCallBack Err = " + e.Message);
        }
    }

    public static void ExchangeRedeemInfoCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: ExchangeRedeemInfoCallBack code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("code"))
                {

                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: ExchangeRedeemInfoCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:ExchangeRedeemInfoCallBack Err = " + e.Message);
        }
    }


    //获取邮件列表回调
    public static void GetEmailListCallBack(int code, string result)
    {
        Debug.Log("获取邮件列表返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：有数据 1：没有邮件 2：系统错误】
                if (resultCode == 0)
                {
                    List<EmailData> newEmailList = JsonMapper.ToObject<List<EmailData>>(jd["data"].ToJson());
                    EmailManage.Instant.setNewMailList(newEmailList);
                }
                else if (resultCode == 1)
                {
                    Debug.Log("当前没有邮件---------------------");
                }
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.youjian = true;
                    for (int i = 0; i < EmailManage.Instant.emailList.Count; i++)
                    {
                        if (!EmailManage.Instant.emailList[i].isOpenMail())
                        {
                            LobbyHUDControl.Instance.setHongdian(4, true);
                            break;
                        }
                    }
                    if (LobbyHUDControl.Instance.openYoujian)
                    {
                        LobbyHUDControl.Instance.openYoujianOK();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    //领取奖励邮件回调
    public static void GetEmailAwardCallBack(int code, string result)
    {
        Debug.Log("领取奖励邮件返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    int iuid = int.Parse(jd["context"].ToString());
                    EmailManage.Instant.EmailReceiveAward(iuid);
                }
                else
                {
                    Debug.Log("领取奖励邮件返回信息：失败");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    //发送邮件请求回调
    public static void GetEmailSendCallBack(int code, string result)
    {
        Debug.Log("发送邮件回调邮件返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：扣钱不足】
                if (resultCode == 0)
                {
                    sendMailScript.Instance.fasongOK();
                    Debug.Log("成功");
                }
                else if (resultCode == 1)
                {
                    MyTips.Instance.openTips("资源不足,发送失败");
                    Debug.Log("资源不足");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    //删除邮件请求回调
    public static void DeleteEmailCallBack(int code, string result)
    {
        Debug.Log("删除邮件返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：有数据 1：没有该邮件（没有就当做删除成功处理） 2：系统错误】
                if (resultCode == 0)
                {
                    int iuid = int.Parse(jd["context"].ToString());
                    EmailManage.Instant.DeleteEmail(iuid);
                }
                else if (resultCode == 1)
                {
                    Debug.Log("失败");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    //打开邮件请求回调
    public static void OpenEmailCallBack(int code, string result)
    {
        Debug.Log("打开邮件返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    int iuid = int.Parse(jd["context"].ToString());
                    EmailManage.Instant.OpenEmail(iuid);
                }
                else if (resultCode == 1)
                {
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    #endregion

    #region 排行榜回调
    public static void GetWordRankingListCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.Log(string.Format("[获取陀螺世界排行榜：code={0},result={1}]", code, result));
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int type = int.Parse(jd["context"].ToString());
                if (jd.Contains("data") && jd.Contains("rest"))
                {
                    List<string> rankList = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    string rank = jd["rest"].ToString();
                    GameData.SetWorldRankList(type, rankList, rank);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("获取陀螺世界排行榜失败");
                if (LobbyHUDControl.Instance != null)
                {
                    if (LobbyHUDControl.Instance.paihangType == 0)
                    {
                        GameData.Instance.updataRank(0);
                    }
                    else
                    {
                        GameData.Instance.updataRank(1);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("获取陀螺世界排行榜失败: " + e.Message);
            if (LobbyHUDControl.Instance != null)
            {
                if (LobbyHUDControl.Instance.paihangType == 0)
                {
                    GameData.Instance.updataRank(0);
                }
                else
                {
                    GameData.Instance.updataRank(1);
                }
            }
        }
    }
    public static void GetFriendRankingListCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.Log(string.Format("[获取陀螺好友排行列榜：code={0},result={1}]", code, result));
        if (code == 0)
        {
            try
            {
                Debug.Log("获取好友排行返回信息：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data") && jd.Contains("rest"))
                {
                    List<string> rankList = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    GameData.SetFriendRankList(rankList);
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);

            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    #endregion

    #region 好友
    //获取好友列表回调
    public static void GetFriendListCallBack(int code, string result)
    {
        Debug.Log("获取好友列表返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    List<string> stateData = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    string rank = jd["rest"].ToString();
                    FriendManager.Instant.setFriendList(stateData, rank);
                }
                else
                {
                    Debug.Log("没有找到对应玩家=>" + jd["context"].ToString());
                }
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.openHaoyou = true;
                    LobbyHUDControl.Instance.openHaoyouListOK();
                    if (LobbyHUDControl.Instance.openDuizhanBoo)
                    {
                        haoyouduizhanScript.Instance.addHaoyou(0);
                        LobbyHUDControl.Instance.openDuizhanBoo = false;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    //添加好友回调
    public static void AddFriendCallBack(int code, string result)
    {
        Debug.Log("添加好友返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：通知发送成功 1：好友已存在 其他】
                if (resultCode == 0)
                {
                    Debug.Log("添加消息发送成功");
                    tianjiahaoyouScript.Instance.quedingOK();
                }
                else if (resultCode == 1)
                {
                    MyTips.Instance.openTips("已经存在于好友列表中");
                }
                else
                {
                    MyTips.Instance.openTips("发送失败");
                    Debug.Log("没有找到对应玩家");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    //获取添加好友申请列表回调
    public static void GetFriendRequestListCallBack(int code, string result)
    {
        Debug.Log("添加好友申请列表返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：有数据 1：没有好友申请】
                if (resultCode == 0)
                {
                    List<string> stateData = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    FriendManager.Instant.setFriendProposerList(stateData);
                    if (LobbyHUDControl.Instance != null)
                    {
                        LobbyHUDControl.Instance.setHongdian(0, true);
                    }
                }
                else
                {
                    if (LobbyHUDControl.Instance != null)
                    {
                        if (GameData.baifangGM > 0)
                        {
                            LobbyHUDControl.Instance.setHongdian(0, false);
                        }
                    }
                    Debug.Log("没有好友申请");
                    FriendManager.Instant.setFriendProposerList(new List<string>());
                }
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.shenqingliebiaoBoo = true;
                }
                if (haoyouScript.Instance != null)
                {
                    haoyouScript.Instance.shenqingliebiaoOK();
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    //应答好友添加请求回调
    public static void GetFriendRequestReplyCallBack(int code, string result)
    {
        Debug.Log("添加好友申请应答返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：好友已经存在或者不能添加自身 2：没有好友申请】
                if (resultCode == 0)
                {
                    string iuid = jd["data"].ToString();

                    Friend friend = FriendManager.Instant.getFriendProposer(iuid);
                    FriendManager.Instant.addFriend(friend);
                    FriendManager.Instant.deleteFriendProposer(iuid);
                    haoyouScript.Instance.shenqingliebiaoOK();

                    Debug.Log("成功添加好友：" + iuid);
                    string send = "" + LoginManage.Instant.loginData.suid + "," + iuid;
                    SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_ShenQingTongYi, send);
                }
                else if (resultCode == 1)
                {

                    Debug.Log("好友已经存在或者不能添加自身");
                }
                else
                {
                    Debug.Log("没有好友申请");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    //获取随机好友数据回调
    public static void GetRandomFriendCallBack(int code, string result)
    {
        Debug.Log("获取随机好友返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：有数据 1：没有找到对应玩家】
                if (resultCode == 0)
                {
                    List<string> stateData = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    FriendManager.Instant.setFindFriendList(stateData);

                }
                else
                {
                    Debug.Log("没有找到对应玩家");
                    //空数据处理
                    FriendManager.Instant.setFindFriendList(new List<string>());
                }
                haoyouScript.Instance.chazhaoOK();
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    //查找好友信息回调
    public static void GetFindFriendCallBack(int code, string result)
    {
        Debug.Log("获取随机好友返回信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：有数据 1：没有找到对应玩家】
                if (resultCode == 0)
                {
                    List<string> stateData = JsonMapper.ToObject<List<string>>(jd["data"].ToJson());
                    FriendManager.Instant.setFindFriendList(stateData);
                    haoyouScript.Instance.chazhaoOK();
                }
                else
                {
                    Debug.Log("没有找到对应玩家");
                    MyTips.Instance.openTips("没有找到对应玩家");
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    //删除好友请求回调
    public static void GetDeleteFriendCallBack(int code, string result)
    {
        Debug.Log("删除好友信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                // code【0表示成功】
                if (resultCode == 0)
                {
                    string iuid = jd["data"].ToString();
                    FriendManager.Instant.deleteFriend(iuid);
                    haoyouScript.Instance.haoyouliebiaoOK();
                    shanchuhaoyouScript.Instance.close();
                    MyTips.Instance.openTips("删除成功");
                }
                else
                {
                    Debug.Log("删除失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    public static void GetDelectApplyFriendCallBack(int code, string result)
    {
        Debug.Log("拒绝好友申请请求信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：表示成功】
                if (resultCode == 0)
                {
                    string iuid = jd["data"].ToString();

                    FriendManager.Instant.deleteFriendProposer(iuid);
                    haoyouScript.Instance.shenqingliebiaoOK();
                }
                else
                {
                    Debug.Log("删除失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    #endregion

    #region 个人空间
    /// <summary>
    /// 个人空间全部数据请求回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetZoneDataCallBack(int code, string result)
    {
        Debug.Log("个人空间全部数据请求回调：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：请求成功，1：请求失败】
                if (resultCode == 0)
                {
                    //context【0：本人请求，1：他人请求】
                    string[] arg = jd["context"].ToString().Split(',');
                    int type = int.Parse(arg[0]);
                    string iuid = arg[1];
                    if (type == 0)
                    {
                        string liuyan = jd["data"]["liuyan"].ToString();
                        string rongyu = jd["data"]["rongyu"].ToString();
                        string gongxun = jd["data"]["honorStand"].ToString();
                        string jindan = jd["data"]["qiang"].ToString();
                        ZoneManager.Instant.setZoneMyData(iuid,rongyu,gongxun, jindan,liuyan);

                        if (LobbyHUDControl.Instance != null)
                        {
                            LobbyHUDControl.Instance.openKongjianOK(0);
                        }
                    }
                    else
                    {
                        string[] head = jd["rest"].ToString().Split(':');
                        int sex = int.Parse(head[0]);
                        string headid = head[1];
                        string rongyu = jd["data"]["rongyu"].ToString();
                        string gongxun = jd["data"]["honorStand"].ToString();
                        string jindan = jd["data"]["qiang"].ToString();
                        string liuyan = jd["data"]["liuyan"].ToString();

                        List<ToupieData> otherTuoLuo = JsonMapper.ToObject<List<ToupieData>>(jd["data"]["reserve"].ToJson());
                        for (int i = 0; i < otherTuoLuo.Count; i++)
                        {
                            otherTuoLuo[i].GetSkinData();
                            otherTuoLuo[i].doUpDataPower();
                        }
                        otherTuoLuo.Sort(delegate (ToupieData x, ToupieData y) { return y.getPower().CompareTo(x.getPower()); });


                        ZoneManager.Instant.setZoneOtherData(iuid, rongyu, gongxun, jindan, otherTuoLuo, liuyan, headid,sex);
                        if (LobbyHUDControl.Instance != null)
                        {
                            LobbyHUDControl.Instance.openKongjianOK(1);
                        }
                    }
                }
                else
                {
                    Debug.Log("个人空间全部数据请求回调失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 陀螺墙或者荣誉墙修改回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetChangeGyroWallCallBack(int code, string result)
    {
        Debug.Log("陀螺墙修改信息：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());

                //请求成功
                if (resultCode == 0)
                {
                    string index = jd["data"].ToString();
                    string type = jd["context"].ToString();
                    if (type.Equals("0"))
                    {
                        ZoneManager.Instant.zoneGyroWall.serverReceive_AddGyroInWall(index);
                        KongJianPannelInit.Instance.updataTuoluo();
                        //关闭陀螺展示列表
                        if (KongJianPannelInit.tuoluozhanshiliebiao)
                        {
                            KongJianPannelInit.tuoluozhanshiliebiaoObj.GetComponent<tuoluoliebiaoScript>().quedingOK();
                        }                       
                    }
                    else
                    {
                        ZoneManager.Instant.zonehonorWall.serverReceive_AddHonorInWall(index);
                        KongJianPannelInit.Instance.updataRongyu();
                        //关闭荣誉展示列表
                        if (KongJianPannelInit.rongyuzhanshiliebiao)
                        {
                            KongJianPannelInit.rongyuzhanshiliebiaoObj.GetComponent<RongyuZhanShiLieBiaoScript>().quedingOK();
                        }
                    }
                }
                else
                {
                    Debug.Log("修改失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 空间留言，单个领取
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetZoneMessageReceiveCallBack(int code, string result)
    {
        Debug.Log("空间留言,单一领取：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：请求成功，1：请求失败】
                if (resultCode == 0)
                {
                    string index = jd["data"].ToString();
                    ZoneManager.Instant.zoneMessageBoard.ServerReceive_LingQu(int.Parse(index));
                }
                else
                {
                    Debug.Log("空间留言 单一领取失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 空间留言 全部领取
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetZoneMessageReceiveAllCallBack(int code, string result)
    {
        Debug.Log("空间留言 全部领取：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：请求成功，1：请求失败】
                if (resultCode == 0)
                {
                    string[] args = jd["data"].ToString().Split(',');
                    int[] index = new int[args.Length];
                    for (int i = 0; i < index.Length; i++)
                    {
                        index[i] = int.Parse(args[i]);
                    }
                    ZoneManager.Instant.zoneMessageBoard.ServerReceive_LingQuAll(index);
                }
                else
                {
                    Debug.Log("空间留言  全部领取失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 领取他人空间奖励
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetZoneMessageReceiveOtherCallBack(int code, string result)
    {
        Debug.Log("查看他人空间 领取奖励：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：请求成功，1：请求失败】
                if (resultCode == 0)
                {
                    string type = jd["data"].ToString();
                    ZoneManager.Instant.zoneMessageBoard.ServerReceive_OtherLingQu(type);
                }
                else
                {
                    Debug.Log("查看他人空间 领取奖励失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 领取或者留言
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetZoneAddMsgCallBack(int code, string result)
    {
        Debug.Log("领取他人空间奖励并留言：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    string type = jd["data"].ToString();
                    string words= jd["rest"].ToString();
                    ZoneManager.Instant.zoneMessageBoard.ServerReceive_OtherLingQu_deduct(type,words);
                }
                else
                {
                    Debug.Log("领取他人空间奖励并留言失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 扩展陀螺墙或荣誉墙
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetGyorNum(int code, string result)
    {
        Debug.Log("增加陀螺墙位置：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    string level = jd["data"].ToString();
                    string type = jd["context"].ToString();
                    string[] exchange = jd["rest"].ToString().Split(',');
                    if (type.Equals("0"))
                    {
                        ZoneManager.Instant.setZoneWallLv(level);
                        KongJianPannelInit.Instance.updataTuoluo();  
                        TalkingDataControl.OnEvent(23, 20, ZoneManager.Instant.zoneGyroWall.getHasGyro().Length);
                    }
                    else
                    {
                        ZoneManager.Instant.setZoneHonorWallLv(level);
                        KongJianPannelInit.Instance.updataRongyu();
                        TalkingDataControl.OnEvent(24, 20, ZoneManager.Instant.zonehonorWall.wallMax);
                    }
                    int kind = int.Parse(exchange[0]);//kind【10：金币 11：钻石】
                    int newLevel = int.Parse(exchange[1]);//newLevel【新等级】
                    int needNum = int.Parse(exchange[2]);//needNum【消费数量】
                    if (kind == 10)
                    {
                        //金币
                        Gold.Instance.setGold(-needNum);
                    }
                    else if (kind == 11)
                    {
                        //钻石
                        Diamond.Instance.setDiamond(-needNum);
                    }
                    MyTips.Instance.openTips("解锁展位成功");
                }
                else
                {
                    Debug.Log("资源不足=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    #endregion

    #region 成就
    /// <summary>
    /// 获取成就信息列表
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetChengJiuList(int code, string result)
    {
        Debug.Log("成就列表：" + result);
        if (code == 0)
        {
            try
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    //获取成就总进度
                    string progress = jd["data"].ToString();
                    //获取成就领奖列表
                    string receive = jd["rest"].ToString();
                    AchievementManager.Instant.setAchievementData(receive, progress);
                    if (LobbyHUDControl.Instance != null)
                    {                       
                        GameData.Instance.setChengjiu((int)AchievementId.ACHIEVE_DWSJ, LoginManage.Instant.loginData.grading);
                        LobbyHUDControl.Instance.chengjiu = true;
                        chengjiuData tempData = null;
                        for (int i = 0; i < AchievementManager.Instant.getRecive().Length; i++)
                        {
                            tempData = GameData.Instance.chengjiuObj.dataArray[i];
                            //判断已经完成但是没有领取成就
                            if (AchievementManager.Instant.getRecive()[i] == 0
                                && AchievementManager.Instant.getProgress()[tempData.Type] >= tempData.Xuqiu && tempData.Type != (int)AchievementState.ACHIEVESTATE_DAWAN)
                            {
                                LobbyHUDControl.Instance.setHongdian(3, true);
                                break;
                            }
                        }
                        if (LobbyHUDControl.Instance.openChengjiu)
                        {
                            LobbyHUDControl.Instance.openChengjiuOK();
                        }
                    }
                }
                else
                {
                    Debug.Log("成就列表失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    /// <summary>
    /// 更新成就
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetChangeChengJiu(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("更新成就：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    int type = int.Parse(jd["data"].ToString());
                    int progress = int.Parse(jd["rest"].ToString());

                    AchievementManager.Instant.setAchievement(type, progress);
                    if (LobbyHUDControl.Instance != null)
                    {
                        chengjiuData tempData = null;
                        for (int i = 0; i < AchievementManager.Instant.getRecive().Length; i++)
                        {
                            tempData = GameData.Instance.chengjiuObj.dataArray[i];
                            //判断已经完成但是没有领取成就
                            if (AchievementManager.Instant.getRecive()[i] == 0
                                && AchievementManager.Instant.getProgress()[tempData.Type] >= tempData.Xuqiu && tempData.Type != (int)AchievementState.ACHIEVESTATE_DAWAN)
                            {
                                if (LobbyHUDControl.Instance != null)
                                {
                                    LobbyHUDControl.Instance.setHongdian(3, true);
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Debug.Log("更新成就失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    /// <summary>
    /// 领取成就奖励
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetChengJiuAward(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("领取成就奖励：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    string type = jd["data"].ToString();
                    int progress = int.Parse(jd["rest"].ToString());

                    AchievementManager.Instant.setReceiveAt(progress, type);
                }
                else
                {
                    Debug.Log("领取成就奖励失败=>" + jd["context"].ToString());
                    AchievementManager.Instant.setReceiveFail(jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
    #endregion

    #region 任务
    /// <summary>
    /// 获取任务列表
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetMissionList(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("任务列表：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    int allProgress = int.Parse(jd["data"]["sumtaskaward"].ToString());
                    string iuidStr = jd["data"]["taskid"].ToString();
                    string progressStr = jd["data"]["task"].ToString();
                    string receiveStr = jd["data"]["awardtask"].ToString();
                    MissionManager.Instant.setMissionData(allProgress, iuidStr, progressStr, receiveStr);
                    if (LobbyHUDControl.Instance != null)
                    {
                        LobbyHUDControl.Instance.renwu = true;
                        //判断是否有可领取奖励的任务
                        for (int i = 0; i < MissionManager.Instant.missionID.Length; i++)
                        {
                            renwuData tempData = GameData.Instance.renwuObj.dataArray[MissionManager.Instant.missionID[i]];
                            if (MissionManager.Instant.missionReceive[i] == 0 && MissionManager.Instant.missionProgress[i] >= tempData.Xuqiu)
                            {
                                LobbyHUDControl.Instance.setHongdian(2, true);
                                break;
                            }
                        }
                        if (LobbyHUDControl.Instance.openRenwu)
                        {
                            LobbyHUDControl.Instance.openRenwuOK();
                        }
                    }
                    GameData.Instance.setRenwu((int)MissionState.MISSIONSTATE_NEWHAND, 1);
                }
                else
                {
                    Debug.Log("任务列表失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 更新任务进度回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetChangeMission(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("更新任务：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    string iuidStr = jd["data"]["taskid"].ToString();
                    string receiveStr = jd["data"]["awardtask"].ToString();
                    string progressStr = jd["data"]["task"].ToString();
                    MissionManager.Instant.setMission(iuidStr, receiveStr,progressStr);

                    if (LobbyHUDControl.Instance != null)
                    {
                        //判断是否有可领取奖励的任务
                        for (int i = 0; i < MissionManager.Instant.missionID.Length; i++)
                        {
                            renwuData tempData = GameData.Instance.renwuObj.dataArray[MissionManager.Instant.missionID[i]];
                            if (MissionManager.Instant.missionReceive[i] == 0 && MissionManager.Instant.missionProgress[i] >= tempData.Xuqiu)
                            {
                                LobbyHUDControl.Instance.setHongdian(2, true);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Debug.Log("更新任务失败=>" + jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 领取任务奖励
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetMissionAward(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("领取任务奖励：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    int iuid = int.Parse(jd["data"].ToString());
                    string property = jd["rest"].ToString();
                    MissionManager.Instant.setReceive(iuid,property);
                    MyTips.Instance.openTips("奖励领取成功");
                }
                else
                {
                    Debug.Log("领取任务奖励失败=>" + jd["context"].ToString());
                    MissionManager.Instant.setReceiveFail(jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 领取任务总领奖励
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetMissionAllAward(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("领取任务总奖励：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                //code【0：成功 1：失败】
                if (resultCode == 0)
                {
                    //更新任务领奖记录
                    string records = jd["data"].ToString();
                    MissionManager.Instant.setReceiveAll(records);
                    MyTips.Instance.openTips("奖励领取成功");
                }
                else if (resultCode == 2)
                {
                    Debug.Log("已经领取=>" + jd["context"].ToString());
                    MissionManager.Instant.setReceiveAllFail(resultCode,jd["context"].ToString());
                }
                else
                {
                    Debug.Log("领取任务总奖励失败=>" + jd["context"].ToString());
                    MissionManager.Instant.setReceiveAllFail(resultCode,jd["context"].ToString());
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    #endregion

    #region 签到
    public static void GetSignListCallBack(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("获取签到列表返回信息：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                string st = jd["data"].ToString();

                #region 解析签到状态
                SignManage.Instant.isSignIn = int.Parse(jd["code"].ToString() );
                SignManage.Instant.SignInNumMax = int.Parse(jd["rest"].ToString());
                SignManage.Instant.SetSignList(st);
                #endregion
                if (LobbyHUDControl.Instance != null)
                {
                    LobbyHUDControl.Instance.jiangli = true;
                    if (SignManage.Instant.isSignIn == 0)
                    {
                        LobbyHUDControl.Instance.setHongdian(1, true);
                    }
                    else
                    {
                        LobbyHUDControl.Instance.setHongdian(1, false);
                    }
                    if (LobbyHUDControl.Instance.openJiangli)
                    {
                        LobbyHUDControl.Instance.openDengluOK();
                    }
                }
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    public static void SendPlayerSignCallBack(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("发送玩家签到信息返回信息：" + result);
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode= int.Parse(jd["code"].ToString());
                SignManage.Instant.AlterSignList(resultCode);
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }
#endregion

    #region 陀螺回调
    /// <summary>
    /// 获取陀螺列表
    /// </summary>
    /// <param name="result"></param>
    public static void GetToupieListCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("获取陀螺信息:" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                if (jd.Contains("data"))
                {
                    List<ToupieData> list = JsonMapper.ToObject<List<ToupieData>>(jd["data"].ToJson());  
                    BagManage.Instant.ToupieClear();
                    foreach (ToupieData item in list)
                    {
                        item.GetSkinData();
                        item.doUpDataPower();
                        BagManage.Instant.AddToupie(item);
                    }
                    BagManage.Instant.sortToupieList();
                    
                    if (TalkingDataControl.tuoluoNum < 2 && BagManage.Instant.toupieList.Count == 2)
                    {
                        TalkingDataControl.OnEvent(10, 5, 2);
                        TalkingDataControl.tuoluoNum = 2;
                        SaveData.save();
                    }
                    if (TalkingDataControl.tuoluoNum < 3 && BagManage.Instant.toupieList.Count == 3)
                    {
                        TalkingDataControl.OnEvent(10, 6, 3);
                        TalkingDataControl.tuoluoNum = 3;
                        SaveData.save();
                    }

                    if (TalkingDataControl.tuoluoNum < 4 && BagManage.Instant.toupieList.Count == 4)
                    {
                        TalkingDataControl.OnEvent(10, 7, 4);
                        TalkingDataControl.tuoluoNum = 4;
                        SaveData.save();
                    }

                }

                if (LobbyHUDControl.Instance != null)
                {
                    //先将所有已经加载的陀螺清理掉
                    tuoluolingjianScript.Instance.list.Clear();
                    tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2(tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetComponent<RectTransform>().rect.width, 0);
                    for (int i = 0; i < tuoluolingjianScript.Instance.tuoluoPrefabsParent.childCount; i++)
                    {
                        GameObject.Destroy(tuoluolingjianScript.Instance.tuoluoPrefabsParent.GetChild(i).gameObject);
                    }

                    for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++)
                    {
                        tuoluolingjianScript.Instance.addTuoluoPrefabs(i);
                    }
                    tuoluolingjianScript.Instance.openTuoluoOK();
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetToupieListCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetToupieListCallBack Err = " + e.Message);
        }

    }

    /// <summary>
    /// 发送组装陀螺请求
    /// </summary>
    public static void SengToupieCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("上传组装的新陀螺返回信息：" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToJson());
                if (state == 0)
                {
                    if (jd.Contains("data"))
                    {
                        ToupieData item = JsonMapper.ToObject<ToupieData>(jd["data"].ToJson());
                        item.GetSkinData();
                        BagManage.Instant.AddToupie(item);
                        BagManage.Instant.sortToupieList();
                        MyTips.Instance.openTips("新的陀螺已组合成功");
                        if (LobbyHUDControl.Instance != null)
                        {
                            tuoluolingjianScript.Instance.zuheOK(item.iuid);
                            //更新空间
                            LobbyHUDControl.Instance.kongjianBoo = false;
                        }
                    }
                    if (jd.Contains("rest"))
                    {
                    }
                }
                else
                {
                    if (LobbyHUDControl.Instance != null)
                    {
                        tuoluolingjianScript.Instance.zuheFail();
                    }
                    MyTips.Instance.openTips("组合失败");
                    Debug.Log("材料不足");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: SengToupieCallBack失败");
                if (LobbyHUDControl.Instance != null)
                {
                    tuoluolingjianScript.Instance.zuheFail();
                }
                MyTips.Instance.openTips("组合失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:SengToupieCallBack Err = " + e.Message);
            if (LobbyHUDControl.Instance != null)
            {
                tuoluolingjianScript.Instance.zuheFail();
            }
            MyTips.Instance.openTips("组合失败");
        }
    }

    /// <summary>
    /// 拆分陀螺
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void DeleteToupieCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("拆分组装的新陀螺返回信息：" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    int index = int.Parse(jd["rest"].ToString());
                    string iuid = jd["data"].ToString();
                    BagManage.Instant.DeleteToupie(index, iuid);
                    if (LobbyHUDControl.Instance != null)
                    {
                        tuoluofenjieScript.Instance.fenjieOK();
                        //更新空间
                        LobbyHUDControl.Instance.kongjianBoo = false;
                    }
                }
                if (state == 1)
                {
                    MyTips.Instance.openTips("当前陀螺不能被拆分!可能在陀螺墙有使用");
                    Debug.Log("当前陀螺不能被拆分!可能在陀螺墙有使用");
                }
            }
            else
            {

            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:DeleteToupieCallBack Err = " + e.Message);
        }

    }

    /// <summary>
    /// 修改陀螺名称
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void AlterToupieNameCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("更名组装的新陀螺返回信息：" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    BagManage.Instant.AlterToupie(int.Parse(jd["data"].ToString()), jd["rest"].ToString());
                    if (LobbyHUDControl.Instance != null)
                    {
                        tuoluolingjianScript.Instance.closeSetName();
                        Diamond.Instance.setDiamond(-GameData.setTuoluoNamePrice);
                        //更新空间
                        LobbyHUDControl.Instance.kongjianBoo = false;
                        GameData.Instance.setChengjiu((int)AchievementId.ACHIEVE_MINGMING, 1);
                        MyTips.Instance.openTips("陀螺昵称修改成功");

                        TalkingDataControl.OnEvent(21, 0, 1);
                    }
                }
                if (state == 1)
                {
                    //金币不足
                    Debug.Log("金币不足！");
                }
                if (state == 2)
                {
                    //不存在
                    Debug.Log("陀螺不存在！");
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:AlterToupieNameCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 获取陀螺组装材料
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetTuopieChipCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("获取组装陀螺的碎片返回信息：" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    if (jd.Contains("data"))
                    {
                        ToupieBag bag = JsonMapper.ToObject<ToupieBag>(jd["data"].ToJson());
                        BagManage.Instant.AlterToupieBag(bag);
                    }
                    if (jd.Contains("rest"))
                    {

                    }
                }
                if (state == 1)
                {
                    BagManage.Instant.AlterToupieBag(new ToupieBag());
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetTuopieChipCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetTuopieChipCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 购买陀螺组装材料
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetBuyTuopieChipCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("购买陀螺的碎片返回信息：" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    if (jd.Contains("data"))
                    {
                        ToupieChipData data = JsonMapper.ToObject<ToupieChipData>(jd["data"].ToJson());
                        BagManage.Instant.AlterToupieBag(data);
                        tuoluolingjianScript.Instance.buyLingjianOK();
                        Shop.Instance.buyItemOK();
                    }
                    if (jd.Contains("rest"))
                    {
                        ResourceData data = JsonMapper.ToObject<ResourceData>(jd["rest"].ToJson());
                        LoginManage.Instant.AlterLoginData(data);
                        Gold.Instance.setGold(data.wealth - GameData.gold);
                        Diamond.Instance.setDiamond(data.diamond - GameData.diamond);
                    }
                }
                if (state == 1)
                {
                    Debug.Log("===============>购买陀螺碎片失败");
                }
                if (state == 2)
                {
                    Debug.Log("===============>资源不足");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetBuyTuopieChipCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetBuyTuopieChipCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 使用陀螺经验卡
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void UseToupieCradCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("使用陀螺经验卡回调" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    BagManage.Instant.AddToupieExp(int.Parse(jd["data"].ToString()), int.Parse(jd["context"].ToString()));
                    if (LobbyHUDControl.Instance != null)
                    {
                        tuoluolingjianScript.Instance.useItemOK();
                        //更新空间
                        LobbyHUDControl.Instance.kongjianBoo = false;
                    }
                }
                if (state == 1)
                {
                    //材料不足
                    Debug.Log("材料不足！");
                }
                if (state == 2)
                {
                    //不存在
                    Debug.Log("陀螺不存在！");
                }
            }
            else
            {

            }
        }
        catch (Exception e)
        {
            Debug.LogError("UseToupieCradCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 陀螺进阶
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GetAdvanceGyro(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("陀螺进阶" + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    //获得陀螺对应级数
                    int data = int.Parse(jd["data"].ToString());
                    tuoluolingjianScript.Instance.useItemOK();
                    Debug.Log("进阶成功");
                }
                if (state == 1)
                {
                    Debug.Log("陀螺不存在");
                }
                if (state == 2)
                {
                    Debug.Log("材料不存在！");
                }
            }
            else
            {
                Debug.Log("进阶失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("GetAdvanceGyro Err = " + e.Message);
        }
    }

    /// <summary>
    /// 设置出站的陀螺
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void SetPlayedTuopieCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("设置出战的陀螺返回 code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int state = int.Parse(jd["code"].ToString());
                if (state == 0)
                {
                    BagManage.Instant.SetToupie(int.Parse(jd["data"].ToString()));
                    tuoluolingjianScript.Instance.chuzhanOK();
                }
                if (state == 1)
                {
                    Debug.Log("选中失败！");
                }
                if (state == 2)
                {
                    Debug.Log("陀螺不存在！");
                }
            }
            else
            {

            }
        }
        catch (Exception e)
        {
            Debug.LogError("SetPlayedTuopieCallBack Err = " + e.Message);
        }
    }

    #endregion

    #region 购买和充值的回调

    /// <summary>
    /// 增加资源回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void AddQovdCallBack(int code, string result)
    {
        if (code == 0)
        {
            try
            {
                Debug.Log("增加资源返回信息：" + result);
            }
            catch (Exception e)
            {
                Debug.Log("解析数据错误：" + e.Message);
            }
        }
        else
        {
            Debug.Log("不成功");
        }
    }

    /// <summary>
    /// 购买物品的回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void BuyQovdCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("购买资源回调 code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    if (jd.Contains("data"))
                    {
                        LoginManage.Instant.loginData.wealth = int.Parse(jd["data"].ToJson());
                        if (GameData.gold != LoginManage.Instant.loginData.wealth)
                        {
                            Debug.Log("LoginManage.Instant.loginData.wealth===" + LoginManage.Instant.loginData.wealth);
                            Shop.Instance.showUpDataGold(LoginManage.Instant.loginData.wealth);
                        }
                    }
                    if (jd.Contains("rest"))
                    {
                        LoginManage.Instant.loginData.diamond = int.Parse(jd["rest"].ToJson());
                        if (GameData.diamond != LoginManage.Instant.loginData.diamond)
                        {
                            Shop.Instance.showUpDataDiamond(LoginManage.Instant.loginData.diamond);
                        }
                    }
                }
                else if (resultCode == 1)
                {
                    Debug.Log("===============>购买资源失败");
                }
                else if (resultCode == 2)
                {
                    Debug.Log("===============>资源不足");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: GetBuyQovdCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:GetBuyQovdCallBack Err = " + e.Message);
        }
    }



    /// <summary>
    /// 钻石购买金币回调
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void UpResourceCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("购买金币消耗钻石回调 code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int resultCode = int.Parse(jd["code"].ToString());
                if (resultCode == 0)
                {
                    //钻石，金币
                    string[] args = jd["data"].ToString().Split(':');
                    int diamond = int.Parse(args[0]);
                    int gold = int.Parse(args[1]);
                    int index=int.Parse(args[2]);
                    Debug.Log(string.Format("[钻石={0}，金币：{1}，type={2}]", diamond, gold,index));
                    BagManage.Instant.goldDict.Remove(index);
                    
                    LoginManage.Instant.loginData.diamond = diamond;
                    LoginManage.Instant.loginData.wealth = gold;

                    if (GameData.diamond != LoginManage.Instant.loginData.diamond)
                    {                       
                        Shop.Instance.showUpDataDiamond(LoginManage.Instant.loginData.diamond);
                    }
                    if (GameData.gold != LoginManage.Instant.loginData.wealth)
                    {                       
                        Shop.Instance.showUpDataGold(LoginManage.Instant.loginData.wealth);
                    }
                }
                else if (resultCode == 1)
                {
                    MyTips.Instance.openTips(Shop.Instance.parent, "钻石不足");
                }else if (resultCode == 2)
                {
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp: UpResourceCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:UpResourceCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    ///  单机游戏结算
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void SingleSettleCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("单机结算回调 code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int result_code = int.Parse(jd["code"].ToString());
                //code【0:成功 1：资源添加失败 2：用户不存在】
                if (result_code == 0)
                {
                    if (jd.Contains("data"))
                    {
                        string[] evenResource = jd["data"].ToString().Split('|');
                        LoginManage.Instant.loginData.wealth = int.Parse(evenResource[0]);
                        LoginManage.Instant.loginData.diamond = int.Parse(evenResource[1]);
                        WinScript.Instance.panelDanji.SetActive(true);
                    }
                }
                else if (result_code == 1)
                {
                    Debug.Log("资源添加失败");
                    Shop.Instance.openDuanxian(0);
                }
                else if (result_code == 2)
                {
                    Debug.Log("用户不存在！");
                    Shop.Instance.openDuanxian(0);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp:SingleSettleCallBack失败");
                Shop.Instance.openDuanxian(0);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:SingleSettleCallBack Err = " + e.Message);
            Shop.Instance.openDuanxian(0);
        }
    }

    /// <summary>
    /// 获取存档进度
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void ArchiveDataCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("存档进度   code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int result_code = int.Parse(jd["code"].ToString());
                //code【0:增加成功 1：参数不合法 2：系统错误】
                if (result_code == (int)ArchiveState.ARCHIVE_OK)
                {
                    ArchiveManager.Instant.getUpArchive();
                }
                else if (result_code == (int)ArchiveState.ARCHIVE_NOTOFF || result_code == (int)ArchiveState.ARCHIVE_SERVEROFF)
                {

                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp:ArchiveDataCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:ArchiveDataCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 教学进度提交
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void UpTempoDataCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("教学进度   code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int result_code = int.Parse(jd["code"].ToString());
                //code【0:增加成功 1：参数不合法 2：系统错误】
                if (result_code == (int)ArchiveState.ARCHIVE_OK)
                {
                    Debug.Log("教学进度提交成功");
                }
                else if (result_code == (int)ArchiveState.ARCHIVE_NOTOFF || result_code == (int)ArchiveState.ARCHIVE_SERVEROFF)
                {

                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp:UpTempoDataCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:UpTempoDataCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// 段位升级
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void GradingLvUpCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("段位升级   code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int result_code = int.Parse(jd["code"].ToString());
                int eadId = int.Parse(jd["context"].ToString());
                int prefinal = int.Parse(jd["data"].ToString());
                int bpNum = int.Parse(jd["rest"].ToString());
                //code【0:增加成功 1：升级失败】
                if (result_code == 0)
                {
                    Debug.Log("段位升级成功");
                    GradingManager.Instant.serviceReceive_upDataGrading(result_code, eadId, prefinal, bpNum);
                }
                else if (result_code == 1)
                {
                    Debug.Log("段位升级失败");
                    GradingManager.Instant.serviceReceive_upDataGrading(result_code, eadId, prefinal, bpNum);
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp:UpTempoDataCallBack失败");
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:UpTempoDataCallBack Err = " + e.Message);
        }
    }

    /// <summary>
    /// sdk资源接取
    /// </summary>
    /// <param name="code"></param>
    /// <param name="result"></param>
    public static void SdkResultCallBack(int code, string result)
    {
        if (FrameworkInit.Instance.isNetLog) Debug.LogError("sdk资源接口   code = " + code + " result = " + result);
        try
        {
            if (code == 0)
            {
                JsonData jd = JsonMapper.ToObject(result);
                int result_code = int.Parse(jd["code"].ToString());
                int index = 0;    //领取的类型
                string transStr = string.Empty; //领取数量
                string wealthStr = string.Empty; //金币和钻石
                if (result_code == 0|| result_code == 1)
                {                  
                    //领取的类型
                    index = int.Parse(jd["context"].ToString());

                    //领取数量
                    transStr = jd["rest"].ToString();
                    
                    //金币和钻石
                    wealthStr = jd["data"].ToString();

                    SdkManager.Instant.sdkResource(index, transStr, wealthStr);
                }
                else if (result_code == 3)
                {
                    Debug.Log("sdk c:3");
                }
            }
            else
            {
                if (FrameworkInit.Instance.isNetLog) Debug.LogError("MyHttp:SdkResultCallBack失败");
                SdkManager.Instant.sdkResourceFail();
            }
        }
        catch (Exception e)
        {
            Debug.LogError("MyHttp:SdkResultCallBack Err = " + e.Message);
        }
    }
    #endregion
}
