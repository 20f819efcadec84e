/*
 * Holds the server endpoint URLs for the game's HTTP calls and runs those calls as Unity
 * coroutines. MySrvicesUrl builds its URLs once, during static initialization, from a host that
 * the GAME_SERVER environment variable can replace. Callers append their request value after the
 * trailing '=' and pass the result to HttpUtility. OnGetData performs a GET with a 10-second
 * polled timeout and drives the Shop waiting display, while OnGetData_WWWForm posts a form with no
 * timeout. Both check IsHttpConnection first and report through the callback: 0 with the UTF-8
 * body on success, -1 on a request error, and -2 with an empty string when there is no connection
 * or the GET timed out.
 */
using System.Collections;
using LitJson;
using UnityEngine;
using Debuger = Framework.Debuger;
using System.Text;
using System.Collections.Generic;
using Framework;


/// <summary>
/// A component with no members of its own, so attaching it to a GameObject adds only what
/// MonoBehaviour itself provides.
/// </summary>
public class DealRequest : MonoBehaviour
{
}


public class HttpData
{
    /// <summary>
    /// A process-wide flag shared through the static field; it starts false and nothing in this
    /// file changes it.
    /// </summary>
    public static bool isRestartGame = false;
}
namespace HttpDelegate
{
    /// <summary>
    /// My srvices U.
    /// </summary>
    public class MySrvicesUrl
    {
        /// <summary>
        /// Returns GAME_SERVER when it is set, else fixedHost; GetEnvironmentVariable yields null
        /// for an unset variable, which ?? turns into the fallback. Every caller is a static field
        /// initializer, so the variable is read only when the class is first initialized and
        /// setting it later has no effect. The override replaces the whole host:port, so with
        /// GAME_SERVER=h:1 both URL groups and the nginx URL all point at h:1.
        /// </summary>
        static string Host(string fixedHost) { return System.Environment.GetEnvironmentVariable("GAME_SERVER") ?? fixedHost; }
        /// <summary>
        /// Common prefix for the first group of URLs, ending in '!' so each field below only
        /// appends the action name. C# runs static initializers in textual order, so this field
        /// must stay above every field that concatenates it; otherwise those fields would be built
        /// from null and lose the prefix.
        /// </summary>
        static string mIp_fh = "http://" + Host("203.0.113.10:8088") + "/JalleNix-Game/app/gameApp!";
        /// <summary>
        /// The m mails U.
        /// </summary>
        public static string mMailsUrl = mIp_fh + "mailList.do?sdkconfig=";
        /// <summary>
        /// The m sync data U.
        /// </summary>
        public static string mSyncDataUrl = mIp_fh + "syncUser.do?json=";
        /// <summary>
        /// The m cs U.
        /// </summary>
        public static string mCsUrl = mIp_fh + "getCs.do?sdkconfig=";
        /// <summary>
        /// The m ver U.
        /// </summary>
        public static string mVerUrl = mIp_fh + "getUpFiles.do?sdkconfig=";
        /// <summary>
        /// The m down load U.
        /// </summary>
        public static string mDownLoadUrl = mIp_fh + "getFile.do?sdkconfig=";

        /// <summary>
        /// Check time.
        /// </summary>
        public static string mSeverTimeUrl = mIp_fh + "getServerTime.do?sdkconfig=";

        /// <summary>
        /// Notice.
        /// </summary>
        public static string mNoticeUrl = mIp_fh + "getNotice.do?sdkconfig=";

        /// <summary>
        /// Lottery info.
        /// </summary>
        public static string mLotteryInfoUrl = mIp_fh + "getLotteryInfo.do?sdkconfig=";

        /// <summary>
        /// Lottery play.
        /// </summary>
        public static string mLotteryPlayUrl = mIp_fh + "getLotteryPlay.do?sdkconfig=";

        /// <summary>
        /// Lottery phone.
        /// </summary>
        public static string mLotteryPhoneUrl = mIp_fh + "getLotteryPhone.do?sdkconfig=";

        /// <summary>
        /// Register 
        /// </summary>
        public static string mRegisterUrl = mIp_fh + "sdkconfig.do?sdkconfig=";

        /// <summary>
        /// A bare address without scheme or port. It is not itself passed through Host, so it keeps
        /// its fixed value even when GAME_SERVER redirects ip.
        /// </summary>
        public static string pingIP = "203.0.113.11";
        public static string ip = "http://" + Host(pingIP + ":8089") + "/JalleNix-Gyro/";
        /// <summary>
        /// From here on the URLs end in a query parameter, mostly '?config=', and take the request
        /// value appended by the caller.
        /// </summary>
        public static string mLoginUrl = ip + "Login.do?config=";

