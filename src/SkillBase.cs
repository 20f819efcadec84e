using UnityEngine;

public class SkillBase : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 计算技能伤害 （对方攻击力 * 对方移动速度 - 自己防御力 * 自己移动速度 * 1/3） * 技能系数
    /// </summary>
    /// <returns>The hurt.</returns>
    /// <param name="factor"> 技能系数</param>
    public int CaculateSkillHurt(MyPlayer mPlayer,MyPlayer ePlayer,float factor)
    {
        // Example: attack 100, attacker speed 1, defence 60, victim speed 1, factor 2 gives (100 -
        // 20) * 2 = 160. The result turns negative once defence * speed / 3 exceeds attack *
        // speed.
        float hurt = (ePlayer.roleInfo.attackPower * ePlayer.joysSpeed - mPlayer.roleInfo.defenPower * mPlayer.joysSpeed * 1.0f / 3) * factor;
        //计算爆发值加成
        hurt = hurt * (ePlayer.roleInfo.blastPower * 1.0f / 300);

        Debug.Log(string.Format(mPlayer.roleInfo.suid + "受到伤害：" + hurt+ "[对方攻击力 ={0},对方移动速度 ={1},自己防御力={2},自己移动速度={3},factor={4},对方爆发值={5}]", ePlayer.roleInfo.attackPower,
                ePlayer.joysSpeed, mPlayer.roleInfo.defenPower, mPlayer.joysSpeed, factor, ePlayer.roleInfo.blastPower));
        // The cast truncates toward zero, so 79.9 becomes 79.
        return (int)hurt;
    }
}
