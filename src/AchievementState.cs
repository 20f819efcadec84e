/// <summary>
/// 成就类型中不在本地计进度、不提示领取的一类(GameData.setChengjiu 不计类型11)
/// </summary>
public enum AchievementState
{
    ACHIEVESTATE_DAWAN = 11,
}
