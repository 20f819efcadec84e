/*
 * Serializable battle stats for one player. The BattlePlayer constructor copies identity fields,
 * splits the skin string, derives the active and passive skill ids, and picks a camp from seat and
 * room type. It then reads stats from GameData at level advance*6+starLevel, scales them for
 * single-player AI and for early online games, and logs a summary.
 */
using UnityEngine;

[System.Serializable]
public  class RoleInfo {

	public string suid;
	public string uid;
	public string name;
	public int seats;
	public string portrait;
	public RoleType roleType;

	public  RoleCamp roleCamp;

	public RoleState roleState;

	public string[] skin;
	public int starLevel;

	public int advance;


    public int skill;
    public int pSkill;

    public int sessionId;
	public int aiId;
	
	public float speed;
	
	public int maxHp;
	public int hp;
	
	public int maxPower;
	public int power;
	public float moveFactor;

	
	public int attackPower;
	public int attackFactor;
	
	public int defenPower;
	public int defenFacotr;
	
	public int blastPower;
	
	public RoleInfo( ) 
	{
	
	}

	public RoleInfo(BattlePlayer player)
	{

        suid = player.suid;
        uid = player.uid;
        name = player.name;
        roleType = player.roleType;
        seats = player.seats;
        // The skin string needs at least four '_'-separated parts, and the first two must be
        // integers. "2_5_a_b" gives skill 3 and pSkill 5.
        skin = player.skin.Split('_');

        skill = int.Parse(skin[0]) + 1;
        pSkill = int.Parse(skin[1]);
        advance = player.advance;
        starLevel =  player.starlevel;
        portrait = player.portrait;

		roleState = RoleState.Idel;

        sessionId = player.sessionId;
        aiId = player.aiId;


        if (FrameworkInit.Instance.isSingleGame)
        {
            if (BattleManage.Instant.battleData.roomType == 2)
            {
                // In single-player, roomType 2 puts seat 1 against every other seat; other room
                // types pair seats 1 and 3 against the rest.
                roleCamp = seats == 1 ? RoleCamp.Camp1 : RoleCamp.Camp2;
            }
            else
            {
                roleCamp = seats == 1 || seats == 3 ? RoleCamp.Camp1 : RoleCamp.Camp2;
            }
        }
        else
        {
            // Online, roomTypes 0 and 2 put seat 1 alone in Camp1 and roomType 1 pairs seats 1 and
            // 3. Any other roomType leaves roleCamp at its default value.
            if (BattleManage.Instant.battleData.roomType == 0)
            {
                roleCamp = seats == 1 ? RoleCamp.Camp1 : RoleCamp.Camp2;
            }
            if (BattleManage.Instant.battleData.roomType == 1)
            {
                roleCamp = seats == 1 || seats == 3 ? RoleCamp.Camp1 : RoleCamp.Camp2;
            }
            if (BattleManage.Instant.battleData.roomType == 2)
            {
                roleCamp = seats == 1 ? RoleCamp.Camp1 : RoleCamp.Camp2;
            }
        }

		// For example, advance 2 and starLevel 3 give level 15.
		int level = advance*6+starLevel;

		maxHp = GameData.Instance.GetHp(skin, level);
		hp = maxHp;
		
		maxPower =   DebugVariable.maxPower;
        // Players start at half of maxPower, truncated to an integer.
        power = (int)(DebugVariable.maxPower * 0.5f);
		
		defenPower = GameData.Instance.GetDefen(skin, level);
		defenFacotr = DebugVariable.defenFactor;
		
		attackPower = GameData.Instance.GetAttack(skin,level);
		attackFactor = DebugVariable.attackFactor;
		
		speed = GameData.Instance.GetSpeed(skin);
		moveFactor = DebugVariable.moveFactor;
		
		blastPower = GameData.Instance.GetBlast(skin,level);

        if (FrameworkInit.Instance.isSingleGame && roleType == RoleType.NPlayer)
        {
            // AI opponents are weakened by level: guanID 0 halves their stats and guanID 1 keeps
            // two thirds. The integer division runs first, so 1000 becomes 666.
            if (GameData.guanID == 0)
            {
                maxHp = maxHp / 2;
                hp = maxHp;
                defenPower = defenPower / 2;
                attackPower = attackPower / 2;
                blastPower = blastPower / 2;
            }
            else if (GameData.guanID == 1)
            {
                maxHp = maxHp / 3 * 2;
                hp = maxHp;
                defenPower = defenPower / 3 * 2;
                attackPower = attackPower / 3 * 2;
                blastPower = blastPower / 3 * 2;
            }
        }

        if (FrameworkInit.Instance.isSingleGame == false)
        {
            // In the player's first four online games, the player with session 1 has defense cut
            // to a third unless it is a Counsellor.
            if (LoginManage.Instant.loginData.countgame < 4)
            {
                if (sessionId == 1 && roleType != RoleType.Counsellor)
                {
                    defenPower = defenPower/3;
                }
            }
        }
        // The stat summary goes through the error log; the four skin parts are joined without
        // separators.
        Debug.LogError(string.Format("[suid={0},skin={1},level={2},hp={3},power={4},defenPower={5},attackPower={6},balstPower={7},speed={8},PSkill={9},session={10}]",
            suid,
            skin[0] + skin[1] + skin[2] + skin[3],
            level,
            hp,maxPower,
            defenPower,
            attackPower,
            blastPower,
            speed,
            pSkill,
            sessionId));
	}
}
