/*
 * Boots the platform SDK, gets the player's identity and routes in-game purchases. Start stores
 * the static _Instance and then obtains the identity. Off Android or in test mode, it builds a
 * "~"-separated string from MyData and passes it straight to setUid; on Android, it asks the Java
 * getUID to call setUid on this GameObject by name. setUid fills MyData, loads saved server data,
 * starts the HTTP fetch and analytics, and on Android starts SDK init one second later. onBilling
 * records the index and start time, then completes at once or hands off to a Java billing method
 * that replies through OnBillingPublic. successCallBack queues an SdkMessage and saves it.
 */
using UnityEngine;
using System.Collections;


public class SdkControl : MonoBehaviour
{
	/// <summary>
	/// Set in Start; the static onBilling dereferences it, so billing must not begin before Start
	/// has run.
	/// </summary>
	public static SdkControl _Instance;

	public static bool enableSDK = true;			//开关SDK

	private static bool GameTest = false;			//UID方式
	
	public static bool useSdkExit = true; //退出SDK
	public static bool isUseYD_xinShouLiBao = false;
	public static bool isMapTuiJian = false;		//钻石地图推荐
	public static bool isPingShen = false;			//安智红包
	public static bool isUidGet = false;				//是否已经获取到uid

	/// <summary>
	/// Parallel arrays of 11 entries each, indexed by the billing index. They are read only on the
	/// SDK path, where an index outside 0–10 throws before any Java call.
	/// </summary>
	private static string[] payName = new string[]{"5元金币","10元金币","20元金币","30元金币","5元钻石","10元钻石","20元钻石","30元钻石","首充礼包","黑镰魔将-战神礼包","变强礼包"};
	private static double[] payPrice = new double[]{5.00,10.00,20.00,30.00,5.00,10.00,20.00,30.00,10.00,20.00,20.00};
	/// <summary>
	/// Holds -1 until the first onBilling. sendDate holds that purchase's start time in
	/// milliseconds.
	/// </summary>
	private static int sendIndex = -1;
	private static long sendDate;

	[HideInInspector]
	public bool isShowMoreGame = false;

	public void Start ()
	{
		_Instance = this;
		
		getUserInfo();

		Debug.Log ("SdkControl--->Start name==" + this.name);
	}

	void getUserInfo(){
		
		// Off Android, test phone data is set up before any uid string is built from MyData.
		if (Application.platform != RuntimePlatform.Android) {
			PhoneData.initCeShi();
		}

		// Checked first, so test mode disables the SDK even on Android and skips the Java uid
		// request.
		if (GameTest) {
			SdkControl.enableSDK = false;
			
			// Fields are joined with '~' so setUid can split them back; setUid ignores the first
			// field.
			setUid (MyData.myUid + "~" + MyData.gameVer + "~" + MyData.gameCid + "~" + MyData.gameUid + "~" + MyData.merchant);
		}else if(Application.platform != RuntimePlatform.Android ){
			setUid (MyData.myUid + "~" + MyData.gameVer + "~" + MyData.gameCid + "~" + MyData.gameUid + "~" + MyData.merchant);
		}else{	
			getUid();
		}
		
	}

