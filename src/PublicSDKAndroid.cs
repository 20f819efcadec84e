/*
 * Forwards exit, billing and login requests from the game to the current Android activity. Each
 * method looks up UnityPlayer.currentActivity through JNI and posts a runnable with runOnUiThread.
 * That runnable then calls a Java method by name on the activity's UI thread, so every method
 * returns before the Java side has run. One lazily created instance is shared through Instance,
 * and SdkControl passes its reply method's name as runtimeScript.
 */
using UnityEngine;

public class PublicSDKAndroid
{
	private static PublicSDKAndroid _instance;
	public PublicSDKAndroid(){
	
	}
	/// <summary>
	/// Creates the shared instance on first access and returns that same object on every later
	/// access.
	/// </summary>
	public static PublicSDKAndroid Instance{
		get{ 
			if (_instance == null) {
				_instance = new PublicSDKAndroid ();
			}
			return _instance;
		}
	}
	
	public void ExitWithUI(){
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		// The lambda captures curActivity, so the runnable still holds the activity reference when
		// the UI thread runs it later.
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("exit");
		}));
	}
	
	/// <summary>
	/// BillingIndex selects the charge point. Both arguments are captured by the lambda and handed
	/// unchanged to doBillingPublicSDK.
	/// </summary>
	public void doBilling(int BillingIndex,string runtimeScript){
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("doBillingPublicSDK", BillingIndex,runtimeScript);
		}));
	}
	/// <summary>
	/// Same pattern as doBilling, differing only in the Java method invoked. SdkControl.onBilling
	/// chooses among doBilling_LT, doBilling and this one; doBilling_DX and doBilling_YF are not
	/// called from it.
	/// </summary>
	public void doBilling_YD(int BillingIndex, string runtimeScript) {
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("doBilling_YD", BillingIndex,runtimeScript);
		}));
	}
	public void doBilling_DX(int BillingIndex, string runtimeScript) {
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("doBilling_DX", BillingIndex,runtimeScript);
		}));
	}
	public void doBilling_LT(int BillingIndex, string runtimeScript) {
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("doBilling_LT", BillingIndex,runtimeScript);
		}));
	}
	public void doBilling_YF(int BillingIndex, string runtimeScript) {
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("doBilling_YF", BillingIndex,runtimeScript);
		}));
	}
	/// <summary>
	/// className and runtimeScript go to the Java loginPublicSDK in that order.
	/// </summary>
	public void Login(string className ,string runtimeScript){
		AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject curActivity = jc1.GetStatic<AndroidJavaObject>("currentActivity");
		curActivity.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
			curActivity.Call("loginPublicSDK", className,runtimeScript);
		}));
	}
}
