using System;

public class SocketSend
{
    /// <summary>
    /// 战斗服务器发送表
    /// </summary>
    public enum BattleSend {
        Test = 1999,
		Random = 1000, //SysRandomDTO
		Ported = 1001, //转移
		Against = 1002 , //反击
		Mobile = 1003 , ////移动
		Shield = 1004 ,  //获得护盾
		Expedite = 1005 , //获得急行速
		LoadComplete = 1006 , //加载场景完毕
		Hp = 1007 , //被攻击 平时发心跳不要发文本
		Power = 1041 , //经验君 唯一的经验君 , 战斗能量
		MatchReady = 1014 , //请求准备
		MatchFaild = 1016 , //玩家匹配失败
		LoadProgress = 1020 , //加载阻碍时上传加载进度
		ExitFight = 1012 , //退出战斗
		ReStart = 1022 , //请求重新开始
		RestartTime = 1023 , //请求重新开始的比赛时间
		Skill = 1027 , //充能后通知
		Countdown = 1037 , //onta获取到道具, 发给其他玩家效果倒数
		DestroyProp = 1038 , //子弹铁球碰撞, 将海浪(子弹)摧毁并生成一个道具
		MaxProperty = 1040 , //大招充能80，光波锤变大

		PassiveSkill = 1042 , //第一个被动技能结束
		RequestMachine = 1043 , //RequestMachine
        AttackPowerAddition = 1044 , // 波动加成 这个数值加1
        Heartbeat = 1045, //心跳
        /// <summary>
        /// BattlePing and Heartbeat are separate codes.
        /// </summary>
        BattlePing = 1046, 
        RequestProp = 1047 , //请求道具，忍者开局后服务器把道具赠送忍者
        REQUEST_CREATEROOM = 4000,
    }
    /// <summary>
    /// 大厅发送表
    /// </summary>
    public enum OnlineSend
    {
        Ping = 50008,
        UpData_info = 50000,//刷新数据
        REQUEST_FIGHTING = 50002,//请求战斗
        REQUEST_ShenQingTongYi = 50007,//同意好友申请
        REQUEST_ChangeMyState = 90008,//改变个人状态
        REQUEST_FriendState = 90007,//改变好友状态
        REQUEST_AICREATE = 90006,//请求AI应战
        REQUEST_TIMEOUT = 90005,//超时无操作提示
        REQUEST_STARTGAME = 90004,//请求战斗
        REQUEST_ROOMEXIT = 90003,//退出房间
        REQUEST_YSEORNO = 90002,//接受不接受挑战
        REQUEST_ADD_ROOM = 90000,//创建房间
        REQUEST_INVITATION = 90001,//邀请好友
        /// <summary>
        /// This value matches Ping at 50008; an enum lookup or switch on 50008 cannot tell the two
        /// apart.
        /// </summary>
        REQUEST_HEARTBEAT = 50008,//心跳
    }

}
