/*
 * Steers a computer-controlled top. MoveAi picks a flat direction on each call from the top's
 * health, its power, the nearest enemy and the pickups. CollisionSwitchState opens a short retreat
 * window, and MoveAi keeps to it before choosing again.
 */
using UnityEngine;

/// <summary>
/// 电脑陀螺的AI，MyPlayer 每次移动采样时取 MoveAi 的方向(零向量为不动)。
/// 血少时去吃回血道具，能量不满且能量道具比敌人近时去吃能量，否则冲撞最近的敌人；
/// 撞击后短暂后撤(Avoid)，拉开距离再冲撞。
/// </summary>
public class AiPlayer
{
    public MoveState state = MoveState.Await;   //当前行为
    private MyPlayer player;
    private bool canMove = true;                //能否移动
    /// <summary>
    /// MoveAi compares this with Time.time and steers straight away from the enemy while the
    /// current time is below it.
    /// </summary>
    private float avoidTime;                    //后撤结束的时间

    public AiPlayer(MyPlayer player)
    {
        this.player = player;
    }

    public void setCanMove(bool isMove)
    {
        canMove = isMove;
    }

    public Vector3 MoveAi()
    {
        MyPlayer enemy = player.GetNearEnemy();
        if (!canMove || enemy == null)
        {
            state = MoveState.Await;
            return Vector3.zero;
        }
        Vector3 pos = player.transform.position;
        if (Time.time < avoidTime)
        {
            state = MoveState.Avoid;
            return flat(pos - enemy.transform.position);
        }
        RoleInfo info = player.roleInfo;
        // Example: with maxHp 100, hp 29 is below 30, so the nearest health pickup is the target;
        // at hp 30 no health pickup is sought.
        Transform ball = info.hp < info.maxHp * 0.3f ? player.GetNearHpBall() : null;
        if (ball == null && info.power < info.maxPower)
        {
            ball = player.GetNearPowerBall();
            // A power pickup that is farther away than the enemy is dropped, so the top charges
            // the enemy instead.
            if (ball != null && Vector3.Distance(pos, ball.position) > Vector3.Distance(pos, enemy.transform.position))
            {
                ball = null;
            }
        }
        state = MoveState.Attack;
        return flat((ball != null ? ball.position : enemy.transform.position) - pos);
    }

    //碰撞后：进攻中的陀螺后撤0.8秒
    public void CollisionSwitchState()
    {
        if (state == MoveState.Attack)
        {
            avoidTime = Time.time + 0.8f;
            state = MoveState.Avoid;
        }
    }

    /// <summary>
    /// Zeroes the height so the steering stays on the ground plane.
    /// </summary>
    private Vector3 flat(Vector3 v)
    {
        return new Vector3(v.x, 0, v.z);
    }
}
