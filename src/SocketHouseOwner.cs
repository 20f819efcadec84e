/*
 * Holds the suid of the current room's owner.
 */
using UnityEngine;

public class SocketHouseOwner
{
    public string houseSuid;

    public SocketHouseOwner(string suid)
    {
        houseSuid = suid;
    }
}
