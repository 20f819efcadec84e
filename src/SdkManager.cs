/*
 * Queues pending payment records keyed by pay index and time code, and paces their confirmation
 * with the game server. upDataMessage counts down a timer, then reports the head of the queue
 * through MyHttp. sdkResource applies the granted resources to wallet, bag and UI, and closes the
 * matching gift window. It then removes the record and re-arms a short delay before the next one
 * is reported.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;

public class SdkManager {
	private static SdkManager instant;
	public static SdkManager Instant
	{
		get
		{
			if(instant == null)
			{
				instant = new SdkManager();
			}
			return instant;
		}
	}
	/// <summary>
	/// Seconds left before the queue head is sent; held at 0.1 while the queue is empty and set to
	/// 0.2 after each processed payment.
	/// </summary>
	private float time;
	private List<SdkMessage> list = new List<SdkMessage>();
	public void addMessage(SdkMessage message){
		// A record whose payIndex and timeCode both match a queued one is ignored, so a repeat
		// never queues twice.
		bool flag = false;
		for(int i=0;i<list.Count;i++){
			if(list[i].payIndex == message.payIndex && list[i].timeCode == message.timeCode){
				flag = true;
				break;
			}
		}
		if(!flag){
			list.Add(message);
		}
	}
	
	/// <summary>
	/// Removes only the first matching record and does nothing if none matches.
	/// </summary>
	public void removeMessage(int payIndex, string timeCode){
		for(int i=0;i<list.Count;i++){
			if(list[i].payIndex == payIndex && list[i].timeCode == timeCode){
				list.RemoveAt(i);
				break;
			}
		}
	}

	public void TestSdkResource(){
		string resource = string.Empty;
		// Random.Range with ints excludes the upper bound. Gold is 10 to 19, diamonds 20 to 29 and
		// each card count 0 or 1, with the last field fixed at 0, matching sdkResource's
		// eight-field layout.
		resource += UnityEngine.Random.Range(10, 20) + "," + UnityEngine.Random.Range(20, 30) + "," + UnityEngine.Random.Range(0, 2) + ",";
		resource += UnityEngine.Random.Range(0, 2) + "," + UnityEngine.Random.Range(0, 2) + "," + UnityEngine.Random.Range(0, 2) + ",";
		resource += UnityEngine.Random.Range(0, 2) + "," + "0";
		
		Debug.Log("测试sdkResource:" + resource);

		sdkResource(0, "测试戳", resource);               // 处理商品资源
	}

	
	public void upDataMessage(){
		if(list.Count == 0){
			time = 0.1f;
			return ;
		}

		// Once the timer reaches zero it stays there, so the head is sent once per countdown. The
		// next send waits until sdkResource resets time, or until sdkResourceFail resends
		// directly.
		if(time > 0){
			time -= Time.deltaTime;
			if(time<=0){
				nextMessageToServers();
			}
		}
	}
	
	private void nextMessageToServers(){
		// Sends without dequeuing; the record leaves the queue only in sdkResource.
		SdkMessage message = list[0];
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.SdkResult(message.payIndex, message.timeCode));
	}
	

	/// <summary>
	/// 解析sdk传送回来的游戏内资源数据
	/// </summary>
	/// <param name="payIndex">Pay index.</param>
	/// <param name="timeCode">Time code.</param>
	/// <param name="resource">Resource.</param>
	public void sdkResource(int payIndex, string timeCode, string resource){
		// Expects eight comma-separated integers. Each positive value is written as a new total; a
		// zero field leaves that resource untouched.
		string[] resourceData = resource.Split(new char[] { ',' });
		int gold = int.Parse(resourceData[0]);
		int diamond = int.Parse(resourceData[1]);
		int expCardOne = int.Parse(resourceData[2]);
		int expCardTwo = int.Parse(resourceData[3]);
		int expCardBig = int.Parse(resourceData[4]);
		int upCardStar = int.Parse(resourceData[5]);
		int upCardMain = int.Parse(resourceData[6]);
		int toupie = int.Parse(resourceData[7]);

		string chi = "更新物品:";
		string chi2 = string.Empty;
		if(gold > 0){
			if(chi2.Length > 0)
				chi2 += ",";
			chi2 += "金币" + gold + "";
			
			LoginManage.Instant.loginData.wealth = gold;
			// Gold.setGold gets the change from the cached total: 500 from the server with
			// GameData.gold at 300 passes 200.
			Gold.Instance.setGold(gold - GameData.gold);	// 从游戏内得到 +(减少) 多少
		}
		if(diamond>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "钻石" + diamond + "";
			LoginManage.Instant.loginData.diamond = diamond;
			Diamond.Instance.setDiamond(diamond - GameData.diamond);
		}
		if(expCardOne>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "小经验卡" + expCardOne + "";
			// The five card fields go, in field order, into tl_expCard slots 0 to 4.
			BagManage.Instant.toupieBag.tl_expCard[0].num = expCardOne;
		}
		if(expCardTwo>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "中经验卡" + expCardTwo + "";
			BagManage.Instant.toupieBag.tl_expCard[1].num = expCardTwo;
		}
		if(expCardBig>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "大经验卡" + expCardBig + "";
			BagManage.Instant.toupieBag.tl_expCard[2].num = expCardBig;
		}
		if(upCardStar>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "星星进阶卡" + upCardStar + "";
			BagManage.Instant.toupieBag.tl_expCard[3].num = upCardStar;
		}
		if(upCardMain>0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "月亮进阶卡" + upCardMain + "";
			BagManage.Instant.toupieBag.tl_expCard[4].num = upCardMain;
		}
		if(expCardOne > 0 || expCardTwo>0 || expCardBig>0 || upCardStar>0 || upCardMain>0){
			Shop.Instance.updateItemNum();
			if(LobbyHUDControl.Instance!=null)
			{
				tuoluolingjianScript.Instance.setTuoluoUpHongdian();
			}
		}
		if(toupie > 0){
			if(chi2.Length>0)
				chi2 += ",";
			chi2 += "霸气的陀螺" + toupie + "";
			MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetToupieList(string.Empty));
		}
		
		Debug.Log(chi + chi2);
		
		
		//==========支付完成，对应的礼包信息设置为已购买  变为灰="已购买"
		if(payIndex==8){
			LoginManage.Instant.loginData.newbiebag = 1;
			
			GameData.shouchonglibao = 1;
            GameData.libaoObj.GetComponent<ButtonCall>().CloseThisWindow();
			if(LobbyHUDControl.Instance!=null)
			{
				LobbyHUDControl.Instance.setLibaoButton();
			}
		}
		if(payIndex==9){
			LoginManage.Instant.loginData.marsbag = 1;
			
			GameData.zhanshenlibao = 1;
			GameData.libaoObj.GetComponent<ButtonCall>().CloseThisWindow();
			if(LobbyHUDControl.Instance!=null)
			{
				LobbyHUDControl.Instance.setLibaoButton();
			}
			if(GameHUDControl.Instance!=null)
			{
				WinScript.Instance.zhanshenButton.SetActive(false);
				WinScript.Instance.bianqiangButton.SetActive(true);
				
				LoseScript.Instance.zhanshenButton.SetActive(false);
			}
		}
		if(payIndex==10){
			if(GameData.libaoObj!=null)
				GameData.libaoObj.GetComponent<ButtonCall>().CloseThisWindow();
		}
		if(payIndex==2 || payIndex==6){
			if(GameData.showLibao)
				GameData.libaoObj.GetComponent<ButtonCall>().CloseThisWindow();
		}
		
		if(Shop.Instance.shopPlane.activeSelf){
			MyTips.Instance.openTips(Shop.Instance.parent, "购买成功");
		}
		
		// Arms the 0.2 second gap before upDataMessage reports the next queued record.
		time=0.2f;
		removeMessage(payIndex, timeCode); // 处理完毕，移除SDK 传过来的PayIndex
	}
	

	/// <summary>
	/// 如果支付发生错误，会发送message2，这时要发送信息至sdk 服务器
	/// </summary>
	public void sdkResourceFail(){
		// Resends the current queue head at once without removing it.
		nextMessageToServers();                // 将PayIndex timecode 传送至游戏服服务器
	}
	
	public class SdkMessage{
		public int payIndex;
		public string timeCode;
	}
}
