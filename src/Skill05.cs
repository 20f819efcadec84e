/*
 * Runs a lingering electric area. An enemy that enters gets ChangePowerState and a short effect,
 * and while it stays inside it takes CaculateSkillHurt damage about once per second. Enemy
 * selection follows the other skills: the caster is excluded by name, the target must be fighting,
 * then suid decides in free mode and roleCamp otherwise. Entering deals no damage; all damage
 * comes from OnTriggerStay, which keeps a running time per collider in timers and resets it after
 * each tick. OnTriggerExit drops that time, so a returning target starts counting from zero.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 群电流，伤害持续
/// </summary>
public class Skill05 : SkillBase
{
    private float factor;
    /// <summary>
    /// Damage-tick accumulator of the target being handled; each target's own value is kept in
    /// timers and dropped when that target leaves.
    /// </summary>
    private float timer;
    /// <summary>
    /// Keyed by the hit collider; an entry appears the first time Stay counts that collider and
    /// lasts only while it is inside.
    /// </summary>
    private Dictionary<Collider, float> timers = new Dictionary<Collider, float>();
    /// <summary>
    /// Set in OnTriggerStay for the collider being handled; OnTriggerEnter declares its own local
    /// of the same name instead.
    /// </summary>
    private MyPlayer ePlayer;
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
                    {
                        if (mPlayer.roleInfo.suid != ePlayer.roleInfo.suid)
                        {
                            ePlayer.ChangePowerState();
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            // The entry effect is placed at the target's position without a
                            // parent, so it stays where the target stood and is removed after one
                            // second.
                            attack_Prefab.transform.position = ePlayer.transform.position;
                            Destroy(attack_Prefab, 1.0f);
                        }
                    }
                    else
                    {//对战模式
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            ePlayer.ChangePowerState();
                            GameObject attack_Prefab = GameObject.Instantiate(attack);
                            attack_Prefab.transform.position = ePlayer.transform.position;
                            Destroy(attack_Prefab, 1.0f);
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
    /// <summary>
    /// OnTriggerStay runs once per physics step for each collider inside. Each collider advances
    /// only its own timer, so every enemy inside is ticked once per second.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.tag.Equals(MyData.Tag.PlayerKui.ToString()))
        {
            //获取到action标记下面的脚本
            ePlayer = other.transform.parent.parent.parent.GetComponent<MyPlayer>();
            if (ePlayer && mPlayer)
            {
                if (ePlayer.roleInfo.roleState == RoleState.Fight)
                {
                    if (BattleManage.Instant.battleData.roomType == (int)MyData.RoomType.FreeMode)
                    {//自由模式
                        if (mPlayer.roleInfo.suid != ePlayer.roleInfo.suid)
                        {
                            // With no entry for this collider, TryGetValue sets timer to 0, so
                            // counting starts fresh; a target that is not fighting or not an enemy
                            // never reaches this line, so its time pauses.
                            timers.TryGetValue(other, out timer);
                            timers[other] = timer += Time.deltaTime;
                            // The test is strictly greater than one second: with 0.02-second steps
                            // the total is near 1.0 after 50 steps and normally ticks on about the
                            // 51st, then restarts from zero, dropping any leftover time.
                            if (timer > 1.0f)
                            {
                                timers[other] = timer = 0;
                                int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                                Debug.LogError(ePlayer.roleInfo.suid + "受到技能5的伤害：" + sum);
                                ePlayer.CalculateHp(-sum, mPlayer, 1);
                                GameObject attack_Prefab = GameObject.Instantiate(attack);
                                // Each tick's effect follows the collider and lasts two seconds,
                                // so it overlaps the next tick about one second later.
                                attack_Prefab.transform.parent = other.gameObject.transform;
                                attack_Prefab.transform.localPosition = Vector3.zero;
                                Destroy(attack_Prefab, 2.0f);
                            }
                        }
                    }
                    else
                    {//对战模式
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            timers.TryGetValue(other, out timer);
                            timers[other] = timer += Time.deltaTime;
                            if (timer > 1.0f)
                            {
                                timers[other] = timer = 0;
                                int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                                Debug.LogError(ePlayer.roleInfo.suid + "受到技能5的伤害：" + sum);
                                ePlayer.CalculateHp(-sum, mPlayer, 1);
                                GameObject attack_Prefab = GameObject.Instantiate(attack);
                                attack_Prefab.transform.parent = other.gameObject.transform;
                                attack_Prefab.transform.localPosition = Vector3.zero;
                                Destroy(attack_Prefab, 2.0f);
                            }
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
    void OnTriggerExit(Collider other)
    {
        // Remove on a collider that never got an entry just returns false, so exits of untagged or
        // non-enemy colliders change nothing.
        timers.Remove(other);
    }
}
