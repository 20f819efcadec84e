/*
 * Shared enums and delegates for socket receive codes, input checks and tuoluo states.
 */
using UnityEngine;


public enum SocketReceiveCode
{ code0, code1 }
public delegate bool IsInput();
public delegate bool IsInput_YD();
public delegate void ScenarioDele_YD();

public enum State
{
    TL_gather,//聚集
    TL_fight,
    TL_wait
}
