using UnityEngine;
//登陆请求协议
public class MesProtocol {

    /// <summary>
    /// Client-to-server codes; send codes are in the 1000s and receive codes in the 2000s, with
    /// Test at 1999 and 2999.
    /// </summary>
    public enum Send{
        Test = 1999,
        Random = 1000,
        Ported = 1001,
        Against = 1002,
        Mobile = 1003,
        Shield = 1004,
        Expedite = 1005,
        LoadComplete = 1006,
        Hp = 1007,

        /// <summary>
        /// Power is out of numeric order; both enums are matched by value, so codes must not be
        /// renumbered or reused.
        /// </summary>
        Power = 1041,//战斗能量
        ExitFight = 1012,
        MatchReady  = 1014 ,
        MatchFaild = 1016 ,
        LoadProgress = 1020 , //加载阻碍时上传加载进度
        ReStart = 1022 , //请求重新开始
        RestartTime = 1023 ,//请求重新开始的比赛时间
        Skill = 1027 , //充能后通知
        Countdown = 1037 , //onta获取到道具, 发给其他玩家效果倒数
        DestroyProp = 1038 , //子弹铁球碰撞, 将海浪(子弹)摧毁并生成一个道具
        MaxProperty = 1040 , //大招充能80，光波锤变大
        PassiveSkill = 1042 ,
        RequestMachine  = 1043 , //RequestMachine

    }
    /// <summary>
    /// These values duplicate SocketReceive.BattleReceive; if one side changes, the other must be
    /// changed to match.
    /// </summary>
    public enum Receive{
        Test = 2999,
        InitInfo = 2000, //SysRandomDTO
        Mobile = 2001, ////移动
        Expedite = 2002 , //触发急行速持续12秒攻击速度提升100%移动速度提升15%
        Shield = 2003 , //触发护盾绿色能量球护圈, 使自己使用护盾持续12秒无敌
        MultiFight  = 2004, //倍增
        LoadComplete = 2005 , //加载场景完毕
        HP = 2006 , //被攻击 平时发心跳不要发文本
        Power = 2041 , //战斗能量
        TInitInfo = 2007 , //随机池道具出现
        PlayExit = 2008, //战斗中途退出
        MatchReady = 2010 , //匹配成功返回卡牌
        AllReadyed = 2011 , //全部准备完毕，开始比赛
        MatchFaild = 2012 , //匹配失败
        MatchTime = 2013 , //匹配成功后返回匹配时间
        MatchReadyFaild = 2014 , //匹配成功后准备失败
        MatchReadyTime = 2015 , //匹配准备返回匹配时间
        LoadGameProgress = 2016 , //加载阻碍时通知其他玩家该玩家已经加载的进度
        LoadGameFinishJoinGame = 2017 , //加载完毕, 加入战场，禁止角色活动
        FightOver = 2018 , //本局比赛结束胜利方
        KillNum = 2026 , //击杀人数
        Settlement = 2027 , // 结算
        Skill = 2030 , //技能
        CreatProp = 2038 , //道具进入场景
        DetailSettlement = 2040 , //详细结算

        Unusual =2022,//卡顿通知服务器
        PassiveSkill = 2042 , //被动技能$H完毕
	    TakeOverControl = 2043 , //夺取操作权
        SwitchControl = 2044 , //切换操作权
        BattleScene = 2045 , //战斗中
    }


    /// <summary>
    /// Serializable so that Unity and the inspector can show and store it; code holds only the two
    /// placeholder members of MesCode.
    /// </summary>
    [System.Serializable]
    public struct MesStruct
    {
        public MesCode code;
        public int type;
        public string info;
        public override string ToString()
        {
            return string.Format("[code={0}，type={1},info={2}]", code, type, info);
        }
    }

    public enum MesCode 
    {
        code0, code1
    }
}
