/// <summary>
/// 兑换码奖励类型 (同 GameData.setJiangli)
/// </summary>
public enum CDKState
{
    CDKSTATE_GOLD = 10,
    CDKSTATE_DIAMOND = 11
}
