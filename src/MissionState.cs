/// <summary>
/// 任务类型(任务表Type)
/// </summary>
public enum MissionState
{
    MISSIONSTATE_NEWHAND = 2,   //新手
}
