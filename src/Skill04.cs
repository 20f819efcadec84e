/*
 * Deals a one-time skill hit to each enemy collider tagged PlayerKui that enters this trigger,
 * once SetProperty has stored the caster and factor. The MyPlayer three parents above the collider
 * is the target; dead or non-fighting targets are skipped. Enemies are chosen by differing suid in
 * free mode or differing roleCamp otherwise, which also leaves out the caster. A hit attaches the
 * attack effect to the target for two seconds and subtracts the CaculateSkillHurt result through
 * CalculateHp.
 */
using UnityEngine;

public class Skill04 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者
    public GameObject attack;
    public void SetProperty(MyPlayer mPlayer,float factor)
    {
        this.mPlayer = mPlayer;
        this.factor = factor;
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider collision)
    {
        // The tag is read through collision.gameObject, which is the same tag other skills read
        // from the collider directly.
        if (collision.gameObject.tag.Equals(MyData.Tag.PlayerKui.ToString()))
        {
            //获取到action标记下面的脚本
            MyPlayer ePlayer = collision.transform.parent.parent.parent.GetComponent<MyPlayer>();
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
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            // Only the position is reset after parenting; the effect keeps
                            // whatever scale results from being placed under the target.
                            attack_Prefab.transform.parent = ePlayer.transform;
                            attack_Prefab.transform.localPosition = Vector3.zero;
                            Destroy(attack_Prefab, 2.0f);
                            // Target is passed as defender and caster as attacker, matching the
                            // other skills.
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "特殊技能伤害：" + sum);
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
                            Destroy(attack_Prefab, 2.0f);
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "特殊技能伤害：" + sum);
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
