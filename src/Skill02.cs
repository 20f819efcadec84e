/*
 * Deals a one-time ice skill hit to each enemy collider tagged PlayerKui that enters this trigger,
 * using the caster and factor stored by SetProperty. It finds the MyPlayer three parents above the
 * collider and skips dead or non-fighting targets. Enemies are targets with a different suid in
 * free mode or a different roleCamp in other modes, and the caster fails both checks. Each hit
 * calls ChangeCoolState(true) on the target, shows the attack effect for three seconds and applies
 * the CaculateSkillHurt damage.
 */
using UnityEngine;
//深海寒冰技
public class Skill02 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者
    public GameObject attack;
    public void SetProperty(MyPlayer mPlayer, float facotr)
    {
        this.mPlayer = mPlayer;
        this.factor = facotr;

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
                        // In free mode every other player counts as an enemy; comparing suid
                        // leaves out only the caster.
                        if (mPlayer.roleInfo.suid != ePlayer.roleInfo.suid)
                        {
                            ePlayer.ChangeCoolState(true);
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            // The effect is attached to the hit collider rather than the player
                            // root, and its scale is left as instantiated.
                            attack_Prefab.transform.parent = other.transform;
                            attack_Prefab.transform.localPosition = Vector3.zero;
                            Destroy(attack_Prefab, 3.0f);
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "收到深海寒冰技伤害：" + sum);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                        }
                    }
                    else
                    {
                        // In other room types players sharing the caster's roleCamp are passed
                        // over, the caster included.
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            ePlayer.ChangeCoolState(true);
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            attack_Prefab.transform.parent = other.transform;
                            attack_Prefab.transform.localPosition = Vector3.zero;
                            Destroy(attack_Prefab, 3.0f);
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            Debug.Log(ePlayer.roleInfo.suid + "收到深海寒冰技伤害：" + sum);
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
