/*
 * Wraps TalkingData GA analytics behind static methods, each of which catches and logs any
 * exception. Event reports look up their names by index in two string tables. Mission tracking
 * remembers the last begun mission id so that onGameOver can close it. Charge tracking creates an
 * order id in onSdkStart and reports it once in onSdkEnd. isActive gates events, missions and
 * charges, but not onStart or onDestroy.
 */
using UnityEngine;
using System.Collections.Generic;


public class TalkingDataControl : MonoBehaviour
{
	public static bool isActive = true; //开关
	public static int haoyouNum = 0;
	public static int tuoluoNum = 0;

	/// <summary>
	/// Indexed by eventsID, 0–28. An index outside this range is caught by OnEvent and logged, and
	/// no event is sent.
	/// </summary>
	private static string[] EVNETS = new string[]{
		"进入教学关",						//0
		"完成教学关",						//1
		"完成组装陀螺",						//2
		"完成首场关卡模式",					//3
		"完成首场大乱斗",					//4
		"完成引导陀螺升级",					//5
		"完成引导布置空间",					//6
		"完成拜访GM空间",					//7
		"完成拜访GM空间并领取奖励",				//8
		"好友数",							//9
		"拥有陀螺",						//10
		"进阶月亮",							//11
		"进阶太阳",							//12
		"升级陀螺",							//13
		"大乱斗开启",						//14
		"1v1开启",							//15
		"2v2开启",							//16
		"营销页弹出",						//17
		"SDK弹出",							//18
		"修改昵称",							//19
		"上传头像",							//20
		"更改陀螺名称",						//21
		"拜访好友",							//22
		"解锁空间陀螺",						//23
		"解锁空间成就",						//24
		"战斗邀请好友",						//25
		"使用加速技能",						//26
		"使用特殊技能",						//27
		"使用护盾技能",						//28
	};

	/// <summary>
	/// Indexed by eventNameID, 0–21, and used as the single parameter key of an event.
	/// </summary>
	private static string[] EVENT_NAME = new string[]{
		"无",									//0
		"1个好友",								//1
		"2个好友",								//2
		"3个好友",								//3
		"大于3个好友",							//4
		"2个陀螺",								//5
		"3个陀螺",								//6
		"大于3个陀螺",							//7
		"陀螺数",								//8
		"机器人数",								//9
		"首充",									//10
		"战神",									//11
		"变强",									//12
		"金币",									//13
		"钻石",									//14
		"首充",									//15
		"战神",									//16
		"变强",									//17
		"金币",									//18
		"钻石",									//19
		"位置数",								//20
		"人数",									//21
		
	};

	/// <summary>
	/// The mission that onGameOver reports against; it stays empty until onBegin runs.
	/// </summary>
	private static string save_missionID = string.Empty;
	
	public static void onStart()
	{
		try{
			// The second argument is the channel id, taken from MyData.gameCid, so setUid must
			// fill that field first.
			TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", MyData.gameCid);//替换成你游戏的应用ID
			TDGAAccount account = TDGAAccount.SetAccount(MyData.myUid);
		}catch(System.Exception e){
			
			Debug.Log("TD 初始化 失败 e=" + e.ToString ());
		}
		
	}
	
	public static void onDestroy()
	{
		try{
			TalkingDataGA.OnEnd();
			Debug.Log("TalkingDataGA onDestroy");
		}catch(System.Exception e){
			
			Debug.Log("TD onDestroy  失败 e=" + e.ToString ());
		}
		
	}
	
	
	
	public static void OnEvent(int eventsID,int eventNameID,int num = 1){
		try{

			if(!isActive){
				return;
			}

			Dictionary<string,System.Object> paramap = new Dictionary<string, System.Object>();
			
			// The count is sent as a string; for example, OnEvent(9, 2, 5) sends event 9 with the
			// key at name index 2 and the value "5".
			paramap.Add(EVENT_NAME[eventNameID],string.Empty+num);
			TalkingDataGA.OnEvent(EVNETS[eventsID],paramap);

		}catch(System.Exception e){
			
			Debug.Log("TD OnEvent  失败 e=" + e.ToString ());
		}
		
	}
	
	//发起地图战斗
	public static void onBegin(string missionId)
	{
		try{
			if(!isActive){
				return;
			}

			// A second onBegin before game over replaces the stored id, so only the latest mission
			// is closed.
			save_missionID = missionId;
			TDGAMission.OnBegin (missionId);

		}catch(System.Exception e){
			
			Debug.Log("TD onBegin  失败 e=" + e.ToString ());
		}
		
	}
	
	
	//战斗完成
	private static void onCompleted(string missionId)
	{

		try{
			if(!isActive){
				return;
			}
			
			TDGAMission.OnCompleted (missionId);
		}catch(System.Exception e){
			
			Debug.Log("TD onCompleted  失败 e=" + e.ToString ());
		}
		
	}
		
	private static void onFailed(string missionId,string cause)
	{
	
		try{


			if(!isActive){
				return;
			}
			
			TDGAMission.OnFailed (missionId,cause);

		}catch(System.Exception e){
			
			Debug.Log("TD onFailed  失败 e=" + e.ToString ());
		}
		
	}
	
	public static void onGameOver(bool isWin,BattlePlayer bP){

		try{

			if(isWin){
				onCompleted(save_missionID);
			}else{
				// Cause format is "skin;advance_starlevel_level"; for example, skin "a" with 2, 3
				// and 10 gives "a;2_3_10". A null bP throws and is caught below.
				string cause = string.Empty + bP.skin + ";" +bP.advance + "_"+bP.starlevel + "_" + bP.level;
				onFailed(save_missionID,cause);
			}

		}catch(System.Exception e){
			
			Debug.Log("TD onFailed  失败 e=" + e.ToString ());
		}
	}
		
	public static void onGameOver(bool isWin,string tl_skin,int tl_advance,int tl_starlevel,int tl_level){
		try{

			// Wraps the loose values in a BattlePlayer so both overloads share one reporting path.
			BattlePlayer bP = new BattlePlayer(tl_skin,tl_advance,tl_starlevel,tl_level);

			onGameOver(isWin,bP);
			
		}catch(System.Exception e){
			
			Debug.Log("TD onGameOver  失败 e=" + e.ToString ());
		}

		
	}
	
	
	/// <summary>
	/// Links a charge request to its success report and is cleared once that success is sent.
	/// </summary>
	private static string orderID;

	//	SDK开始
	public static void onSdkStart(string payName,double payPrice){
		try{

			if(!isActive){
				return;
			}

			// Device id plus current ticks gives each request from a device its own id.
			orderID = TalkingDataGA.GetDeviceId() + System.DateTime.Now.Ticks;
			// payName and payPrice come from SdkControl's tables; the remaining three arguments
			// are fixed.
			TDGAVirtualCurrency.OnChargeRequest (orderID,payName, payPrice, "CH", 100, "PT");

		}catch(System.Exception e){
			
			Debug.Log("TD onSdkStart  失败 e=" + e.ToString ());
		}
		
	}
	
	//SDK结束
	public static void onSdkEnd()
	{

		try{

			if(!isActive){
				return;
			}

			// Without a pending request, for example when isActive was false at start, no success
			// is sent. Clearing orderID afterwards stops a repeated call from reporting twice.
			if(! string.IsNullOrEmpty(orderID)){
				TDGAVirtualCurrency.OnChargeSuccess (orderID);
				orderID = string.Empty;
			}

		}catch(System.Exception e){
			
			Debug.Log("TD onSdkEnd  失败 e=" + e.ToString ());
		}
		
	}
	
	
}
