/*
 * Empty class with a no-argument constructor; ScenarioManager_YD creates one in Awake.
 */
using UnityEngine;

public class ScenarioControl_YD{
    public ScenarioControl_YD()
    {
    }
}
