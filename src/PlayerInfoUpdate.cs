/// <summary>
/// Edits the shared login data. Name, account, portrait and top selection are overwritten, while
/// wealth, diamonds and experience are changed by the given amount, so negative amounts reduce
/// them.
/// </summary>
public class PlayerInfoUpdate {

    private static PlayerInfoUpdate _instant;

    private LoginData player;


    private PlayerInfoUpdate()
    {
        player = LoginManage.Instant.loginData;
    }


    public static PlayerInfoUpdate instant
    {
        // Returns _instant when it is set; otherwise builds a new wrapper over the current
        // LoginManage login data.
        get { return _instant ?? new PlayerInfoUpdate(); }
    }

    public void AlterName(string name)
    {
        player.name = name;
    }


    public void BindingAccount(string account)
    {
        player.account = account;
    }


    public void AlterIcon(string portrait)
    {
        player.portrait = portrait;
    }

    public void AlterToupie(int id, string skin, int skill, int starLevel)
    {
        player.id = id;
        player.skin = skin;
        player.skill = skill;
        player.starlevel = starLevel;
    }

    public void AlterWealth(int num)
    {
        player.wealth += num;
    }

    public void AlterDiamond(int num)
    {
        player.diamond += num;
    }

    public void AlterExperience(int exp)
    {
        player.experience += exp;
    }
}
