using UnityEngine;
using LitJson;

public class PlayerBean
{
    public string account;
    public string password;
    public string accountServers;
    public string uid;

    public void newPlayer()
    {
        account = "";
        password = "";
        accountServers = "";
        // A new player is keyed to the device id from Unity, so the same device gives the same
        // uid.
        uid = SystemInfo.deviceUniqueIdentifier;
    }
    public void setStringToObj(string jsonString)
    {
        // Only the four fields are copied from the parsed object, so any other JSON keys are
        // dropped.
        PlayerBean oj = JsonMapper.ToObject<PlayerBean>(jsonString);
        this.account = oj.account;
        this.password = oj.password;
        this.accountServers = oj.accountServers;
        this.uid = oj.uid;
    }
    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
}
public class RoleBean
{
    public string nickName;
    public string head;
    public int lv;
    public int exp;
    public int gold;
    public int gem;
    public System.Collections.Generic.List<int[]> intactTL;
    public int[][] PartTL;
    public int[] currentFightSkin;
    public string getJsonString()
    {
        return JsonMapper.ToJson(this);
    }
    /// <summary>
    /// Defaults for a fresh role: 100 gold, 10 gems, and one whole top made of part 0 in each slot,
    /// with eight part counts per part type.
    /// </summary>
    public void newRoleBean()
    {
        nickName = "玩家";
        head = "head0";
        lv = 0;
        exp = 0;
        gold = 100;
        gem = 10;
        currentFightSkin = new int[4];
        intactTL = new System.Collections.Generic.List<int[]>();
        // The list holds the very same array as currentFightSkin, so changing one changes the
        // other until a JSON load replaces both.
        intactTL.Add(currentFightSkin);

        PartTL = new int[4][];
        PartTL[0] = new int[8];
        PartTL[1] = new int[8];
        PartTL[2] = new int[8];
        PartTL[3] = new int[8];
    }
    public void setStringToObj(string jsonString)
    {
        RoleBean oj = JsonMapper.ToObject<RoleBean>(jsonString);
        this.nickName = oj.nickName;
        this.head = oj.head;
        this.lv = oj.lv;
        this.exp = oj.exp;
        this.gold = oj.gold;
        this.gem = oj.gem;
        // The parsed arrays are taken over as they are, so a field missing from the JSON leaves
        // that member null.
        this.currentFightSkin = oj.currentFightSkin;
        this.intactTL = oj.intactTL;
        this.PartTL = oj.PartTL;
    }
}