	IEnumerator initAllSDK() {
		// SDK init starts one second after setUid's other startup work.
		yield return new WaitForSeconds (1f);
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");	
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("InitSDK");
		}));
	}


	
	public void sdkExit(){
		PublicSDKAndroid.Instance.ExitWithUI();
    }
	
	void OnDestroy() {	
		TalkingDataControl.onDestroy ();
	}

	public void setUid(string uid){
	
		
		// Example: "x~1.2~c7~u9~m" gives gameVer "1.2", gameCid "c7", gameUid "u9" and merchant
		// "m". Fewer than five parts throws here, before isUidGet is set.
		string[] s = uid.Split ('~');
		// myUid comes from the device identifier, not from the first field of the string.
		MyData.myUid = SystemInfo.deviceUniqueIdentifier;
		MyData.gameVer = s[1].Trim();
		MyData.gameCid = s[2].Trim();
		MyData.gameUid = s[3].Trim();
		MyData.merchant = s[4].Trim();

		SaveData.read_ServersData ();

		isUidGet = true;
		StartCoroutine (MyHttp.Instance.GetCS ());

		// Runs after gameCid and myUid are filled, because TalkingDataControl.onStart reads both.
		TalkingDataControl.onStart ();

		Debug.Log ("正常获取到 setUid===" + uid);

		if(Application.platform == RuntimePlatform.Android){
			StartCoroutine(initAllSDK());
		}

	}

	public void getUid(){
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");	
		
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			// Passes this GameObject's name and "setUid", which the activity receives as the
			// target for its uid reply.
			curActivity.Call("getUID",this.name,"setUid");
		}
		));
	}

	public static void onBilling(int index){

		

		sendIndex = index;
		
		Debug.Log("计费点ID="+index);

		// Milliseconds from 1970-01-01 (converted to local time) to now; successCallBack stores
		// this as the second half of timeCode.
		sendDate = (long)(System.DateTime.Now -System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1))).TotalMilliseconds;

		// Off Android, or with the SDK disabled, the purchase is recorded as successful at once,
		// without any payment flow.
		if (Application.platform != RuntimePlatform.Android) {
			_Instance.successCallBack(sendIndex);
		} else if (enableSDK == false) {

			_Instance.successCallBack(sendIndex);

		} else {
		
			TalkingDataControl.onSdkStart (payName [index], payPrice [index]);

			Debug.Log("联通：" + GameData.kaiguan_liantong + "SDK" + GameData.kaiguan_sdk);
			// kaiguan_liantong takes priority: when both switches are 1, doBilling_LT is used.
			// With neither switch at 1, doBilling_YD is used.
			if (GameData.kaiguan_liantong == 1) {
				PublicSDKAndroid.Instance.doBilling_LT (index, "OnBillingPublic");
			}else if (GameData.kaiguan_sdk == 1) {
				PublicSDKAndroid.Instance.doBilling (index, "OnBillingPublic");
			} else {
				PublicSDKAndroid.Instance.doBilling_YD (index, "OnBillingPublic");
			}
		}
	}

	void OnBillingPublic (string result){
		Debug.Log ("OnBillingPublic="+result);
		// The reply string must be an integer; otherwise int.Parse throws and nothing is recorded.
		// The parsed value, not sendIndex, becomes payIndex.
		successCallBack (int.Parse (result)); 
	}

	
	public void successCallBack(int results){
		
		Debug.Log ("  results=" + results);
		
		//***结束统计***//
		TalkingDataControl.onSdkEnd ();
		
		//********添加数据*******
		SdkManager.SdkMessage temp = new SdkManager.SdkMessage ();
		temp.payIndex = results;
		// Stored as "end|start" in milliseconds; for example, a start of 1000 and an end of 2500
		// give "2500|1000".
		temp.timeCode = ((long)(System.DateTime.Now -System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1))).TotalMilliseconds).ToString () + "|"+sendDate;
		SdkManager.Instant.addMessage (temp);
		// Saves right after queuing, so the recorded purchase is persisted.
		SaveData.save ();
		Debug.Log ("支付成功======");
	}

	public void failCallBack(string results){
		
		MyTips.Instance.openTips("支付失败");
		
		//安智红包
		if(GameHUDControl.Instance != null && int.Parse(results) == 3 && QiangjinbiScript.Instance.goldPanel.activeSelf){
			QiangjinbiScript.Instance.closeGold();
			Gold.Instance.setGold(QiangjinbiScript.Instance.goldNum);
			MyTips.Instance.openTips("金币+" + QiangjinbiScript.Instance.goldNum);
		}
	}
	
	public void cancelCallBack(string results){
		MyTips.Instance.openTips("支付失败");
		//安智红包
		if(GameHUDControl.Instance != null && int.Parse(results) == 3 && QiangjinbiScript.Instance.goldPanel.activeSelf){
			QiangjinbiScript.Instance.closeGold();
			Gold.Instance.setGold(QiangjinbiScript.Instance.goldNum);
			MyTips.Instance.openTips("金币+" + QiangjinbiScript.Instance.goldNum);
		}
	}
	
	
	public void sendMoreGame(string a){
		// The argument is ignored; only the flag is raised.
		isShowMoreGame = true;
	}
	
	public void linkMoreGame(){
		
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");	
		
		
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("moreGame");
		}));
	}

	
	//获取相册照片
	public void getAndroidImagePath(){
		
		if (Application.platform == RuntimePlatform.Android) {
			AndroidJavaClass unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			AndroidJavaObject curActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");	


			curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
				// The activity replies through setAndroidImagePath on this GameObject, named here
				// by this.name.
				curActivity.Call("onStartBD",this.name,"setAndroidImagePath");
			}));

		} else {

			setAndroidImagePath(Application.dataPath+"/Resources/DownLoad/u3dTestUpdata.png");
		}
		
		
	}
	
	public void setAndroidImagePath(string path){
		
		
		Debug.Log("u3d==>1拿到图片路劲=");
		
		// A null or empty path returns before any load starts or any analytics event is sent.
		if(path==null || path.Equals(string.Empty)){
			
			return;
		}
		Debug.Log("u3d==>2拿到图片路劲="+path);	
		
		StartCoroutine(LoadAndroidImage.instance.getImage(path));

		// Reports event index 20 with name index 0 and a count of 1.
		TalkingDataControl.OnEvent (20, 0);
		
	}

	public void Update(){
		// Runs every frame, so queued SdkManager messages are processed continuously while this
		// object exists.
		SdkManager.Instant.upDataMessage ();

		//输出错误信息查看开关
		if(Application.platform == RuntimePlatform.Android){
			// On Android, Escape corresponds to the back key, which toggles the on-screen error
			// log.
			if(Input.GetKeyDown (KeyCode.Escape)){
				ErrorDisplay.instance.Log = !ErrorDisplay.instance.Log;
			}
		}
	}



}
