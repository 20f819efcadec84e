/**
*接受协议
 */
public class SocketReceive
{
    /// <summary>
    /// 战斗服务器发送表
    /// </summary>
	public enum BattleReceive {
        Test = 2999,
		InitInfo = 2000, //SysRandomDTO
		Mobile = 2001, ////移动
		Expedite = 2002, //触发急行速持续12秒攻击速度提升100%移动速度提升15%
        /// <summary>
        /// The failure codes 2057 through 2059 sit outside the main 2000s order.
        /// </summary>
        ExpediteFaild = 2058,//使用急行速失败
        Shield = 2003, //触发护盾绿色能量球护圈, 使自己使用护盾持续12秒无敌
        ShiledFaild =2057,//使用次护盾失败
		MultiFight= 2004, //倍增
		LoadComplete = 2005, //加载场景完毕
		HP = 2006, //被攻击 平时发心跳不要发文本
		Power = 2041, //战斗能量
		TInitInfo = 2007, //随机池道具出现
		PlayExit = 2008, //战斗中途退出
		MatchReady = 2010, //匹配成功返回卡牌
		AllReadyed = 2011, //全部准备完毕，开始比赛
		MatchFaild = 2012, //匹配失败
		MatchTime = 2013, //匹配成功后返回匹配时间
		MatchReadyFaild = 2014, //匹配成功后准备失败
		MatchReadyTime = 2015, //匹配准备返回匹配时间
		LoadGameProgress = 2016, //加载阻碍时通知其他玩家该玩家已经加载的进度
		LoadGameFinishJoinGame = 2017, //加载完毕, 加入战场，禁止角色活动
		FightOver = 2018, //本局比赛结束胜利方
		KillNum = 2026, //击杀人数
		Settlement = 2027, // 结算
		Skill = 2030, //技能
        SkillFaild = 2039,//使用技能失败
		CreatProp = 2038, //道具进入场景
		DetailSettlement = 2040, //详细结算

        Unusual = 2022,//卡顿通知服务器

		PassiveSkill = 2042, //被动技能
        TakeOverControl = 2043, //夺取操作权
        SwitchControl = 2044, //切换操作权
        BattleScene = 2045, //战斗中
        AttackPowerAddition = 2046, //战斗中
        KillPlayer = 2052, //处死他
        Heartbeat = 2053, //心跳
        BattlePing = 2054, //战斗Ping
        CheckPropBall = 2055, //寻找发射的铁球
        CheckHp = 2059,//寻找自身血量

    }

    /// <summary>
    /// 大厅发送表
    /// </summary>
    public enum OnlineReceive
    {
        /// <summary>
        /// Lobby codes; each name ends with its own numeric value.
        /// </summary>
        RETURN_GOODSTART_80011 = 80011,//房主可以开始游戏
        RETURN_MATCHING_80010 = 80010,//开始匹配
        RETURN_RADIOMSG_80009 = 80009,//同房广播
        RETURN_DISSOLUTIONROOMS_80012 = 80012,//解散房间
        RETURN_EXITROOMGOOD_80008 = 80008,//退出房间
        RETURN_EXITROOMERROR_80007 = 80007,//退出房间异常
        RETURN_JOINERROR_80006 = 80006,//加入房间失败
        RETURN_REFUSED_80005 = 80005,//拒绝$XXX进入您的房间
        RETURN_AGREED_80004 = 80004,//您已同意$XXX进入房间
        RETURN_INVITIONFRIEND_80003 = 80003,//邀请好友进入房间
        RETURN_ERRORROOMS_80001 = 80001,//创建房间异常 - 中途退出
        RETURN_ADDROOMS_80000 = 80000,//创建房间 - 正式
        RETURN_STATRT_80013 = 80013,//进入战斗
        RETURN_ONLINESTATE_80014 = 80014,//设置用户在线状态
        /// <summary>
        /// The 60000-range codes are separate from the 80000-range room codes.
        /// </summary>
        RETURN_ShenQingTongYi_60003 = 60003,//同意申请
        RETURN_HEARTBEAT = 60004,//心跳
    }
}
