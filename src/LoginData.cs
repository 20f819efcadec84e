/// <summary>
/// 登录玩家数据, 由登录返回的 rest 映射 (字段名即服务器的键)
/// </summary>
public class LoginData
{
    public string suid;
    public string uid;
    public int id;                  //出战陀螺iuid
    public string account;
    public string passwold;
    public string name;
    public int sex;
    public string portrait;         //头像
    public int grading;             //段位(等级)
    public int experience;
    public int levelExp;
    public int arenaintegral;       //排位积分
    public int arenaintegralMax;
    /// <summary>
    /// Points held within the current rank; GradingManager clamps this to the range
    /// 0..arenaintegralMax.
    /// </summary>
    public int surplusintegral;
    public int wealth;              //金币
    public int diamond;             //钻石
    public string skin;             //皮肤 "a_b_c_d"
    public int skill;
    public int starlevel;
    public int advance;
    public int winRate;
    public int countgame;
    public int countkill;
    public int win;
    public int arenaranking;
    public string gyroName;
    public int playerid;
    public int newbiebag;
    public int marsbag;
    public string standArchive;     //单机存档
    public int zdtempo;             //战斗引导进度 GameData.game_jindu
    public int jmtempo;             //界面引导进度 GameData.ui_jindu

    public int[] getSkinData()
    {
        // Example: skin "1_0_3_2" gives {1,0,3,2}; any non-numeric part makes int.Parse throw.
        string[] s = skin.Split('_');
        int[] skinData = new int[s.Length];
        for (int i = 0; i < s.Length; i++)
        {
            skinData[i] = int.Parse(s[i]);
        }
        return skinData;
    }

    public RoomPlayer getToRoomPlayer(int seat)
    {
        // Appends the seat as the last field, so RoomPlayer receives the fields ToString sends
        // plus the seat.
        return new RoomPlayer(ToString() + "|" + seat);
    }

    /// <summary>
    /// 发给对战服的玩家信息, 顺序同 RoomPlayer/BattlePlayer 的解析(不含座位)
    /// </summary>
    public override string ToString()
    {
        // Seventeen fields in a fixed order. Adding or moving one shifts every field the parsers
        // read after it, and a name that contains '|' shifts them too.
        return string.Join("|", suid, uid, name, id, sex, portrait, grading, experience, arenaintegral, wealth, diamond, skill, skin, starlevel, levelExp, winRate, advance);
    }
}