        public static string mInstructionUrl = ip + "Instruction.do?mina=";

        public static string mFriendAgainstUrl = ip + "friendAgainst.do?friend=";

        public static string mInvitationReplyUrl = ip + "invitationReply.do?reply=";

		//nginx
		public static string mNginxConnectUrl = "http://" + Host("192.168.1.120:8088") + "/activity?id=";
        #region 玩家信息
        public static string mUserLoginUrl = ip + "Landing.do?config=";//登录
        public static string mBindingAccountUrl = ip + "BindingAccount.do?config=";//绑定账户

        public static string mGetPlayerInfoUrl = ip + "QurPartUser.do?config=";//获取玩家信息
        public static string mGetIconInfoUrl = ip + "qurAllPortrait.do?config=";//获取玩家头像列表信息
        public static string mSendIconInfoUrl = ip + "insertPortrait.do?config=";//上传自拍头像
        public static string mLoadIconInfoUrl = ip + "imgsAddress.do?config=";//下载头像列表信息
        public static string mDeleteIconInfoUrl = ip + "deleteheadportrait.do?config=";//删除头像
        public static string mAlterIconInfoUrl = ip + "updatePortrait.do?config=";//修改当前用户头像
        public static string mAlterNickAndSexInfoUrl = ip + "upName.do?config=";//修改昵称和性别 

        /// <summary>
        /// Builds the same string as mCdkUrl, so both fields address one endpoint.
        /// </summary>
        public static string mExchangeRedeemInfoUrl = ip + "qurRedeemcode.do?config=";//cdk

        public static string mGetEmailListUrl = ip + "qurMail.do?config=";//获取玩家邮件列表
        public static string mGetEmailAwardUrl = ip + "receiveMail.do?config=";//领取邮件奖励
        public static string mDeleteEmailUrl = ip + "deleMail.do?config=";//删除邮件
        public static string mNewMailUrl = ip + "newMail.do?config=";//是否有新邮件
        public static string mOpenMailUrl = ip + "openMail.do?config=";//查看邮件详情(只用于系统邮件)
        public static string mCdkUrl = ip + "qurRedeemcode.do?config=";//cdk
        #endregion

        #region 玩家排行榜
        public static string mGetWordRankingListUrl = ip + "TopWorld.do?config=";//获取世界排行榜
        public static string mGetFriendRankingListUrl = ip + "TopFriend.do?config=";//获取好友排行榜
        #endregion

        #region 玩家好友系统
        public static string mGetFriendListUrl = ip + "qurFriend.do?config=";//好友列表
        public static string mAddFriendUrl = ip + "addFriend.do?config=";//添加好友
        public static string mGetFriendRequestListUrl = ip + "gainFriend.do?config=";//获取好友申请列表
        public static string mGetFriendRequestReplyUrl = ip + "updateFriend.do?config=";//好友请求答复
        public static string mGetDelectApplyFriendUrl = ip + "delectApplyFriend.do?config=";//删除好友申请
        public static string mGetRandomFriendUrl = ip + "randomFriend.do?config=";//随机请求好友列表
        public static string mGetFindFriendUrl = ip + "queryGyroFriend.do?config=";//搜索好友
        public static string mGetdeleteFriendUrl = ip + "deleteFriend.do?config=";//删除好友
        #endregion

        #region 玩家陀螺杠杆标签系统
        public static string mGetSignListUrl = ip + "qurGyroSign.do?config=";//获取表情标签列表
        public static string mSendPlayerSignUrl = ip + "qurSign.do?config=";//上传表情标签
        #endregion

        #region 玩家空间系统
        public static string mGetZoneAllDataUrl = ip + "interspaceMsg.do?config=";//个人空间所有数据
        public static string mGetZoneReceiveOtherUrl = ip + "receiveFriend.do?config=";//个人空间回访好友列表
        public static string mGetZoneReceiveUpMsgUrl = ip + "upMsg.do?config=";//个人空间留言
        public static string mGetZoneReceiveOnUpMsgUrl = ip + "onUpMsg.do?config=";//个人空间回访留言
        public static string mGetZoneAddMsgUrl = ip + "addMsg.do?config=";//个人空间主人回复
        public static string mGetZoneLevelUpUrl = ip + "upSpace.do?config=";//个人空间升级
        public static string mGetZoneChangeGyroWallUrl = ip + "wallGyro.do?config=";//个人空间陀螺墙修改

