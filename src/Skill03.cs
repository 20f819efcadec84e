using UnityEngine;

/// <summary>
/// Holds only the caster and factor. This class has no trigger handler, so it deals no damage by
/// itself.
/// </summary>
public class Skill03 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者
    public void SetProperty(MyPlayer mPlayer, float factor)
    {
        this.factor = factor;
        this.mPlayer = mPlayer;
    }
    // Use this for initialization
    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
