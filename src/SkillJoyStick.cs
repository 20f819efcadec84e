using UnityEngine;

public class SkillJoyStick : MonoBehaviour
{
    /// <summary>
    /// 技能摇杆
    /// </summary>
    private ETCJoystick etcJoystick;

    /// <summary>
    /// 自身模型
    /// </summary>
    private MyPlayer myPlayer;
    [HideInInspector]
    public bool releasing;
    /// <summary>
    /// Kept between calls. Release sends whatever angle the last down or aiming step stored.
    /// </summary>
    private float angle;

    // Use this for initialization
    void Start()
    {
        etcJoystick = gameObject.GetComponent<ETCJoystick>();
        // Looked up only once here. If the local player is not found, myPlayer stays null for the
        // handlers below.
        myPlayer = BattleManage.Instant.GetPlayer(LoginManage.Instant.suid);
        if (!myPlayer)
        {
            Debug.LogError("找不到用户自身！");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 技能触控落下的时
    /// </summary>
    public void SkillDown()
    {
        MyPlayer nearPlayer = myPlayer.GetNearEnemy();                   //获取到最近的玩家
        // With no enemy found, the aim starts at angle 0.
        angle = nearPlayer != null ? Utility.GetAngle(myPlayer.transform.position, nearPlayer.transform.position) : 0;   //获取到摇杆相对于坐标的角度
        // The aim takes the negated angle.
        myPlayer.RefeshAim(-angle);
        myPlayer.DisplayAim();                                            //切换UI，隐藏为技能摇杆的点
    }
    /// <summary>
    /// 技能摇杆准星偏移
    /// </summary>
    public void SkillAiming()
    {
        float _h = etcJoystick.axisX.axisValue;
        float _v = etcJoystick.axisY.axisValue;
        angle = Utility.getAngle(0, 0, _h, _v);
        myPlayer.RefeshAim(-angle / 1);
    }
    /// <summary>
    /// 松开技能准星
    /// </summary>
    public void SkillRelease()
    {
        // If the stick was never moved, this is the auto-aim angle from SkillDown, sent as text.
        myPlayer.ReleaseSkills(angle.ToString());
    }
}
