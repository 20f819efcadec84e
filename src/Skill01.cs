/*
 * Deals a one-time skill hit to each enemy whose PlayerKui-tagged collider enters this trigger.
 * SetProperty supplies the caster and factor, and it must run before any contact because the
 * trigger handler reads mPlayer at once. On contact the handler climbs three parents from the
 * collider to the MyPlayer root. It skips the caster and any dead or non-fighting target, then
 * picks enemies by suid in free mode or by roleCamp otherwise. A hit shows the attack effect on
 * the target for two seconds and passes the CaculateSkillHurt damage to CalculateHp as a negative
 * amount.
 */
using UnityEngine;

public class Skill01 : SkillBase
{
    public GameObject attack;
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者

    /// <summary>
    /// 调用技能时，必须调用的方法
    /// </summary>
    /// <param name="mPlayer">技能释放者</param>
    /// <param name="factor">技能系数</param>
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
    void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(MyData.Tag.PlayerKui.ToString()))
        {
            // Compares GameObject names of the hit root and the caster, so the caster's own
            // colliders inside the area are ignored before any state check.
            if (other.transform.parent.parent.parent.name.Equals(mPlayer.gameObject.name))
            {//发起者是自己
                return;
            }
            //获取到action标记下面的脚本
            MyPlayer ePlayer = other.transform.parent.parent.parent.GetComponent<MyPlayer>();
            if (ePlayer.roleInfo.roleState == RoleState.Death)
            {
                return;
            }
            if (ePlayer && mPlayer)
            {
                if (ePlayer.roleInfo.roleState == RoleState.Fight)
                {
                    if (BattleManage.Instant.battleData.roomType == (int)MyData.RoomType.FreeMode)
                    {//自由模式
                        if (mPlayer.roleInfo.suid != ePlayer.roleInfo.suid)
                        {
                            // Parenting the effect makes it follow the target; zero local position
                            // and unit local scale put it at the target's pivot at the prefab's
                            // own size.
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            attack_Prefab.transform.parent = ePlayer.transform;
                            attack_Prefab.transform.localPosition = Vector3.zero;
                            attack_Prefab.transform.localScale = Vector3.one;
                            Destroy(attack_Prefab, 2.0f);
                            // The target goes first as defender and the caster second as attacker:
                            // attack 30, caster speed 1, defense 30, target speed 1, factor 2 and
                            // burst 150 give (30 - 10) * 2 * 150 / 300 = 20.
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "收到特殊技能伤害：" + sum);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                        }
                    }
                    else
                    {
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            attack_Prefab.transform.parent = ePlayer.transform;
                            attack_Prefab.transform.localPosition = Vector3.zero;
                            attack_Prefab.transform.localScale = Vector3.one;
                            Destroy(attack_Prefab, 2.0f);
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "收到特殊技能伤害：" + sum);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("报空");
            }
        }
    }
}
