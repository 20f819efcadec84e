using UnityEngine;
/// <summary>
/// 玩家类型
/// </summary>
public enum RoleType
{
    MPlayer
    , EPlayer
    , NPlayer
    , Player = MPlayer
    , Counsellor
}

/// <summary>
/// 角色状态
/// </summary>
public enum RoleState:byte
{
    /// <summary>
    /// Stored as a byte.
    /// </summary>
    Idel//待机
    , Fight //战斗
    ,Death //死亡
}
/// <summary>
/// 账号类型
/// </summary>
public enum AccountType
{
    /// <summary>
    /// 匿名
    /// </summary>
    ANONYMOUS = 0,
    /// <summary>
    /// Values are explicit and 6 to 10 are unused, so keep the numbers when adding or reordering
    /// members.
    /// </summary>
    REGISTERED = 1,
    /// <summary>
    /// 新浪微博
    /// </summary>
    SINA_WEIBO = 2,
    /// <summary>
    /// 腾讯QQ
    /// </summary>
    QQ = 3,
    QQ_WEIBO = 4,
    /// <summary>
    /// 九一账号(91通行证)
    /// </summary>
    ND91 = 5,
    /// <summary>
    /// TYPE1 to TYPE10 take 11 to 20.
    /// </summary>
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,

}
/// <summary>
/// 性别
/// </summary>
public enum Gender
{
    /// <summary>
    /// Values are explicit, starting at 0 for unknown.
    /// </summary>
    UNKNOW = 0,  //未知
    MALE = 1,    //男
    FEMALE = 2,  //女
}
/// <summary>
/// 阵营
/// </summary>
public enum RoleCamp
{
    Friend,
    Enemy,
    Camp1 = Friend,
    Camp2 = Enemy,
}
/// <summary>
/// 战斗状态枚举
/// </summary>
public enum BattleState
{
    Match,
    Ready,
    Load,
    Start,
    Combat,
    Finish
}
/// <summary>
/// 移动效果
/// </summary>
public enum BuffEffectEnum
{
    Frost,
    Gas
}
/// <summary>
/// Buff类型
/// </summary>
public enum BuffType
{
    EnhanceOrDamping,
    Harm,
}
/// <summary>
/// 行为状态
/// </summary>
public enum MoveState
{
    Attack,
    Avoid,
    Await,
}
/// <summary>
/// 释放类型
/// </summary>
public enum ReleaseType
{
    Situ,
    Orient,
}

public enum ChipType {
    Xin,
    Kui,
    Zuo,
    Jian,
    Card
}
public delegate void ScenarioDele();
public delegate void DehaviorDele();
public delegate void BuffOnUpdate();
public delegate void MyDelegate();
/// <summary>
/// Member names are turned into Messenger keys with ToString, so renaming one changes its key.
/// </summary>
public enum Eff_Messenger {
    play_eff,//播放一次性特效消息
    play_followEff,
}
public enum EffType {
    eff_TLPengZhuang
}
public enum FollowEffect {
    TLCollider
}
