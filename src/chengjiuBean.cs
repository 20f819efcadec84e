/*
 * Holds two integer fields for one achievement record.
 */
using UnityEngine;

public class chengjiuBean
{
    public int jindu;
    public int lingqu;
}
