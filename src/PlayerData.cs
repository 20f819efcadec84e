/// <summary>
/// 玩家信息查询返回的 data, 用来刷新 loginData
/// </summary>
public class PlayerData
{
    /// <summary>
    /// Every field has a LoginData field with the same name and type, so each value can be copied
    /// across directly.
    /// </summary>
    public string name;
    public int sex;
    public string portrait;
    public int grading;
    public int arenaintegral;
    public int countgame;
    public int countkill;
    public int win;
    public int arenaranking;
    public int winRate;
    public string gyroName;
}
