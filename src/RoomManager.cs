using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using DG.Tweening;

/// <summary>
/// Singleton list of the players in the current room, keyed by suid. No two entries share a suid.
/// </summary>
public class RoomManager{
	private static RoomManager instant;  // 私有静态引用
	public static RoomManager Instant   // 公共静态引用
	{
		get
		{
			if(null == instant)
			{
				instant = new RoomManager();
			}
			return instant;
		}
	}

	private List<RoomPlayer> rPlayer = new List<RoomPlayer>();

	public void clearList(){
		rPlayer.Clear();
	}

	/// <summary>
	/// Gets the aRoom player.
	/// </summary>
	/// <returns>The aRoom player.</returns>
	public List<RoomPlayer> getRoomPlayers(){
		return rPlayer;
	}
	/// <summary>
	/// 获取房间玩家.
	/// </summary>
	/// <returns>The aRoom player.</returns>
	/// <param name="suid">Suid.</param>
	public RoomPlayer getRoomPlayer(string suid){
		for(int i=0;i<rPlayer.Count;i++){
			if(suid.Equals(rPlayer[i].suid)){
				return rPlayer[i];
			}
		}
		return null;
	}

	/// <summary>
	/// 删除玩家
	/// </summary>
	/// <returns><c>true</c>, if aRoom player was removed, <c>false</c> otherwise.</returns>
	/// <param name="suid">Suid.</param>
	public bool removeRoomPlayer(string suid){
		for(int i=0;i<rPlayer.Count;i++){
			if(suid.Equals(rPlayer[i].suid)){
				rPlayer.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	/// <summary>
	///  添加玩家
	///  没有重复才添加
	/// </summary>
	/// <param name="rp">Rp.</param>
	public void addRoomPlayer(RoomPlayer rp){
		// Adding a suid that is already present does nothing; the existing entry is kept, not
		// replaced.
		for(int i=0;i<rPlayer.Count;i++){
			if(rp.suid.Equals(rPlayer[i].suid)){
				return;
			}
		}
		//没有重复，则添加
		rPlayer.Add(rp);
	}
}

public class RoomPlayer{
	public string name;           //用户名
	public string uid;            //uid
	public string suid;           //suid
	public string portrait;       //头像
	public int wealth;			  //金币
	public int diamond;			  //钻石
	public int level;			  //等级
	public int experience;		  //经验 
	public int sex;               //性别
	public int id;                //英雄id
	public string skin;			  //皮肤
	public int skill;             //技能id
	public int starlevel;         //皮肤星级
    public int advance;           //皮肤阶级
	public int levelExp;          //等级经验条组成 当前经验1000/总经验2000
	public int grading;           //段位
	public int arenaintegral;     //排位积分
	public int win;               //胜利局数
	public int countgame;         //总局数
	public int winRate;           //魅力值
	public int ZuoWeiIndex;

	/// <summary>
	/// Eighteen '|'-separated fields, in the order read below. Every numeric field must parse, or
	/// the constructor throws.
	/// </summary>
	public RoomPlayer(string initInfo){
		string[] infos = initInfo.Split(new char[]{'|'});
		suid = infos[0];// suid
		uid = infos[1]; // 玩家id

		name = infos[2]; // 名字
		id = int.Parse(infos[3]); //英雄id
		sex = int.Parse(infos[4]); //性别
		portrait = infos[5];
		level = int.Parse(infos[6]); //等级
		experience = int.Parse(infos[7]); //经验
		arenaintegral = int.Parse(infos[8]);
		wealth = int.Parse(infos[9]); //金币
		diamond = int.Parse(infos[10]);//钻石
		skill = int.Parse(infos[11]); //技能
		skin = infos[12];
		starlevel = int.Parse(infos[13]);
		levelExp = int.Parse(infos[14]);
		winRate = int.Parse(infos[15]);
        advance = int.Parse(infos[16]);
        ZuoWeiIndex = int.Parse(infos[17]);
	}

	public int[] GetSkinData(){
		string[] strings = skin.Split(new char[]{'_'});
		int[] stringToInt = new int[strings.Length];
		for(int i=0;i<strings.Length;i++){
			stringToInt[i] = int.Parse(strings[i]);
		}

		return stringToInt;
	}
}
