/*
 * MonoBehaviour that registers itself as the shared instance in Awake and runs skill effects as
 * coroutines on itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// 技能管理类
/// </summary>
public class SkillManage : MonoBehaviour {

    private static SkillManage _instance;
    public static SkillManage _Instance
    {
        get
        {
            return _instance;
        }
        private set {}
    }

    List<GameObject> objList = new List<GameObject>();


    void Awake()
    {
        _instance = this;
    }

    void Update()
    {
      
    }
  
    /// <summary>
    /// 停止所有没结束的技能效果携程
    /// </summary>
    public void StopIE()
    {
        // Stops every coroutine started on this component, whichever skill began it.
        StopAllCoroutines();
    }

    //技能A
    public void Skill_1(MyRole planeBase, params Vector3[] skillPos)
    {
        StartCoroutine(Skill_1_IE(planeBase,skillPos));
    }
    /// <summary>
    /// 技能A携程
    /// </summary>
    /// <param name="skillOffsetPos">Skill offset position.</param>
    IEnumerator Skill_1_IE(MyRole planeBase, params Vector3[] skillOffsetPos)
    {
        yield return null;
        Debug.Log(":::::");
        StopAllCoroutines();
    }
}
