/// <summary>
/// 成就类型(成就表Type)
/// </summary>
public enum AchievementId
{
    ACHIEVE_MINGMING = 5,   //陀螺命名
    ACHIEVE_DWSJ = 14,      //天梯晋级 总量
}