        public static string mGetgyorNumUrl = ip + "gyorNum.do?config=";//获取拥有的陀螺数量
        #endregion
        #region 陀螺信息
        public static string mGetToupieListUrl = ip + "qurGyroList.do?config=";//查询陀螺列表
        public static string mAdvanceGyroUrl = ip + "advanceGyro.do?config=";//陀螺突破
        public static string mSengToupieUrl = ip + "AddGyroinfo.do?config=";//陀螺生成
        public static string mDeleteToupieUrl = ip + "splitGyro.do?config=";//陀螺消失
        public static string mAlterToupieNameUrl = ip + "upGyroName.do?config=";//陀螺修改名字
        public static string mGetTuopieChipUrl = ip + "qurMaterialList.do?config=";//查询陀螺碎片

        public static string mUseTuopieCardUrl = ip + "addGyroExp.do?config=";//使用经验材料卡
        public static string mSetPlayedTuopieUrl = ip + "newGyro.do?config=";//设置上阵陀螺

        public static string mAddQovdUrl = ip + "allUp.do?config=";//增加行者币
        public static string mBuyQovdUrl = ip + "addResource.do?config=";//购买行者币
        public static string mUpResourceUrl = ip + "upResource.do?config=";//更新资源
        public static string mBuyOnexpend = ip + "buyOnexpend.do?config=";//扣除资源

        public static string mSingleSettleUrl = ip + "addTreasure.do?config=";//战斗结算

        public static string mQurAchievementUrl = ip + "qurAchievement.do?config=";//查询成就

        public static string mUpAchievementUrl = ip + "upAchievement.do?config=";//更新成就

        public static string mDrawAwardUrl = ip + "drawAward.do?config=";//领取成就奖励

        public static string mTaskMsgUrl = ip + "taskMsg.do?config=";//获取任务信息

        public static string mUpTaskUrl = ip + "upTask.do?config=";//单个任务完成次数提升

        public static string mUpTaskAwardUrl = ip + "upTaskAward.do?config=";//领取单个任务奖励

        public static string mUpSumTaskUrl = ip + "upSumTask.do?config=";//领取累计任务奖励

        public static string mArchiveUrl = ip + "GyroStandalone.do?config=";//养成获取信息

        public static string mUpTempoUrl = ip + "upTempo.do?config=";//天赋升级

        public static string mCheckGradingNumUrl = ip + "checkGradingNum.do?config=";//检查资源版本号 

        public static string mSDKResultUrl = ip + "billingMsg.do?config=";//返回SDK发放情况 
        #endregion
    }
}

