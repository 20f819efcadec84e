/*
 * Works as a one-shot projectile: the first enemy it touches takes CaculateSkillHurt damage, an
 * impact effect plays at the projectile's spot, and the projectile destroys itself. Targets are
 * found and filtered like the other skills. The MyPlayer sits three parents above a PlayerKui
 * collider, it must be fighting, and suid decides in free mode while roleCamp decides otherwise.
 * Contacts that fail these checks leave the projectile flying.
 */
using UnityEngine;
//黑廉魔将
public class Skill08 : SkillBase
{
    private float factor;
    private MyPlayer mPlayer;               //攻击发起者
    public GameObject prefab;
    public void SetProperty(MyPlayer player, float factor)
    {
        this.mPlayer = player;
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
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                            Debug.LogError("黑廉魔将伤害" + sum);
                            GameObject ga = Instantiate(prefab);
                            // The effect has no parent, so its local position is its world
                            // position: the projectile's x and z at a fixed height of 1.5.
                            ga.transform.localPosition = new Vector3(this.transform.position.x, 1.5f, this.transform.position.z);
                            Destroy(ga, 0.5f);
                            // Destroying the projectile's own object after the hit ends its
                            // flight, so later contacts do not hit again.
                            Destroy(this.gameObject);
                        }
                    }
                    else
                    {//对战模式
                        if (mPlayer.roleInfo.roleCamp != ePlayer.roleInfo.roleCamp)
                        {
                            int sum = CaculateSkillHurt(ePlayer, mPlayer, factor);
                            ePlayer.CalculateHp(-sum, mPlayer, 1);
                            GameObject ga = Instantiate(prefab);
                            ga.transform.localPosition = new Vector3(this.transform.position.x, 1.5f, this.transform.position.z);
                            Destroy(ga, 0.5f);
                            Destroy(this.gameObject);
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
