/*
 * Deals a single damage hit, with no visual effect, to each enemy collider tagged PlayerKui that
 * enters this trigger, using the caster and factor stored by SetProperty. The target is the
 * MyPlayer three parents above the collider; dead or non-fighting targets are skipped. Enemies are
 * chosen by differing suid in free mode or differing roleCamp otherwise.
 */
using UnityEngine;
/// <summary>
/// 雨剑
/// </summary>
public class Skill06 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者
    public void SetProperty(MyPlayer mPlayer, float factor)
    {
        this.mPlayer = mPlayer;
        this.factor = factor;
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
                        if (mPlayer.roleInfo.suid != ePlayer.roleInfo.suid)
                        {
                            // Damage is applied before the log line, so the logged value is the
                            // one passed to CalculateHp; a target that leaves and re-enters is hit
                            // again.
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                            Debug.Log(ePlayer.roleInfo.suid + "受到雨剑技能伤害：" + sum);
                        }
                    }
                    else
                    {
                        // Outside free mode, only players in a different roleCamp from the caster
                        // take damage.
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                            Debug.Log(ePlayer.roleInfo.suid + "受到雨剑技能伤害：" + sum);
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
