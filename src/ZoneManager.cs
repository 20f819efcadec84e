/*
 * Holds the state of the personal space being viewed: a message board, an honor wall, a gyro wall
 * and whose space it is. setZoneMyData and setZoneOtherData reset and refill all three from server
 * strings. The own-zone path sizes the walls from their layout strings and uses the local bag. The
 * other-zone path takes a supplied gyro list and gift-receive values. ZoneMessageBoard parses
 * messages, resolves portraits and applies claim and gift replies to flags, wallets and the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using LitJson;
using DG.Tweening;

public class ZoneManager{
	public ZoneMessageBoard zoneMessageBoard;               // 留言板
	public ZonehonorWall zonehonorWall;                     // 荣誉室
	public ZoneGyroWall zoneGyroWall;                       // 陀螺室

	public int isMyZone;                                    //代表是不是自己的个人空间(1:代表不是自己的空间 0：代表是自己的空间)
	private string zoneSuid;                               //个人空间的玩家suid

	/// <summary>
	/// Overwritten by setZoneOtherData; ServerReceive_OtherLingQu sets otherIsReceive back to 1.
	/// </summary>
	public string otherReceiveNum = "1/5";
	public int otherIsReceive = 1;

	private static ZoneManager instant;
	public static ZoneManager Instant
	{
		get
		{
			if(instant == null)
			{
				instant = new ZoneManager();
			}
			return instant;
		}
	}

	/// <summary>
	/// The three sub-objects are created once with the singleton and reused for every zone shown,
	/// so the setters call rest() before refilling.
	/// </summary>
	public ZoneManager(){
		zoneMessageBoard = new ZoneMessageBoard();
		zonehonorWall = new ZonehonorWall();
		zoneGyroWall = new ZoneGyroWall();
	}
	/// <summary>
	/// Sets the zoneMyData.
	/// </summary>
	/// <param name="suid"></param>
	/// <param name="js_honor">Js honor.</param>
	/// <param name="st_Gyro">St gyro.</param>
	/// <param name="st_zmB">St zm b.</param>
	public void setZoneMyData(string suid, string js_honor, string st_honorWall, string st_Gyro, string st_zmB){
		isMyZone = 0;
		this.zoneSuid = suid;
		// Order matters here. rest() clears the honor wall, setZoneHonorWallLv then sizes it with
		// every slot at -1, and setZoneHonorWall diffs the real layout against those -1 slots to
		// mark shown honors.
		zonehonorWall.rest();
		setZoneHonorWallLv(st_honorWall);
		zonehonorWall.setZoneHonorWall(js_honor, st_honorWall);

		setZoneWallLv(st_Gyro);
		zoneGyroWall.rest();
		zoneGyroWall.setGyroData(BagManage.Instant.toupieList, st_Gyro);

		this.zoneMessageBoard.setZoneMessageBoard(st_zmB);
	}
	/// <summary>
	/// Sets the zoneOtherData.
	/// </summary>
	/// <param name="suid"></param>
	/// <param name="js_honor">Js honor.</param>
	/// <param name="st_Gyro">St gyro.</param>
	/// <param name="list">List.</param>
	/// <param name="js_zmB">Js zm b.</param>
	public void setZoneOtherData(string suid, string js_honor, string st_honorWall, string st_Gyro, List<ToupieData> list, string js_zmB, string ReceiveNum, int otherIsReceiveNum){
		isMyZone = 1;
		this.zoneSuid = suid;
		otherReceiveNum = ReceiveNum;
		otherIsReceive=otherIsReceiveNum;

		// No sizing call here: the honor wall's saved layout stays null after rest(), so
		// setZoneHonorWall copies the new layout instead of diffing.
		zonehonorWall.rest();
		zonehonorWall.setZoneHonorWall(js_honor, st_honorWall);

		zoneGyroWall.rest();
		zoneGyroWall.setGyroData(list, st_Gyro);
		this.zoneMessageBoard.setZoneMessageBoard(js_zmB);
	}

	public string getZoneSuid(){
		return zoneSuid;
	}
	/// <summary>
	/// Sets the gyro lv.
	/// </summary>
	/// <param name="wallLv">Wall lv.</param>
	public void setZoneWallLv(string wallLv){
		// The size is the number of comma-separated entries: 3,-1,5 gives 3, and an empty string
		// still gives 1.
		int maxNum = wallLv.Split(new char[] {','}).Length;
		zoneGyroWall.setWallMax(maxNum);
	}
	/// <summary>
	/// Sets the honor lv.
	/// </summary>
	/// <param name="wallLv">Wall lv.</param>
	public void setZoneHonorWallLv(string wallLv){
		int maxNum = wallLv.Split(new char[] {','}).Length;
		zonehonorWall.setWallMax(maxNum);
	}

	public void setUpDataTLList_State(){
		// Re-applies the gyro wall's saved layout string to the current bag list.
		this.zoneGyroWall.setGyroData(BagManage.Instant.toupieList, zoneGyroWall.save_str_hasGyro);
	}
}

public class ZoneMessageBoard{
	public List<ZoneMessage> list_ZoneMessage = new List<ZoneMessage>();

	public ZoneMessageBoard(){

	}

	/// <summary>
	/// Sets the zone message board.
	/// </summary>
	/// <param name="stData">St data.</param>
	public void setZoneMessageBoard(string stData){
		// Replaces the whole list, so heads resolved for earlier messages are dropped.
		this.list_ZoneMessage = getZoneMessage_string(stData);

		string unloadMessageId = string.Empty;
		string unloadMessagePortrait = string.Empty;

		for(int i=0;i < this.list_ZoneMessage.Count; i++)
		{
			string portraitStr = list_ZoneMessage[i].portrait;
			string portraitPath = FrameworkInit.downPath + portraitStr + ".png";

			// Heads are looked up in order. A portrait under three characters is an index into
			// GameData's built-in sprites. Otherwise the HeadManager cache is tried, then the PNG
			// under FrameworkInit.downPath, and only then is the message queued for download.
			if(portraitStr.Length < 3)
			{
				loadHeadSprite(list_ZoneMessage[i], portraitStr);
			}else if(HeadManager.Instant.getSpriteHead(portraitStr) != null)
			{
				list_ZoneMessage[i].head = HeadManager.Instant.getSpriteHead(portraitStr);
			}else if (File.Exists(portraitPath))
			{
				Sprite tx = MyHttp.Instance.LoadImage_saveHeadData(portraitStr, portraitPath);

				list_ZoneMessage[i].head = tx;
			}else
			{
				if(!unloadMessageId.Equals(string.Empty))
				{
					unloadMessageId += ",";
					unloadMessagePortrait += ",";
				}

				unloadMessageId += list_ZoneMessage[i].suid;
				unloadMessagePortrait += list_ZoneMessage[i].portrait;
			}
		}

		if(!unloadMessageId.Equals(string.Empty))
		{
			// One batched request covers every unresolved head; nothing is sent when all heads
			// resolved locally.
			MyHttp.Instance.StartCoroutine(MyHttp.Instance.LoadIconInfo(unloadMessageId, unloadMessagePortrait, "1"));
		}
	}

	/// <summary>
	/// Loads the headSprite.
	/// </summary>
	/// <param name="portrait">Portrait.</param>
	private void loadHeadSprite(ZoneMessage message, string portrait)
	{
		// int.Parse throws on a non-numeric short portrait, and an index outside headSprite also
		// throws.
		message.head = GameData.Instance.headSprite[int.Parse(portrait)];
	}

	/// <summary>
	/// Gets the zone message.
	/// </summary>
	/// <returns>The zone message.</returns>
	/// <param name="jsonData">Json data.</param>
	public List<ZoneMessage> getZoneMessage(string jsonData){
		// Alternate parser that reads a JSON array of message strings, each parsed by setMessage.
		List<string> list = JsonMapper.ToObject<List<string>>(jsonData);
		List<ZoneMessage> list_zoneMessage = new List<ZoneMessage>();

		for(int i=0;i<list.Count;i++){
			ZoneMessage message = new ZoneMessage();
			message.setMessage(list[i]);
			list_zoneMessage.Add(message);
		}

		return list_zoneMessage;
	}
	/// <summary>
	/// Gets the zone message string.
	/// </summary>
	/// <returns>The zone message string.</returns>
	/// <param name="strData">String data.</param>
	public List<ZoneMessage> getZoneMessage_string(string strData){
		// Messages are ';'-separated and empty pieces are skipped, so a;;b; gives two messages. A
		// null input throws on Equals.
		if(strData.Equals(string.Empty))
		{
			return new List<ZoneMessage>();
		}

		string[] splitList = strData.Split(';');
		List<ZoneMessage> tempList = new List<ZoneMessage>();
		for(int i=0;i<splitList.Length;i++){
			if(splitList[i].Length > 0){
				ZoneMessage message = new ZoneMessage();
				message.setMessage(splitList[i]);
				tempList.Add(message);
			}
		}

		return tempList;
	}

	/// <summary>
	/// Only sends the claim request; ServerReceive_LingQu is what marks the message claimed.
	/// </summary>
	public void ServerSend_LingQu(ZoneMessage message){
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetZoneMessageReceive(message.id));
	}

	public void ServerReceive_LingQu(int id){
		// The id must be on the current board; otherwise getMessage returns null and the next line
		// throws.
		ZoneMessage message = getMessage(id);
		message.isReceive = 1;

		// Grants the reward, shows it in a one-element reward box, then refreshes the message
		// panel.
		GameData.setJiangli(message.awardType, message.awardId, message.awardNum);
		int[] jiangli_type = new int[1];
		int[] jiangli_id = new int[1];
		int[] jiangli_num = new int[1];

		jiangli_type[0] = message.awardType;
		jiangli_id[0] = message.awardId;
		jiangli_num[0] = message.awardNum;
		GameData.Instance.openJianglikuang(jiangli_type,jiangli_id,jiangli_num);

		KongJianPannelInit.Instance.updataLiuyan();

	}

	public void ServerSend_LingQuAll(){
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetZoneMessageReceiveAll());
	}

	public void ServerReceive_LingQuAll(int[] data){
		int[] ids = data;
		bool flag = false;
		// Ids not on the board are skipped, and each found message gets its own reward box. flag
		// picks the success tip or the nothing-to-claim tip.
		for(int i=0;i<ids.Length;i++){
			ZoneMessage message = getMessage(ids[i]);
			if(message != null){
				flag = true;
				message.isReceive = 1;

				GameData.setJiangli(message.awardType, message.awardId, message.awardNum);
				int[] jiangli_type = new int[1];
				int[] jiangli_id = new int[1];
				int[] jiangli_num = new int[1];

				jiangli_type[0] = message.awardType;
				jiangli_id[0] = message.awardId;
				jiangli_num[0] = message.awardNum;
				GameData.Instance.openJianglikuang(jiangli_type,jiangli_id,jiangli_num);
			}
		}

		if(flag)
		{
			MyTips.Instance.openTips("领取成功");

			KongJianPannelInit.Instance.updataLiuyan();
		}else{
			MyTips.Instance.openTips("暂无领取内容");
		}
	}

	public void ServerReceive_OtherLingQu(string data)
	{
		// data is type:id:num, so 3:7:2 gives awardType 3, awardId 7 and awardNum 2. Fewer than
		// three parts throws.
		string[] split = data.Split(':');
		int awardType = int.Parse(split[0]);
		int awardId = int.Parse(split[1]);
		int awardNum = int.Parse(split[2]);
		GameData.setJiangli(awardType, awardId, awardNum);
		int[] jiangli_type = new int[1];
		int[] jiangli_id = new int[1];
		int[] jiangli_num = new int[1];

		jiangli_type[0] = awardType;
		jiangli_id[0] = awardId;
		jiangli_num[0] = awardNum;
		ZoneManager.Instant.otherIsReceive = 1;

		KongJianPannelInit.Instance.updataLiuyan();
		//弹出 礼金礼物框
		KongJianPannelInit.Instance.openJianglixiaoxi(awardType, awardNum);
		GameData.Instance.openJianglikuang(jiangli_type,jiangli_id,jiangli_num);
	}

	public void ServerReceive_OtherLingQu_deduct(string data, string text)
	{
		//data2 值礼金，礼物
		string[] split = data.Split(':');
		int awardType = int.Parse(split[0]);
		int awardId = int.Parse(split[1]);
		int awardNum = int.Parse(split[2]);

		// Only types 10 and 11 deduct awardNum from the local wallet; any other type deducts
		// nothing here.
		if(awardType==10) //扣钱
		{
			Gold.Instance.setGold(-awardNum);
			GameData.Instance.setRenwu(11,1);
			GameData.Instance.setChengjiu(7,1);
		}
		else if(awardType==11)//扣钻
		{
			Diamond.Instance.setDiamond(-awardNum);
		}
		MyTips.Instance.openTips("发送成功");
		// Builds a local copy of the sent message from the player's login data, with fixed id
		// 999999 and isReceive 1. It is put first on the board without reloading from the server.
		ZoneMessage message = new ZoneMessage();
		message.id=999999;
		message.suid=LoginManage.Instant.loginData.suid;
		message.portrait=LoginManage.Instant.loginData.portrait;
		message.name=LoginManage.Instant.loginData.name;
		message.gradingType=LoginManage.Instant.loginData.grading;
		message.text=text;
		message.awardType=awardType;
		message.awardId=awardId;
		message.awardNum=awardNum;
		message.isReceive=1;

		// A short portrait uses a built-in sprite; otherwise the head is whatever HeadManager has
		// cached, which may be null.
		if (message.portrait.Length<3)
		{
			message.head=GameData.Instance.headSprite[int.Parse(message.portrait)];
		}
		else
		{
			message.head=HeadManager.Instant.getSpriteHead(message.portrait);
		}
		this.list_ZoneMessage.Insert(0,message);
		KongJianPannelInit.Instance.zengsongkuang.GetComponent<ButtonCall>().CloseThisWindow();
		KongJianPannelInit.Instance.updataLiuyan();
	}

	/// <summary>
	/// Gets the message.
	/// </summary>
	/// <returns>The message.</returns>
	/// <param name="id">Identifier.</param>
	public ZoneMessage getMessage(int id){
		// Linear search that returns the first message with that id, or null.
		for(int i=0;i<list_ZoneMessage.Count;i++){
			if(id == list_ZoneMessage[i].id)
			{
				return list_ZoneMessage[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Sets the head.
	/// </summary>
	/// <param name="portrait">Portrait.</param>
	/// <param name="head">Head.</param>
	public void setHead(string portrait, Sprite head){
		// Because of the break, only the first message with a matching portrait gets the sprite.
		for(int i=0;i<list_ZoneMessage.Count;i++){
			if(portrait == list_ZoneMessage[i].portrait)
			{
				list_ZoneMessage[i].head = head;
				break;
			}
		}
	}

	public class ZoneMessage{
		public int id;
		public string suid;
		public string portrait;
		public string name;
		public int gradingType;
		public string text;
		public int awardType;
		public int awardId;
		public int awardNum;
		public int isReceive;

		public Sprite head;

		public ZoneMessage(){

		}

		/// <summary>
		/// Sets the message.
		/// </summary>
		/// <param name="message">Message.</param>
		public void setMessage(string message){
			// Expects ten comma-separated, trimmed fields. Since the split is on commas, no field,
			// the text included, may contain one, and a non-integer numeric field throws.
			string[] st = message.Split(',');
			this.id = int.Parse(st[0].Trim());
			this.suid = st[1].Trim();
			this.portrait = st[2].Trim();
			this.name = st[3].Trim();
			this.gradingType = int.Parse(st[4].Trim());
			this.text = st[5].Trim();
			this.awardType = int.Parse(st[6].Trim());
			this.awardId = int.Parse(st[7].Trim());
			this.awardNum = int.Parse(st[8].Trim());
			this.isReceive = int.Parse(st[9].Trim());
		}
	}
}