/// <summary>
/// Provides access to standard HTTP functionality.
/// </summary>
public class HttpUtility
{
    /// <summary>
    /// Determines whether this instance is http connection.
    /// </summary>
    /// <returns><c>true</c> if this instance is http connection; otherwise, <c>false</c>.</returns>
    public static bool IsHttpConnection()
    {
        // The framework's isNet switch is checked before device reachability; when it is off the
        // method fails without touching GameData.netWorkState.
        if (!FrameworkInit.Instance.isNet)
        {
            Debug.LogError("HttpUtility---->FrameworkInit.Instance.isNet=false");
            return false;
        }
        // Any reachability other than NotReachable, whether carrier data or local network, counts
        // as connected.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        else {
            Debug.LogError("HttpUtility---->IsHttpConnection: Not NetWork");
            // Records the no-network state for other code to read; this is the only place in this
            // file that sets it, and always to 1.
            GameData.netWorkState = 1;
            return false;
        }
    }

    /// <summary>
    /// Genarate HTTP GET request with given URl and parameters.
    /// </summary>
    /// <returns>
    /// Sample usage:
    /// <code>
    /// string url = "http://baidu.com";
    /// </code>
    /// </returns>
    /// <param name="url">URL for HTTP GET request.</param>
    public static IEnumerator OnGetData(string url, HttpDelegate.HttpCallBack httpCallBack, bool boo = true)
    {
        // boo only controls opening the waiting display. Every exit path below still calls
        // Shop.Instance.closeDengdai, including when boo is false.
        if (boo)
        {
            Shop.Instance.openDengdai();
        }
        string url_ = url;
        if (IsHttpConnection())
        {
            if (FrameworkInit.Instance.isNetLog)
            {
                Debuger.LogError("1HttpUtility=>OnGetData:  URL = " + url_);
            }
            // WWW built from a URL alone issues a GET and starts downloading at once.
            WWW www = new WWW(url);
            // Timeout budget in seconds, spent in 0.5-second steps, giving at most 20 polls before
            // the request is abandoned.
            float outTime = 10;
            while (!www.isDone)
            {
                yield return new WaitForSeconds(0.5f);
                outTime -= 0.5f;
                // When the budget runs out, the request is disposed and outTime is left at 0 or
                // below. The check after the loop uses this to tell a timeout from a finished
                // request.
                if (outTime <= 0)
                {
                    www.Dispose();
                    break;
                }
            }
            if (outTime > 0)
            {
                // The loop only ends with outTime above 0 once isDone became true, so this yield
                // does not wait for the download.
                yield return www;
                if (www.error != null)
                {
                    if (FrameworkInit.Instance.isNetLog)
                    {
                        Debug.LogError(www.error);
                        Debug.LogError("2HttpUtility=>url=>" + url_ + "==>HttpUtilityErr:" + www.error + "  Text = " + www.text);
                    }
                    // Error code -1 with an empty body; the int overload of closeDengdai then gets
                    // 1 for failure.
                    httpCallBack(-1, string.Empty);
                    Shop.Instance.closeDengdai(1);
                    // Only defers the end of the coroutine by one frame; the callback has already
                    // run.
                    yield return null;
                }
                else {
                    string fdata = Encoding.UTF8.GetString(www.bytes);
                    if (FrameworkInit.Instance.isNetLog)
                    {
                        Debug.LogError("3HttpUtility=>url=" + url_ + "OnGetData:  Text = " + www.text);
                    }
                    // Success passes 0 and the body, then closes the display with 0.
                    httpCallBack(0, fdata);
                    Shop.Instance.closeDengdai(0);
                }
            }
			else
			{
				Debug.LogError("2HttpUtility=>url=>" + url_ + "==>HttpUtilityErr:连接超时  timeOut=" + 5);
				// A timeout is reported with -2, the same code as having no network, so the
				// callback sees the two cases alike; only the closeDengdai message differs.
				httpCallBack(-2, string.Empty);
				Shop.Instance.closeDengdai("网络连接超时");
			}
        }
        else {
            Debug.LogError("2HttpUtility=>url=>" + url_ + "==>HttpUtilityErr:无网络");
			httpCallBack(-2, string.Empty);
			Shop.Instance.closeDengdai("当前无网络");
        }
    }

    /// <summary>
    /// Genarate HTTP POST request with given URl and form.
    /// </summary>
    /// <returns>
    /// Sample usage:
    /// <code>
    /// string url = "http://baidu.com";
    /// </code>
    /// </returns>
    /// <param name="url">URL for HTTP POST request.</param>
    /// <param name="wf">Form sent with the request.</param>
    public static IEnumerator OnGetData_WWWForm(string url, HttpDelegate.HttpCallBack httpCallBack, WWWForm wf)
    {
        string url_ = url;
        // Unlike OnGetData, this version opens no waiting display and never calls closeDengdai.
        if (IsHttpConnection())
        {
            if (FrameworkInit.Instance.isNetLog)
            {
                Debug.LogError("1HttpUtility=>OnGetData:  URL = " + url_);
            }
            // Passing a WWWForm makes WWW send a POST with the form fields as the body. There is
            // no timeout, so the coroutine waits until the request finishes or fails.
            WWW www = new WWW(url, wf);
            yield return www;
            if (www.error != null)
            {
				if (FrameworkInit.Instance.isNetLog)
				{
                	Debug.LogError("2HttpUtility=>url=>" + url_ + "==>HttpUtilityErr:" + www.error + "  Text = " + www.text);
				}

				// Uses the same codes as OnGetData: -1 on a request error, 0 with the UTF-8 body
				// on success, and -2 when IsHttpConnection fails.
				httpCallBack(-1, string.Empty);
                yield return null;
            }
            else {
                string fdata = Encoding.UTF8.GetString(www.bytes);
				if (FrameworkInit.Instance.isNetLog)
				{
                	Debug.LogError("3HttpUtility=>url=" + url_ + "OnGetData:  Text = " + www.text);
				}
				httpCallBack(0, fdata);
            }
        }else{
            Debug.LogError("2HttpUtility=>url=>" + url_ + "==>HttpUtilityErr:无网络");
			httpCallBack(-2, string.Empty);
		}
    }
}
