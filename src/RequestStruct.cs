/*
 * Holds a user's level, wealth, diamond and experience figures as plain fields, matching the
 * sample JSON.
 */
using LitJson;


public class RequestStruct
{
    //{"suid":4705201,"level":20,"wealth":47103,"diamond":6000,"Experience":2045,"levelExp":300}
    public string suid;
    public int level;
    public int wealth;
    public int diamond;
    public int experience;
    public int levelExp;
}
