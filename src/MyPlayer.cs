/*
 * Drives one battle role each frame. Update first counts down the timed states in TimerFresh, then
 * FSM refills power and moves the role according to its RoleType: the local MPlayer follows
 * joystick input, an NPlayer follows AiPlayer, and an EPlayer replays queued network MovePackets
 * with DOTween tweens. Local and AI movement add joystick, gravity and collision vectors. In
 * multiplayer, every 0.25 s they send direction, position and speed over the battle socket. Skill,
 * shield, belt and status methods set the flags and timers that SetSpeed reads to choose
 * moveSpeed. Role collisions are scored in CalculatePlayerHart and applied through CalculateHp,
 * which also starts single-player settlement.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 玩家脚本类
/// </summary>
[RequireComponent(typeof(PlayerEffect))]
[RequireComponent(typeof(PlayerSkill))]
public class MyPlayer : MyRole
{
    public Transform tuoLuo;    //  玩家陀螺自身
    private CharacterController characterController;    //  角色控制器
    private PlayerEffect playerEffect;  //  玩家特效脚本
    private PlayerSkill playerSkill;    //  玩家技能脚本
    [HideInInspector]
    public RoleInfo roleInfo;   //  角色信息
    /// <summary>
    /// Fetched in SetProperty, not in Init, so SetProperty must run before any method here that
    /// updates the hp or power display.
    /// </summary>
    private tuoluoShuxingScript tl_ShuXing; //  陀螺属性脚本

    /// <summary>
    /// Created on first use by NPlayerJoyMove or setAiPlayerMove and bound to this player.
    /// </summary>
    public AiPlayer aiPlayer;    //  玩家控制的AI

    [HideInInspector]
    public float cutBeltSpeed = 2;      //  减速带的速度
    [HideInInspector]
    public float skillSpeed = 8;        //  特殊技能的速度
    [HideInInspector]
    public float addBeltSpeed = 10;     //  加速带的速度
    [HideInInspector]
    public float minSpeed;              //  最低移动速度
    [HideInInspector]
    public float speedDamp = 0.2f;      //  移动速度的过渡变化速率
    [HideInInspector]
    public float joysSpeed = 5;         //  ETCJoystick摇杆的移动速度
    [HideInInspector]
    public float shiledSpeed;           //  护盾技能移动速度
    [HideInInspector]
    public float moveSpeed = 5;         //  前进速度
    [HideInInspector]
    public float shanghai;              //  伤害
    [HideInInspector]
    public bool isCutBeltSpeed;       //  是否在减速带
    [HideInInspector]
    public bool isJoySpeed;           //  是否移动
    [HideInInspector]
    public bool isSkillSpeed;         //  是否在加速
    [HideInInspector]
    public bool isAddBeltSpeed;       //  是否在加速带
    [HideInInspector]
    public bool isShieldSpeed;        //  是否在护盾中
    [HideInInspector]
    public float shiledSpeedTime;     //  护盾持续时间
    [HideInInspector]
    public float skillSpeedTime;      //  特殊技能持续时间
    [HideInInspector]
    public Vector3 moveDirction;      //  移动方向
    [HideInInspector]
    public Vector3 joyStickVector3;   //  摇杆摇动方向
    //  其他方向
    private float jumpDormant;              //  跳跃间隔
    /// <summary>
    /// Vertical velocity. Each frame while moving it is reduced by FrameworkInit.gravity times
    /// deltaTime.
    /// </summary>
    private Vector3 gravityVector3;         //  重力方向
    /// <summary>
    /// Knockback set by CollisionRebound. The move methods shrink it by 5% toward zero every frame.
    /// </summary>
    private Vector3 colliderVector3;        //  碰撞方向
    /// <summary>
    /// Added only into the MPlayer direction; restPlayerDirction zeroes it.
    /// </summary>
    private Vector3 assistVector3;          //  辅助方向
    /// <summary>
    /// Seconds between movement recomputations and sends, so at most about four movement messages
    /// go out per second.
    /// </summary>
    private readonly float sendRateLimit = 0.25f;
    /// <summary>
    /// Seconds between power refill ticks in CalculatePower.
    /// </summary>
    private float propertyRate = 1;         //  增加属性值的频率

    //  技能特效
    public SkillEffect skillEffect;     //  技能特效
    public ShieldEffect shiledEffect;   //  无敌效果
    public RotateEffect rotateEffect;   //  旋转减速效果
    public GameObject addPowerEffect;   //  加点抖动效果

    //  技能释放标志位
    [HideInInspector]
    public bool realseaExpedite;    //  加速标志位
    [HideInInspector]
    public bool realseaShiled;      //  护盾标志位
    [HideInInspector]
    public bool realseaSkill;       //  技能标志以

    /// <summary>
    /// While true, the move methods force gravity to -15 every frame and CollisionRebound is
    /// ignored. The first landing clears it.
    /// </summary>
    private bool isFristInGround = true;    //  是否最开始在地上
    /// <summary>
    /// Its aims array is indexed by roleInfo.skill - 1.
    /// </summary>
    public PlayerAmiCtro playerAmiCtro;     //  玩家指示器管理
    #region 角色混杂属性组
    /// <summary>
    /// Countdown to the next send tick. It starts at 0, so the first Fight frame recomputes the
    /// direction at once.
    /// </summary>
    float sendRate;             //  发送数据频率
    float propertyCount;        //  属性增加值计时器
    /// <summary>
    /// True while a DOMove tween for the packet at the head of moveList is running, which makes
    /// packets replay one at a time and in order.
    /// </summary>
    private bool isMoving;      //  是否正在同步移动

    //  网络移动数据容器
    struct MovePacket
    {
        public Vector3 direction;     //  移动方向
        public Vector3 pos;           //  位置坐标
        public float time;            //  移动时间
        public MovePacket(Vector3 direction, Vector3 pos, float time)
        {
            this.direction = direction;
            this.pos = pos;
            this.time = time;
        }
    }
    /// <summary>
    /// First-in, first-out queue. ReceiveData appends to the end, and each tween's OnComplete
    /// removes item 0.
    /// </summary>
    private List<MovePacket> moveList = new List<MovePacket>();
    /// <summary>
    /// Position at the previous send tick. A move message is skipped unless the role has travelled
    /// more than 0.2 since then.
    /// </summary>
    private Vector3 lastPlayerPos = Vector3.zero;       //  上一个位置
    #endregion

    #region  技能属性组
    [HideInInspector]
    public bool invincible;          //  是否处于无敌状态
    private float invincibleTime;    //  无敌时间

    /// <summary>
    /// Has top priority in SetSpeed. With coolingSpeed at 0, the role stands still for the cooling
    /// time.
    /// </summary>
    private bool cooling;           //  是否处于冰冻状态
    private float coolingTime;      //  冰冻时间
    private float coolingSpeed;     //  降速后的速度

    /// <summary>
    /// Seconds between damage ticks of the curse started by ChangeDamageState.
    /// </summary>
    private float damageRate = 1;       //  扣血的频率
    /// <summary>
    /// Total collision damage taken by the MPlayer. Start resets it.
    /// </summary>
    private float hpHurtMax;            //  受伤总量

    private bool powering;          //  是否是死亡之力状态
    private float poweringTime;     //  死亡之力的时间
    private float poweringSpeed;    //  死亡之力的速度

    /// <summary>
    /// While true, the joystick methods return the stored charge vector unchanged and
    /// CalculatePlayerHart skips damage.
    /// </summary>
    private bool striking;          //  是否是冲锋状态
    private float strikeTime;       //  冲锋时间

    /// <summary>
    /// The only effect here is that CalculatePlayerHart skips damage while it is true.
    /// </summary>
    private bool winding;           //  是否是旋转状态
    private float windTime;         //  旋转时间

    /// <summary>
    /// Seconds of curse left. Each tick removes damageRate, so 3 seconds gives three ticks.
    /// </summary>
    private float damageTime;       //  伤害倒计时
    /// <summary>
    /// Role credited with curse damage, looked up by suid in ChangeDamageState.
    /// </summary>
    private MyPlayer ePlayer;       //  攻击者玩家
    float damageTimer;              //  扣血计时器
    #endregion

    #region  回合开始时的组
    [HideInInspector]
    public Vector3 v3_startPosition;  //  初始位置
    [HideInInspector]
    public Vector3 v3_endPosition;    //  移动的结束位置
    [HideInInspector]
    public bool hpBoxMoveOver;        //  血条移动到指定位置
    #endregion


    #region  初始化数据

    #region  初始化玩家的属性
    /// <summary>
    /// 初始化玩家
    /// </summary>
    void Init()
    {
        // Runs from Start, so values set on the Inspector fields above are overwritten. It reads
        // roleInfo.speed and roleInfo.pSkill, so roleInfo must be assigned before Start.
        minSpeed = DebugVariable.minSpeed;
        cutBeltSpeed = DebugVariable.cutBeltSpeed;
        shiledSpeed = DebugVariable.shiledSpeed;
        joysSpeed = roleInfo.speed;
        skillSpeed = DebugVariable.skillSpeed;
        addBeltSpeed = DebugVariable.addBeltSpeed;
        speedDamp = DebugVariable.speedDamp;
        isCutBeltSpeed = false;
        isJoySpeed = false;
        isSkillSpeed = false;
        isAddBeltSpeed = false;
        isShieldSpeed = false;
        characterController = GetComponent<CharacterController>();
        // Only logs the error and continues. Every later Move call depends on this component.
        if (characterController == null) { Debug.LogError("objName:" + name + "=> CharacterController==null"); }
        playerAmiCtro.DeactiveAim();
        playerSkill = GetComponent<PlayerSkill>();
        playerEffect = GetComponent<PlayerEffect>();
        // The effect shows only for the pskills[1] passive. TimerFresh turns it off after death or
        // when the passive differs.
        addPowerEffect.SetActive(roleInfo.pSkill == BattleManage.Instant.pskills[1]);
    }
    #endregion

    #region 角色状态
    void Start()
    {
        Init();
        // Resets the collision damage total for this role.
        hpHurtMax = 0;
    }
    /// <summary>
    /// 角色状态
    /// </summary>
    void Update()
    {
        // Timers tick before FSM, so a state that runs out this frame no longer affects this
        // frame's speed or damage checks.
        TimerFresh();
        FSM();
        // Pressing Y during Fight marks the role dead, through testKeyTouch.
        testKeyTouch();
    }
    /// <summary>
    /// 有限状态机
    /// </summary>
    public override void FSM()
    {
        //  计算角色自己的属性
        CalculatePower();
        //  角色移动
        ToupieMove();
        // Runs every frame while dead. When a state is already off, the call only clears its
        // multiplayer request flag and returns.
        if (roleInfo.roleState == RoleState.Death)
        {
            ChangeSkillSpeed(false);
            ChangeShieldSpeed(false);

        }
    }
    /// <summary>
    /// 计时
    /// </summary>
    void TimerFresh()
    {
        // Each block below counts its timer down by deltaTime, clamps it at 0 and clears the
        // matching state. A timer already at 0 is left alone.
        if (shiledSpeedTime > 0)
        {
            shiledSpeedTime -= Time.deltaTime;
            if (shiledSpeedTime <= 0)
            {
                shiledSpeedTime = 0;
                if (isShieldSpeed)
                {
                    isShieldSpeed = false;
                }
            }
        }
        if (skillSpeedTime > 0)
        {
            skillSpeedTime -= Time.deltaTime;
            if (skillSpeedTime <= 0)
            {
                skillSpeedTime = 0;
                if (isSkillSpeed)
                {
                    isSkillSpeed = false;
                }
            }
        }
        if (coolingTime > 0)
        {
            coolingTime -= Time.deltaTime;
            if (coolingTime <= 0)
            {
                coolingTime = 0;
                cooling = false;
            }
        }
        if (invincibleTime > 0)
        {
            invincibleTime -= Time.deltaTime;
            if (invincibleTime <= 0)
            {
                invincibleTime = 0;
                invincible = false;
                // Scales attack back down after the 1.5× boost from ChangeInvincibleState; for
                // example 10 → 15 → 10 with integer math.
                roleInfo.attackPower = roleInfo.attackPower * 2 / 3;
              
            }
        }
        if (windTime > 0)
        {
            windTime -= Time.deltaTime;
            if (windTime <= 0)
            {
                windTime = 0;
                winding = false;
            }
        }
        if (strikeTime > 0)
        {
            strikeTime -= Time.deltaTime;
            if (strikeTime <= 0)
            {
                strikeTime = 0;
                striking = false;
                // Clearing the stored vector ends the charge. Without this, the role would keep
                // moving along its charge vector.
                joyStickVector3 = Vector3.zero;
            }
        }
        // damageTimer collects time, and each time it passes damageRate the role loses 10% of
        // maxHp, credited to ePlayer. With damageTime 3 and damageRate 1, that is three ticks of
        // 10%, 30% of maxHp in total, after which damageTime reaches 0 and the ticks stop.
        if (damageTime > 0)
        { damageTimer += Time.deltaTime;
            if (damageTimer > damageRate)
            {
                damageTime -= damageRate;
                damageTimer = 0;
                CalculateHp(-roleInfo.maxHp * 0.1f, ePlayer, 0);
            }
        }
        if (poweringTime > 0)
        {
            poweringTime -= Time.deltaTime;
            if (poweringTime <= 0)
            {
                poweringTime = 0;
                powering = false;
            }
        }
        // Checked every frame, so the power effect turns off as soon as the role dies, even though
        // Init turned it on.
        if (roleInfo.roleState == RoleState.Death || roleInfo.pSkill != BattleManage.Instant.pskills[1])
        {
            addPowerEffect.SetActive(false);
        }
    }
    /// <summary>
    /// 角色移动
    /// </summary>
    public void ToupieMove()
    {
        // Only Fight roles move. EPlayer replay continues while the menu pause is on, while local
        // and AI movement stop.
        if (roleInfo.roleState == RoleState.Fight)
        {
            if (roleInfo.roleType == RoleType.EPlayer)
            {
                EPlayerMove();
            }
            if (roleInfo.roleType == RoleType.NPlayer && !LevelControl.isMenuScreenPause)
            { NPlayerMove(); }
            if (roleInfo.roleType == RoleType.MPlayer && !LevelControl.isMenuScreenPause)
            { MPlayerMove(); }
        }
    }
    /// <summary>
    /// 陀螺死亡
    /// </summary>
    public void ToupieDeath()
    {
        // Marks death and sets the hp display to 0. roleInfo.hp itself is not changed here.
        roleInfo.roleState = RoleState.Death;
        tl_ShuXing.setHp(0, roleInfo.maxHp);
        tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
    }
    /// <summary>
    /// 主角玩家移动
    /// </summary>
    public void MPlayerMove()
    {
        // Speed is settled first, so the joystick vector built on this frame's tick uses the
        // current moveSpeed.
        SetSpeed();
        // Lerp by a fixed 0.05 per frame, so knockback fades per frame, not per second. After 14
        // frames about 49% is left.
        colliderVector3 = Vector3.Lerp(colliderVector3, Vector3.zero, 0.05f);
        gravityVector3 -= new Vector3(0, FrameworkInit.gravity * Time.deltaTime, 0);
        // Until the first landing, vertical speed is pinned at -15, whatever gravity has
        // accumulated.
        if (isFristInGround)
        {
            gravityVector3 = -new Vector3(0, 15f, 0);
        }
        // Landing faster than 5 downward bounces back at one third of the impact speed. Landing at
        // y = -15 gives +5 upward, and jumpDormant keeps the next line from zeroing it.
        if (characterController.isGrounded && gravityVector3.y < -5)
        {
            if (isFristInGround)
            {
                isFristInGround = false;
            }
            CollisionJumpBed(new Vector3(0, -gravityVector3.y / 3, 0));
        }
        // Once grounded and past the bounce delay, vertical speed is dropped so gravity does not
        // pile up while resting.
        gravityVector3 = characterController.isGrounded && jumpDormant <= 0 ? Vector3.zero : gravityVector3;
        jumpDormant -= Time.deltaTime;
        sendRate -= Time.deltaTime;
        // The direction, including the current gravity and knockback, is rebuilt only on these
        // ticks. Between ticks, Move reuses the last moveDirction.
        if (sendRate <= 0)
        {
            float dis = Vector3.Distance(transform.position, lastPlayerPos);
            // Adding the limit, instead of resetting the countdown, keeps the average rate at 0.25
            // s even when a frame overshoots.
            sendRate += sendRateLimit;
            lastPlayerPos = transform.position;

            joyStickVector3 = MPlayerJoyMove();
            moveDirction = joyStickVector3 + gravityVector3 + colliderVector3 + assistVector3;
            // Sends only for a living role owned by this client's session, after more than 0.2 of
            // travel, while the battle is not finished. The message is "direction|position|speed".
            if (roleInfo.hp>0
                && dis>0.2f
                &&roleInfo.sessionId == BattleManage.Instant.battleData.sessionId
                &&BattleManage.Instant.battleData.battleState != BattleState.Finish)
            {
                string data = Utility.Vector3ToString(moveDirction) + "|" + Utility.Vector3ToString(transform.position) + "|" + moveSpeed.ToString(); ;
                SendData(roleInfo.suid, SocketSend.BattleSend.Mobile, data);
            }
        }
        characterController.Move(moveDirction * Time.deltaTime);
    }

    /// <summary>
    /// 重置方向
    /// </summary>
    public void restPlayerDirction()
    {
        // Clears all movement parts, so the role stops until the next tick rebuilds moveDirction.
        joyStickVector3 = Vector3.zero;
        gravityVector3 = Vector3.zero;
        colliderVector3 = Vector3.zero;
        assistVector3 = Vector3.zero;
        moveDirction = Vector3.zero;
    }
    /// <summary>
    /// 对手玩家移动
    /// </summary>
    void EPlayerMove()
    {
        #region 对手移动

        // One packet at a time: while a tween runs, nothing else happens here. Otherwise the next
        // packet starts, or the role drifts.
        if (!isMoving)
        {
            if (moveList.Count > 0)
            {
                isMoving = true;
                MovePacket buf = moveList[0];
                if (roleInfo.roleType == RoleType.EPlayer && skillEffect != null)
                {
                    // Turns the skill effect to face the packet's direction; the angle comes from
                    // Utility.getAngle on its x and z.
                    float angle = Utility.getAngle(0, 0, buf.direction.x, buf.direction.z);
                    skillEffect.transform.localEulerAngles = new Vector3(0, 90 - angle, 0);
                }
                moveDirction = buf.direction;
                // A linear tween to the reported position over the reported time. OnComplete
                // removes the packet and frees the queue for the next one.
                transform.DOMove(buf.pos, buf.time).SetEase(Ease.Linear).OnComplete(delegate
                {

                    moveList.RemoveAt(0);
                    isMoving = false;
                });
            }
            else
            {
                // With no packet waiting, the role keeps moving at 70% of its last direction while
                // that direction fades, scaled by deltaTime, toward zero.
                characterController.Move(moveDirction * 0.7f * Time.deltaTime);
                moveDirction = Vector3.Lerp(moveDirction, Vector3.zero, Time.deltaTime);
            }

        }
        #endregion
    }

    public Vector3 getAssistVector3()
    {
        MyPlayer enemyPlayer = BattleManage.Instant.getNearEnemy(this, 5f);
        if (enemyPlayer != null)
        {
            float anger = Utility.GetAngles(transform.position, enemyPlayer.transform.position);
            float speed = 5;
            Vector3 v3_pos = new Vector3(Utility.getX_(anger, speed), 0, Utility.getY_(anger, speed));


        }
        return Vector3.zero;
    }
    /// <summary>
    /// 获取摇杆方向
    /// </summary>
    /// <returns></returns>
    public Vector3 getJoyStickVector3()
    {
        return joyStickVector3;
    }
    /// <summary>
    /// NPC移动
    /// </summary>
    void NPlayerMove()
    {
        // Follows MPlayerMove step for step, but takes its horizontal vector from the AI and
        // leaves out assistVector3. Changes to the gravity or send logic usually have to be made
        // in both.
        SetSpeed();
        colliderVector3 = Vector3.Lerp(colliderVector3, Vector3.zero, 0.05f);
        gravityVector3 -= new Vector3(0, FrameworkInit.gravity * Time.deltaTime, 0);
        if (isFristInGround)
        {
            gravityVector3 = -new Vector3(0, 15f, 0);
        }
        if (characterController.isGrounded && gravityVector3.y < -5)
        {
            if (isFristInGround)
            {
                isFristInGround = false;
            }
            CollisionJumpBed(new Vector3(0, -gravityVector3.y / 3, 0));
        }
        gravityVector3 = characterController.isGrounded && jumpDormant <= 0 ? Vector3.zero : gravityVector3;
        jumpDormant -= Time.deltaTime;
        sendRate -= Time.deltaTime;
        if (sendRate <= 0)
        {
            float dis = Vector3.Distance(transform.position, lastPlayerPos);
            sendRate += sendRateLimit;
            lastPlayerPos = transform.position;
            joyStickVector3 = NPlayerJoyMove();
            moveDirction = joyStickVector3 + gravityVector3 + colliderVector3;
            if (roleInfo.hp > 0
                 && dis > 0.2f
                && roleInfo.sessionId == BattleManage.Instant.battleData.sessionId
                && BattleManage.Instant.battleData.battleState != BattleState.Finish)
            {
                string data = Utility.Vector3ToString(moveDirction) + "|" + Utility.Vector3ToString(transform.position) + "|" + moveSpeed.ToString(); ;
                SendData(roleInfo.suid, SocketSend.BattleSend.Mobile, data);
            }
        }
        characterController.Move(moveDirction * Time.deltaTime);
    }
    /// <summary>
    /// 主角玩家-摇杆移动
    /// </summary>
    /// <returns></returns>
    public Vector3 MPlayerJoyMove()
    {
        // A dead role, or one still entering (hpBoxMoveOver false), gets no input.
        if (roleInfo.roleState == RoleState.Death)
        { return Vector3.zero; }
        if (!hpBoxMoveOver)
        {
            return Vector3.zero;
        }
        // During a charge, the stored charge vector is returned unchanged, so the stick has no
        // effect.
        if (striking)
        {
            return joyStickVector3;

        }
        Vector3 result = Vector3.zero;
        float Horizontal = ETCInput.GetAxis("Horizontal");
        float Vertical = ETCInput.GetAxis("Vertical");
        // With the stick centred, the vector shrinks by 10% on each call. Since calls come only on
        // 0.25 s ticks, the role slows in steps.
        if (Horizontal == 0 && Vertical == 0)
        {
            isJoySpeed = false;
            result = Vector3.Lerp(joyStickVector3, Vector3.zero, 0.1f);
        }
        else
        {
            isJoySpeed = true;
            float angle = Utility.getAngle(0, 0, Horizontal, Vertical);
            // Only the stick's angle reaches the result, with moveSpeed as the second argument, so
            // partial and full deflection in the same direction give the same vector.
            result = new Vector3(Utility.getX_(angle, moveSpeed), 0, Utility.getY_(angle, moveSpeed));
        }

        return result;
    }
    /// <summary>
    /// NPlayerJoyMove
    /// </summary>
    /// <returns></returns>
    Vector3 NPlayerJoyMove()
    {

        if (striking)
        { return joyStickVector3; }
        // Creates the AI on first use, so NPCs need no setup beyond this.
        if (aiPlayer == null)
        {
            aiPlayer = new AiPlayer(this);
        }
        Vector3 aiVector3 = aiPlayer.MoveAi();
        // A zero vector from the AI means the NPC stands still this tick.
        if (aiVector3 == Vector3.zero)
        { return Vector3.zero; }
        float angle = Utility.getAngle(0, 0, aiVector3.x, aiVector3.z);
        return new Vector3(Utility.getX_(angle, moveSpeed), 0, Utility.getY_(angle, moveSpeed));
    }
    /// <summary>
    /// 设置虚拟角色能不能移动
    /// </summary>
    /// <param name="isMove"></param>
    public void setAiPlayerMove(bool isMove)
    {
        // Creates the AI on first use, in case this is called before the NPC's first move.
        if (aiPlayer == null)
        {
            aiPlayer = new AiPlayer(this);
        }
        aiPlayer.setCanMove(isMove);
    }


    #endregion
    #endregion

    #region  设置玩家属性
    /// <summary>
    /// 设置角色属性
    /// </summary>
    public void SetProperty(RoleInfo info)
    {
        // Stores the info, applies the skin, caches the display script and pushes the starting hp
        // and power to it. Call this before Start, which reads roleInfo.
        roleInfo = info;
        SetPlayerSkin(roleInfo.skin);
        tl_ShuXing = GetComponent<tuoluoShuxingScript>();
        tl_ShuXing.setHp(info.hp, info.maxHp);
        tl_ShuXing.setPower(info.power, info.maxPower);
    }
    /// <summary>
    /// 加入游戏设置
    /// </summary>
    public void SetJoinGame()
    {
        // Every role starts from ShouHunJia's position. The MPlayer starts exactly there and waits
        // (hpBoxMoveOver false); the others are placed on a circle around the origin.
        Vector3 v3 = ShouHunJia.instance.transform.position;
        if (roleInfo.roleType == RoleType.MPlayer)
        {
            transform.position = v3;
            hpBoxMoveOver = false;
        }
        else
        {
            hpBoxMoveOver = true;
            // Random.Range with int arguments returns a whole angle from 0 to 179. The radius is
            // |v3.z|, and the height stays at ShouHunJia's y.
            float angle = UnityEngine.Random.Range(0, 180);
            float x = Utility.getX_(angle, Mathf.Abs(v3.z));
            float y = Utility.getY_(angle, Mathf.Abs(v3.z));
            v3.Set(x, ShouHunJia.instance.transform.position.y, y);
        }
        transform.position = v3;

        // Only the logged-in user's role changes its hp: it is scaled by getXuliNum and truncated,
        // with a minimum of 1. For example, 200 × 0.5 gives 100. The bar shows 1 until
        // updataHptoScreen shows the real value.
        if (roleInfo.suid == LoginManage.Instant.suid)
        {
            if (FrameworkInit.Instance.isSingleGame)
            {
                roleInfo.hp = (int)(roleInfo.hp * GameHUDControl.Instance.getXuliNum());
                roleInfo.hp = roleInfo.hp == 0 ? 1 : roleInfo.hp;
                tl_ShuXing.setHp(1, roleInfo.maxHp);
            }
            else
            {
                roleInfo.hp = (int)(roleInfo.hp * GameHUDControl.Instance.getXuliNum());
                roleInfo.hp = roleInfo.hp == 0 ? 1 : roleInfo.hp;
                tl_ShuXing.setHp(1, roleInfo.maxHp);
                // Sends each role in this session its "maxHp|hp|maxPower|power", including roles
                // whose hp was not rescaled.
                foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
                {
                    if (keyValue.Value.roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                    {
                        SendData(keyValue.Value.roleInfo.suid, SocketSend.BattleSend.MaxProperty,
                       (keyValue.Value).roleInfo.maxHp + "|" + (keyValue.Value).roleInfo.hp + "|" + (keyValue.Value).roleInfo.maxPower + "|" + (keyValue.Value).roleInfo.power);
                    }
                }

            }
        }
        // Tweens from the start point to v3_endPosition over 1 s. Afterwards, roles whose suid
        // differs from battleData.suid enter Fight; the matching role waits for updataHptoScreen.
        transform.DOMove(v3_endPosition, 1.0f).OnComplete(() =>
        {
            if (roleInfo.suid != BattleManage.Instant.battleData.suid)
            {
                roleInfo.roleState = RoleState.Fight;
            }
        });
    }
    /// <summary>
    /// 设置加入房间时的初始位置
    /// </summary>
    /// <param name="v3"></param>
    public void setJoinGamePostion(Vector3 v3)
    {
        v3_endPosition = v3;
        // Parks the role 1000 units above its target until SetJoinGame moves it.
        transform.position = v3_endPosition + Vector3.up * 1000;
    }
    /// <summary>
    /// 更新自己的血条数据
    /// </summary>
    public void updataHptoScreen()
    {
        // Releases the entry gate, shows the real hp and puts the role into Fight.
        hpBoxMoveOver = true;
        tl_ShuXing.setHp(roleInfo.hp, roleInfo.maxHp);
        roleInfo.roleState = RoleState.Fight;
    }
    /// <summary>
    /// 如果只有两人不排除第一个玩家进入的时候被一闪而过的问题；添加此方法；
    /// </summary>
    public void setHpToScreen()
    {
        // Does nothing once the role is in place. Otherwise, after 2 s, it calls updataHptoScreen,
        // which also puts the role into Fight.
        if (!hpBoxMoveOver)
        {
            StartCoroutine(hpTpScreen());
        }
    }
    /// <summary>
    /// 所有血条就位
    /// </summary>
    /// <returns></returns>
    IEnumerator hpTpScreen()
    {
        yield return new WaitForSeconds(2f);
        hpBoxMoveOver = true;
        updataHptoScreen();
    }
    /// <summary>
    /// 设置人物速度
    /// </summary>
    public void SetSpeed()
    {
        // Priority order: cooling, then powering, then shield, then belts, speed skill and stick,
        // then idle. Only the first matching state decides moveSpeed.
        if (cooling)
        {
            moveSpeed = coolingSpeed;
        }
        else if (powering)
        {
            moveSpeed = poweringSpeed;
        }
        else if (isShieldSpeed)
        {
            moveSpeed = shiledSpeed;
        }
        else if ((isCutBeltSpeed || isJoySpeed || isSkillSpeed || isAddBeltSpeed))
        {
            // These ifs all run, so the last match wins: add belt beats speed skill, which beats
            // cut belt. On a cut belt with the speed skill on, the speed is 1.5 × joysSpeed.
            if (isCutBeltSpeed || isSkillSpeed || isAddBeltSpeed)
            {
                if (isCutBeltSpeed)
                {
                    moveSpeed = cutBeltSpeed;
                }
                if (isSkillSpeed)
                {
                    moveSpeed = 1.5f * joysSpeed;
                }
                if (isAddBeltSpeed)
                {
                    moveSpeed = addBeltSpeed;
                }
            }
            else
            {
                // Stick-only movement eases toward joysSpeed by speedDamp per call and clamps on
                // arrival, so the second if cannot undo the first.
                if (moveSpeed > joysSpeed)
                {
                    moveSpeed -= speedDamp;
                    moveSpeed = moveSpeed < joysSpeed ? joysSpeed : moveSpeed;
                }
                if (moveSpeed < joysSpeed)
                {
                    moveSpeed += speedDamp;
                    moveSpeed = moveSpeed > joysSpeed ? joysSpeed : moveSpeed;
                }
            }
        }
        else
        {
            // Idle: the MPlayer stops, while an NPC keeps cruising speed. EPlayer speed comes from
            // ReceiveData instead.
            if (roleInfo.roleType == RoleType.MPlayer)
            {
                moveSpeed = 0f;
            }
            if (roleInfo.roleType == RoleType.NPlayer)
            {
                moveSpeed = joysSpeed;
            }
        }
    }
    /// <summary>
    /// 获取正常行动速度
    /// </summary>
    /// <returns></returns>
    public float GetJoysSpeed()
    {
        return joysSpeed;
    }
    /// <summary>
    /// 获取玩家方向
    /// </summary>
    /// <returns></returns>
    public Vector3 GetMoveDirection()
    {
        return moveDirction;
    }
    /// <summary>
    /// 设置正常行动状态
    /// </summary>
    /// <param name="speed"></param>
    public void SetJoysSpeed(float speed)
    {
        // Changes the cruising target; stick-only movement eases to it over later frames.
        joysSpeed = speed;
    }

    #endregion

    #region  设置技能状态
    /// <summary> 
    /// 加速技能
    /// </summary>
    /// <param name="state"></param>
    public void ChangeSkillSpeed(bool state)
    {
        // In multiplayer, one request at a time. The flag is cleared by a no-change call or by
        // ReceiveSpeedSkillData.
        if (!FrameworkInit.Instance.isSingleGame)
        {
            if (realseaExpedite) { return; }
            else { realseaExpedite = true; }
        }
        // Asking for the current state changes nothing, but it does release the request lock.
        if (isSkillSpeed == state)
        { realseaExpedite = false; return; }
        if (state)
        {
            // Speed skill and shield are mutually exclusive, so turning one on ends the other
            // first.
            if (isShieldSpeed)
            {
                ChangeShieldSpeed(false);
            }
            if (FrameworkInit.Instance.isSingleGame)
            {
                isSkillSpeed = true;
                skillSpeedTime = 2;
                // The pskills[0] passive lengthens the 2 s boost by DebugVariable.speedAdd and
                // shows its effect for 1 s.
                if (roleInfo.pSkill == BattleManage.Instant.pskills[0])
                {
                    skillSpeedTime += DebugVariable.speedAdd;
                    GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill00"));
                    temp1.transform.parent = transform;
                    temp1.transform.localPosition = Vector3.zero;
                    Destroy(temp1, 1);
                }
                // Costs 30% of maxPower, truncated: maxPower 100 costs 30. If power goes below
                // zero, CalculatePower raises it to 0 on the next Fight frame.
                roleInfo.power = roleInfo.power - (int)(roleInfo.maxPower * 0.3f);
                tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
            }
            else
            {
                isSkillSpeed = true;
                skillSpeedTime = 2;
                roleInfo.power = roleInfo.power - (int)(roleInfo.maxPower * 0.3f);
                tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.Expedite, "0");
                }
                // In multiplayer, the passive's extra time is not added here;
                // ReceivePassiveSkillData case 0 adds it.
                if (roleInfo.pSkill == BattleManage.Instant.pskills[0])
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "0");
                }
            }
        }
        else
        {
            if (FrameworkInit.Instance.isSingleGame)
            {
                isSkillSpeed = false;
                skillSpeedTime = 0;
            }
            else
            {
                // In multiplayer, switching off only sends the request. isSkillSpeed stays on
                // until ReceiveSpeedSkillData or the 2 s timer ends it.
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.Expedite, "1");
                }
            }
        }
        // Keeps the visual effect in step with the flag, whichever branch ran.
        playerEffect.SetSkillEffect(isSkillSpeed);
        if (roleInfo.roleType == RoleType.MPlayer && isSkillSpeed)
        {
            Music.Instance().playSound("SpeedUp");
        }
    }
    /// <summary>
    /// 改变护盾状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeShieldSpeed(bool state)
    {
        if (!FrameworkInit.Instance.isSingleGame)
        {
            if (realseaShiled) { return; }
            else { realseaShiled = true; }
        }
        // Asking for the current state changes nothing, but it releases the shield request lock.
        if (isShieldSpeed == state)
        { realseaShiled = false; return; }
        if (state)
        {
            if (isSkillSpeed)
            {
                ChangeSkillSpeed(false);
            }
            if (FrameworkInit.Instance.isSingleGame)
            {
                isShieldSpeed = true;
                shiledSpeedTime = 2;
                // Costs 30% of maxPower, truncated, as the speed skill does.
                roleInfo.power = roleInfo.power - (int)(roleInfo.maxPower * 0.3f);
                tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
            }
            else
            {
                isShieldSpeed = true;
                shiledSpeedTime = 2;
                roleInfo.power = roleInfo.power - (int)(roleInfo.maxPower * 0.3f);
                tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.Shield, "0");
                }
            }
        }
        else
        {
            if (FrameworkInit.Instance.isSingleGame)
            {
                isShieldSpeed = false;
                shiledSpeedTime = 0;
            }
            else
            {
                // In multiplayer, switching off only sends the request. The flag stays until
                // ReceiveShiledSkillData or the timer clears it.
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.Shield, "1");
                }
            }
        }
        playerEffect.SetShiledEffect(isShieldSpeed);
        // "Crush" plays for the MPlayer when the shield is actually off after the call. After a
        // multiplayer off request the flag is still on, so no sound plays then.
        if (roleInfo.roleType == RoleType.MPlayer)
        {
            if (isShieldSpeed)
            { }
            else
            {
                Music.Instance().playSound("Crush");
            }
        }
    }
    /// <summary>
    /// 改变加速带
    /// </summary>
    /// <param name="state"></param>
    public void ChangeAddBeltSpeed(bool state)
    {
        // Returns early when nothing changes, so the sound plays once per entry onto a belt, not
        // on every contact.
        if (isAddBeltSpeed == state)
        { return; }
        isAddBeltSpeed = state;
        if (roleInfo.roleType == RoleType.MPlayer && state)
        {
            Music.Instance().playSound("SpeedRibbon");
        }
    }
    /// <summary>
    /// 改变减速带
    /// </summary>
    /// <param name="state"></param>
    public void ChangeCutBeltSpeed(bool state)
    {
        if (isCutBeltSpeed == state)
        { return; }
        isCutBeltSpeed = state;
        if (roleInfo.roleType == RoleType.MPlayer && state)
        {
            Music.Instance().playSound("SlowRibbon");
        }
    }
    /// <summary>
    /// 改变摇杆动的状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeJoySpeed(bool state)
    {
        if (isJoySpeed == state)
        { return; }
        isJoySpeed = state;
    }
    /// <summary>
    /// 改变无敌状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeInvincibleState(bool state)
    {
        // If already invincible, only the 5 s timer restarts. The 1.5× attack boost is applied
        // once, and TimerFresh removes it once at expiry.
        if (invincible)
        { invincibleTime = 5; }
        else
        {
            invincible = state;
            invincibleTime = 5;
            // Attack power rises by half, truncated: 11 becomes 16.
            roleInfo.attackPower = (int)(roleInfo.attackPower * 1.5f);
        }
    }
    /// <summary>
    /// 改变冰冻状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeCoolState(bool state)
    {
        // Freezes movement for 3 s, since SetSpeed gives cooling the highest priority. Passing
        // false ends it at once.
        cooling = state;
        coolingSpeed = 0;
        coolingTime = state ? 3 : 0;
    }
    /// <summary>
    /// 改变死亡之力状态
    /// </summary>
    public void ChangePowerState()
    {
        // For 3 s, movement speed is 5, unless cooling is also on.
        poweringTime = 3;
        powering = true;
        poweringSpeed = 5;
    }
    /// <summary>
    /// 改变旋转状态
    /// </summary>
    /// <param name="state"></param>
    public void ChangeWindState(bool state)
    {
        // Starts 5 s during which CalculatePlayerHart ignores collisions.
        windTime = 5;
        winding = true;
    }

    /// <summary>
    /// 改变冲锋状态
    /// </summary>
    /// <param name="state"></param>
    /// <param name="angle"></param>
    public void ChangeStrikeState(bool state, float angle)
    {
        // Builds a fixed charge vector at speed 30 for 1 s. SetSpeed may overwrite moveSpeed on
        // the next frame, but the stored vector keeps its speed of 30 until TimerFresh clears it.
        striking = true;
        strikeTime = 1;
        moveSpeed = 30;
        joyStickVector3 = new Vector3(Utility.getX_(angle, moveSpeed), 0, Utility.getY_(angle, moveSpeed));
    }
    /// <summary>
    /// 改变死恶咒状态
    /// </summary>
    /// <param name="suid"></param>
    public void ChangeDamageState(string suid)
    {
        // The curse lasts 3 s, giving three 10% maxHp ticks credited to the suid's player.
        ePlayer = BattleManage.Instant.GetPlayer(suid);
        damageTime = 3;
    }

    /// <summary>
    /// 显示指示器
    /// </summary>
    public void DisplayAim()
    {
        // Aims are stored zero-based while roleInfo.skill starts at 1.
        playerAmiCtro.SetActiveAim(roleInfo.skill - 1);
    }
    /// <summary>
    /// 刷新指示器
    /// </summary>
    /// <param name="angle"></param>
    public void RefeshAim(float angle)
    {
        // A dead role hides the aim. Only skills 1 and 7 rotate their aim, to the given angle over
        // 0.1 s.
        if (roleInfo.roleState == RoleState.Death)
        { playerAmiCtro.DeactiveAim(); return; }
        playerAmiCtro.SetActiveAim(roleInfo.skill - 1);
        if (roleInfo.skill == 1 || roleInfo.skill == 7)
        { playerAmiCtro.aims[roleInfo.skill - 1].transform.DOLocalRotate(new Vector3(0, angle, 0), 0.1f); }

    }
    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="skillInfo"></param>
    public void ReleaseSkills(string skillInfo = "0")
    {
        // In multiplayer, while realseaSkill is set, further calls only hide the aim.
        if (!FrameworkInit.Instance.isSingleGame)
        {
            if (realseaSkill)
            {
                playerAmiCtro.DeactiveAim();
                return;
            }
            else
            {
                realseaSkill = true;
            }
        }
        if (roleInfo.roleState == RoleState.Death)
        {
            playerAmiCtro.DeactiveAim();
            return;
        }
        if (FrameworkInit.Instance.isSingleGame)
        {
            // With the pskills[2] passive, the skill costs 70% of maxPower (power 100 of 100
            // leaves 30); otherwise all power is spent.
            roleInfo.power = roleInfo.pSkill == BattleManage.Instant.pskills[2] ? (int)(roleInfo.power - roleInfo.maxPower * 0.7) : 0;
            tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
            if (roleInfo.pSkill == BattleManage.Instant.pskills[2])
            {
                GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill02"));
                temp1.transform.parent = transform;
                temp1.transform.localPosition = Vector3.zero;
                Destroy(temp1, 1);
            }
            playerSkill.CreatSkill(skillInfo);
        }
        else
        {
            // Announces the passive, applies the cost and creates the skill locally, then sends
            // skillInfo for the other clients.
            if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId
                && roleInfo.pSkill == BattleManage.Instant.pskills[2])
            {
                SendData(roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "2");
            }
            roleInfo.power = roleInfo.pSkill == BattleManage.Instant.pskills[2] ? (int)(roleInfo.power - roleInfo.maxPower * 0.7) : 0;
            tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
            if (roleInfo.pSkill == BattleManage.Instant.pskills[2])
            {
                GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill02"));
                temp1.transform.parent = transform;
                temp1.transform.localPosition = Vector3.zero;
                Destroy(temp1, 1);
            }
            playerSkill.CreatSkill(skillInfo);
            if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
            {
                SendData(roleInfo.suid, SocketSend.BattleSend.Skill, skillInfo);
            }
        }
        playerAmiCtro.DeactiveAim();
    }
    #endregion

    #region  生命值属性
    /// <summary>
    /// 操作血量伤害,被动技能；类别：0.无，1.吸血，2.冲锋
    /// </summary>
    public void CalculateHp(float value, MyPlayer player, int type)
    {
        float hurt = GetHp(value);
        shanghai = hurt;
        // In single-player with GameData.guanID 0, before ui_jindu reaches 50, the MPlayer's hp is
        // raised to at least 20% of maxHp before the damage lands.
        if (GameData.Instance.ui_jindu < 50 && FrameworkInit.Instance.isSingleGame && roleInfo.roleType == RoleType.MPlayer && GameData.guanID == 0)
        {
            Debug.Log("===============玩家受伤 hurt:" + hurt);
            if (roleInfo.hp < (int)(0.2f * roleInfo.maxHp))
            {
                roleInfo.hp = (int)(0.2f * roleInfo.maxHp);
                tl_ShuXing.setHp(roleInfo.hp, roleInfo.maxHp);
            }
        }
        // Positive values heal and negative values damage. The result is clamped to 0 through
        // maxHp.
        roleInfo.hp += GetHp(value);
        if (roleInfo.hp > roleInfo.maxHp)
        {
            roleInfo.hp = roleInfo.maxHp;
        }
        if (roleInfo.hp < 0)
        {
            roleInfo.hp = 0;
        }
        tl_ShuXing.setHp(roleInfo.hp, roleInfo.maxHp);
        if (FrameworkInit.Instance.isSingleGame)
        {
            // In single-player, hp 0 means death. When the attacker is known, the kill panel opens
            // for both roles.
            if (roleInfo.hp == 0)
            {
                roleInfo.roleState = RoleState.Death;
                if (player != null)
                {
                    BattlePlayer battlePlayer = BattleManage.Instant.GetBattlePlayer(player.roleInfo.suid); ;
                    BattlePlayer oldPlayer = BattleManage.Instant.GetBattlePlayer(roleInfo.suid);
                    GameHUDControl.Instance.StartCoroutine(GameHUDControl.Instance.openJisha(battlePlayer, oldPlayer));

                }
            }
            // Outside roomType 2, settlement follows 3 s after either camp is wiped out. In
            // roomType 2, it follows once three or more roles are dead.
            if (BattleManage.Instant.sceneData.roomType != 2)
            {
                if (BattleManage.Instant.KillCamp(RoleCamp.Enemy) || BattleManage.Instant.KillCamp(RoleCamp.Friend))
                {
                    Invoke("DelaySingleSettlement", 3f);
                }
            }
            else
            {
                int deathNum = 0;
                foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
                {
                    if (keyValue.Value.roleInfo.roleState == RoleState.Death)
                    { deathNum++; }
                }
                if (deathNum >= 3)
                { Invoke("DelaySingleSettlement", 3); }
            }
        }
        else
        {
            // Only the owning session reports "hurt|attacker suid|type". The attacker's suid is
            // read, so player must not be null on this path.
            if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
            {
                SendData(roleInfo.suid, SocketSend.BattleSend.Hp, hurt.ToString() + '|' + player.roleInfo.suid + '|' + type);
            }
        }
    }
    void DelaySingleSettlement()
    {
        BattleManage.Instant.SingleSettlement();
    }
    /// <summary>
    /// Healing is rounded up (2.1 → 3). Damage is scaled by shieldFactor under a shield; CeilToInt
    /// then rounds damage toward zero, so -10.4 becomes -10.
    /// </summary>
    private int GetHp(float value)
    {
        if (value >= 0)
        {
            return Mathf.CeilToInt(value);
        }
        else
        {
            if (isShieldSpeed)
            {
                if (FrameworkInit.Instance.isSingleGame)
                {
                    GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/ShiledSkill"));
                    temp1.transform.parent = transform;
                    temp1.transform.localPosition = Vector3.zero;
                    Destroy(temp1, 1);
                }
                else
                {
                    if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                    {
                        // "8" matches the ShiledSkill case in ReceivePassiveSkillData, so other
                        // clients show the shield-hit effect.
                        SendData(roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "8");
                    }
                }
            }

            return Mathf.CeilToInt(value * (isShieldSpeed ? DebugVariable.shieldFactor : 1));
        }
    }
    #endregion

    #region 陀螺能量组

    /// <summary>
    /// 计算陀螺属性
    /// </summary>
    void CalculatePower()
    {
        // Power changes only during Fight; otherwise both the display and the effects stay as they
        // are.
        if (roleInfo.roleState != RoleState.Fight)
        { return; }
        #region  能量下限

        if (roleInfo.power <= 0)
        {
            roleInfo.power = 0;
        }
        #endregion
        #region  增加能量

        if (!LevelControl.isMenuScreenPause)
        {
            propertyCount += Time.deltaTime;
            // One tick each propertyRate seconds. Subtracting keeps leftover time. The gain is
            // addPower, times 1 + powerAddFactor under the pskills[1] passive, truncated and
            // capped at maxPower.
            if (propertyCount >= propertyRate)
            {
                propertyCount -= 1;
                float factor = roleInfo.pSkill == BattleManage.Instant.pskills[1] ? 1 + DebugVariable.powerAddFactor : 1;
                roleInfo.power += (int)(DebugVariable.addPower * factor);
                if (roleInfo.power >= roleInfo.maxPower)
                {
                    roleInfo.power = roleInfo.maxPower;
                }
            }
        }
        #endregion
        #region  显示能量和风暴效果
        // Pushed every Fight frame, so network overwrites of power and of the skill or shield
        // flags show up without extra calls.
        tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
        playerEffect.SetSkillEffect(isSkillSpeed);
        playerEffect.SetShiledEffect(isShieldSpeed);
        #endregion
    }

    #endregion

    #region  设置角色的模型组

    /// <summary>
    /// Eight tints indexed by skin[0]; changeTLZ_color needs an index from 0 to 7.
    /// </summary>
    private static Color[] tlZuo_Color = new Color[]
    {
                Color.red,
                new Color(0/255.0f,128/255.0f,255/255.0f),
                new Color(255/255.0f,142/255.0f,0/255.0f),
                new Color(60/255.0f,255/255.0f,255/255.0f),
                new Color(0/255.0f,255/255.0f,12/255.0f),
                new Color(255/255.0f,240/255.0f,40/255.0f),
                new Color(212/255.0f,60/255.0f,255/255.0f),
                new Color(116/255.0f,116/255.0f,116/255.0f),
    };
    /// <summary>
    /// 设置角色的皮肤
    /// </summary>
    /// <param name="skin"></param>
    void SetPlayerSkin(string[] skin)
    {
        // Under child(0).child(0), each of the first four slots hides all its variants and shows
        // the one at index skin[i]. skin needs at least four numeric strings, or int.Parse or
        // GetChild will throw.
        for (int i = 0; i < 4; i++)
        {
            Transform skinT = transform.GetChild(0).GetChild(0).GetChild(i);
            for (int j = skinT.childCount - 1; j >= 0; j--)
            {
                skinT.GetChild(j).gameObject.SetActive(false);
            }
            skinT.GetChild(int.Parse(skin[i])).gameObject.SetActive(true);
        }
        //陀螺左的身体颜色处理
        if (int.Parse(skin[2]) < 2)
        {
            // Only variants 0 and 1 of slot 2 are tinted, using the color chosen by skin[0].
            Transform skinT = transform.GetChild(0).GetChild(0).GetChild(2);
            GameObject skinT_Child = skinT.GetChild(int.Parse(skin[2])).gameObject;
            changeTLZ_color(int.Parse(skin[0]), skinT_Child);
        }
    }
    public static void changeTLZ_color(int colorIndex, GameObject changeObj)
    {
        // Tints the second material, so the object's Renderer must have at least two materials.
        changeObj.GetComponent<Renderer>().materials[1].color = tlZuo_Color[colorIndex];
    }
    /// <summary>
    /// 在两个碰撞体碰撞的时候播放出声音
    /// </summary>
    /// <param name="soundName"></param>
    public void setCollosionPlaySound(string soundName)
    {
        // Only the local MPlayer plays collision sounds.
        if (roleInfo.roleType == RoleType.MPlayer)
        {
            Music.Instance().playSound(soundName);
        }
    }
    #endregion

    #region  玩家碰撞反应组件

    /// <summary>
    /// Runs for every controller contact during Move. A hit on anything that is not a belt turns
    /// the belt flags off, so belt speed lasts only while belt contacts continue.
    /// </summary>
    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (roleInfo.roleType == RoleType.NPlayer)
        {
        }
        if (hit.gameObject.tag.Equals(MyData.Tag.SpeedUpBelt.ToString()))
        { ChangeAddBeltSpeed(true); }
        else { ChangeAddBeltSpeed(false); }
        if (hit.gameObject.tag.Equals(MyData.Tag.SpeedCutBelt.ToString()))
        { ChangeCutBeltSpeed(true); }
        else { ChangeCutBeltSpeed(false); }
        if (hit.gameObject.tag.Equals(MyData.Tag.ElasticTrap.ToString()))
        {
            Trap_TiaoChuang temp = hit.gameObject.GetComponent<Trap_TiaoChuang>();
            if (temp != null)
            {
                temp.setState(true);
                // Hands the trap's speedPower to CollisionJumpBed as the new vertical velocity and
                // starts the short bounce delay.
                CollisionJumpBed(temp.speedPower);
                if (roleInfo.roleType == RoleType.MPlayer)
                {
                    Music.Instance().playSound("BedJump");
                }
            }
        }
    }
    /// <summary>
    /// 碰撞物体的反弹力
    /// </summary>
    /// <param name="power"></param>
    public void CollisionRebound(Vector3 power)
    {
        // Ignored before the first landing, so the first fall cannot be pushed sideways. A new
        // knockback replaces the old one instead of adding to it.
        if (!isFristInGround)
        {
            colliderVector3 = power;
        }
    }
    /// <summary>
    /// 弹床的弹力
    /// </summary>
    /// <param name="power"></param>
    public void CollisionJumpBed(Vector3 power)
    {
        // Replaces vertical speed outright and starts the 0.1 s delay during which grounding may
        // not zero it.
        gravityVector3 = power;
        jumpDormant = 0.1f;
    }
    /// <summary>
    /// 角色碰撞，触发效果
    /// </summary>
    /// <param name="player"></param>
    public void CalculatePlayerHart(MyPlayer player)
    {
        // This role is the one being hit and player is the other. Invincibility, wind and charge
        // each cancel the damage.
        if (invincible || winding || striking)
        { return; }
        if (roleInfo.roleState == RoleState.Death
            || player.roleInfo.roleState == RoleState.Death
            || LevelControl.isGameOver)
        {
            return;
        }
        // Same-camp contacts do no damage, except in roomType 2.
        if (player.roleInfo.roleCamp == roleInfo.roleCamp&& BattleManage.Instant.battleData.roomType!=2)
        { return; }
        #region 技能-被动技能-一定几率进入无敌状态

        // The pskills[4] passive blocks the whole hit 20% of the time, showing its effect locally
        // or announcing it.
        if (roleInfo.pSkill == BattleManage.Instant.pskills[4] && Random.value < .2f)
        {
            if (FrameworkInit.Instance.isSingleGame)
            {
                GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill04"));
                temp1.transform.parent = transform;
                temp1.transform.localPosition = Vector3.zero;
                Destroy(temp1, 1);
            }
            else
            {
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "4");
                }
            }
            return;
        }

        #endregion
        // The attacker's attack × max(its speed, 6) / 2, minus own defence × max(own speed, 6) /
        // 5. With attack 10, speed 8, defence 5 and own speed 4, this gives 40 − 6 = 34.
        float DamageValue = player.roleInfo.attackPower * (player.moveSpeed > 6 ? player.moveSpeed : 6) * 1f / 2 - roleInfo.defenPower * (moveSpeed > 6 ? moveSpeed : 6) * 1f / 5;
        Debug.Log(roleInfo.suid + "[受到的伤害:" + DamageValue + ",对方移动攻击力=" + player.roleInfo.attackPower + ",对方移动速度=" + (player.moveSpeed > 6 ? player.moveSpeed : 6) + ",自己的防御力=" + roleInfo.defenPower + ",自己的速度=" + (moveSpeed > 6 ? moveSpeed : 6) + "]");
        bool isCri = false;
        #region  技能-被动技能-暗影刺客：命中时进行暴击 20%
        // The attacker's pskills[7] passive multiplies damage by 1.5 20% of the time, so 34
        // becomes 51.
        if (player.roleInfo.pSkill == BattleManage.Instant.pskills[7] && Random.value < .2f)
        {
            DamageValue *= 1.5f;
            isCri = true;
            if (FrameworkInit.Instance.isSingleGame)
            {
                GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill07"));
                temp1.transform.parent = player.transform;
                temp1.transform.localPosition = Vector3.zero;
                Destroy(temp1, 1);
            }
            else
            {
                if (roleInfo.sessionId == BattleManage.Instant.battleData.sessionId)
                {
                    SendData(roleInfo.suid, SocketSend.BattleSend.PassiveSkill, "7");
                }
            }
        }
        #endregion
        if (roleInfo.roleType == RoleType.MPlayer)
        {
            if (isCri)
            {
                Music.Instance().playSound("Crit");
            }
            else
            {
                Music.Instance().playSound("Impact");
            }
            FrameworkInit.Instance.Vibrate();
        }
        // A negative result becomes 1, so any contact that gets this far deals damage; a result of
        // exactly 0 stays 0.
        DamageValue = DamageValue < 0 ? 1 : DamageValue;
        CalculateHp(-DamageValue, player, 0);
        if (roleInfo.roleType == RoleType.MPlayer)
        {
            // Only the MPlayer collects its collision damage total.
            hpHurtMax += DamageValue;
        }
    }

    /// <summary>
    /// 发送数据
    /// </summary>
    /// <param name="suid">玩家标识码</param>
    /// <param name="type">枚举类型</param>
    /// <param name="info">数据</param>

    private void SendData(string suid, SocketSend.BattleSend type, string info)
    {
        // The only network exit for this class: nothing is sent in single-player, while sending is
        // off, or after game over.
        if (!FrameworkInit.Instance.isSingleGame && BattleClient.isBattleSend && !LevelControl.isGameOver)
        {
            SocketManage.battleClient.SendClient(suid, type, info);
        }
    }

    /// <summary>
    /// 接收数据
    /// </summary>
    /// <param name="direction"></param>
    /// <param name="pos"></param>
    /// <param name="speed"></param>
    /// <param name="time"></param>
    public void ReceiveData(Vector3 direction, Vector3 pos, float speed, float time)
    {
        // Queues the step for EPlayerMove to replay. Speed takes effect at once, ahead of the
        // queued tween.
        moveList.Add(new MovePacket(direction, pos, time));
        moveSpeed = speed;
    }
    /// <summary>
    /// 接收属性数据
    /// </summary>
    /// <param name="power">能量值</param>
    public void ReceivePowerData(int power)
    {
        // The network value replaces local power without clamping.
        roleInfo.power = power;
        tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
    }
    /// <summary>
    /// 血量：注这里的血量同步值会特别的高速
    /// </summary>
    /// <param name="hp"></param>
    public void ReceiveHpData(int hp)
    {
        // The network value replaces local hp without clamping or death checks.
        roleInfo.hp = hp;
        tl_ShuXing.setHp(roleInfo.hp, roleInfo.maxHp);
    }
    /// <summary>
    /// 接收速度技能数据
    /// </summary>
    /// <param name="state"></param>
    public void ReceiveSpeedSkillData(bool state, int power)
    {
        // Releases the speed request lock, then takes the state, a 2 s timer and the power value
        // from the message.
        realseaExpedite = false;
        isSkillSpeed = state;
        skillSpeedTime = state ? 2 : 0;
        roleInfo.power = power;
        tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
    }
    /// <summary>
    /// 接收护盾技能数据
    /// </summary>
    /// <param name="state"></param>
    public void ReceiveShiledSkillData(bool state, int power)
    {
        // Releases the shield request lock, then takes the state, a 2 s timer and the power value
        // from the message.
        realseaShiled = false;
        isShieldSpeed = state;
        shiledSpeedTime = state ? 2 : 0;
        roleInfo.power = power;
        tl_ShuXing.setPower(roleInfo.power, roleInfo.maxPower);
    }
    /// <summary>
    /// 接收技能数据
    /// </summary>
    /// <param name="skillInfo"></param>
    public void ReceiveSkillData(string skillInfo = null)
    {
        Debug.Log(roleInfo.suid + "释放特殊技能");
        // Creates the skill without a power cost, because the sending client has already applied
        // it.
        playerSkill.CreatSkill(skillInfo);
    }
    /// <summary>
    /// 接收被动技能数据
    /// </summary>
    /// <param name="skillInfo"></param>
    public void ReceivePassiveSkillData(string skillInfo)
    {
        // The message is "id" or "id:suid". Case 5 reads the suid to start the curse, and ids not
        // listed below are ignored.
        string[] skillParameter = skillInfo.Split(':');
        switch (int.Parse(skillParameter[0]))
        {
            case 0:
                // The speed passive's extra time is added here on the receiving side, matching the
                // single-player branch of ChangeSkillSpeed.
                skillSpeedTime += DebugVariable.speedAdd;
                GameObject temp1 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill00"));
                temp1.transform.parent = transform;
                temp1.transform.localPosition = Vector3.zero;
                Destroy(temp1, 1);
                break;
            case 1:
                GameObject temp2 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill01"));
                temp2.transform.parent = transform;
                temp2.transform.localPosition = Vector3.zero;
                Destroy(temp2, 1);
                break;
            case 2:
                GameObject temp3 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill02"));
                temp3.transform.parent = transform;
                temp3.transform.localPosition = Vector3.zero;
                Destroy(temp3, 1);
                break;
            case 3:
                GameObject temp4 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill03"));
                temp4.transform.parent = transform;
                temp4.transform.localPosition = Vector3.zero;
                Destroy(temp4, 1);
                break;
            case 4:
                GameObject temp5 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill04"));
                temp5.transform.parent = transform;
                temp5.transform.localPosition = Vector3.zero;
                Destroy(temp5, 1);
                break;
            case 5:
                ChangeDamageState(skillParameter[1]);
                GameObject temp6 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill05"));
                temp6.transform.parent = transform;
                temp6.transform.localPosition = Vector3.zero;
                Destroy(temp6, 1);
                break;
            case 6:
                GameObject temp7 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill06"));
                temp7.transform.parent = transform;
                temp7.transform.localPosition = Vector3.zero;
                Destroy(temp7, 1);
                break;
            case 7:
                GameObject temp8 = (GameObject)Instantiate(Resources.Load("Skill/PassiveSkill07"));
                temp8.transform.parent = transform;
                temp8.transform.localPosition = Vector3.zero;
                Destroy(temp8, 1);
                break;
            case 8:
                GameObject temp9 = (GameObject)Instantiate(Resources.Load("Skill/ShiledSkill"));
                temp9.transform.parent = transform;
                temp9.transform.localPosition = Vector3.zero;
                Destroy(temp9, 1);
                break;
        }
    }
    #endregion

    #region 测试代码
    /// <summary>
    /// 按键测试
    /// </summary>
    void testKeyTouch()
    {
        // Y during Fight marks the role dead without changing hp.
        if (roleInfo.roleState == RoleState.Fight && Input.GetKeyUp(KeyCode.Y))
        { roleInfo.roleState = RoleState.Death; }
    }
    #endregion

    #region  提供给AI的角色和物体
    /// <summary>
    /// 获取最近的敌人
    /// </summary>
    /// <returns></returns>
    public MyPlayer GetNearEnemy()
    {
        // Returns null while the role is still entering. 2000 is the search cap, so roles farther
        // than that are never chosen.
        if (!hpBoxMoveOver)
        { return null; }
        MyPlayer temp = null;
        float dis = 2000f;
        if (BattleManage.Instant.battleData.roomType != 2)
        {
            foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
            {
                if (roleInfo.suid != keyValue.Value.roleInfo.suid && keyValue.Value.roleInfo.roleState == RoleState.Fight && roleInfo.roleCamp != keyValue.Value.roleInfo.roleCamp)
                {
                    float distance = Vector3.Distance(transform.position, keyValue.Value.transform.position);
                    if (distance < dis)
                    {
                        dis = distance;
                        temp = keyValue.Value;
                    }
                }
            }
        }
        else
        {
            // roomType 2 ignores camps and picks any other role in Fight.
            foreach (KeyValuePair<string, MyPlayer> keyValue in BattleManage.Instant.PlayerDict)
            {
                if (roleInfo.suid != keyValue.Value.roleInfo.suid && keyValue.Value.roleInfo.roleState == RoleState.Fight)
                {
                    float distance = Vector3.Distance(transform.position, keyValue.Value.transform.position);
                    if (distance < dis)
                    {
                        dis = distance;
                        temp = keyValue.Value;
                    }
                }
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取最近的生命值
    /// </summary>
    /// <returns></returns>
    public Transform GetNearHpBall()
    {
        return CreatBall.Instant.GetNearHp(this);
    }
    /// <summary>
    /// 获取最近的能量值
    /// </summary>
    /// <returns></returns>
    public Transform GetNearPowerBall()
    {
        return CreatBall.Instant.GetNearPower(this);
    }
    /// <summary>
    /// 获取最近的加速带
    /// </summary>
    /// <returns></returns>
    public Transform GetNearAddBelt()
    {
        // Linear search for the nearest belt within 2000; returns null when the list is empty or
        // every belt is farther away.
        Transform temp = null;
        float dis = 2000f;
        for (int i = 0; i < StageCtro.Instant.addBeltList.Length; i++)
        {
            float distance = Vector3.Distance(transform.position, StageCtro.Instant.addBeltList[i].transform.position);
            if (distance < dis)
            {
                dis = distance;
                temp = StageCtro.Instant.addBeltList[i].transform;
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取最近的减速带
    /// </summary>
    /// <returns></returns>
    public Transform GetNearCutBelt()
    {
        // Same nearest-within-2000 search, over the cut belts.
        Transform temp = null;
        float dis = 2000f;
        for (int i = 0; i < StageCtro.Instant.cutBeltList.Length; i++)
        {
            float distance = Vector3.Distance(transform.position, StageCtro.Instant.cutBeltList[i].transform.position);
            if (distance < dis)
            {
                dis = distance;
                temp = StageCtro.Instant.cutBeltList[i].transform;
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取最近的弹跳床
    /// </summary>
    /// <returns></returns>
    public Transform GetNearJumpBed()
    {
        // Same nearest-within-2000 search, over the jump beds.
        Transform temp = null;
        float dis = 2000f;
        for (int i = 0; i < StageCtro.Instant.jumpBedList.Length; i++)
        {
            float distance = Vector3.Distance(transform.position, StageCtro.Instant.jumpBedList[i].transform.position);
            if (distance < dis)
            {
                dis = distance;
                temp = StageCtro.Instant.jumpBedList[i].transform;
            }
        }
        return temp;
    }
    /// <summary>
    /// 获取最近道具的刷新出生点
    /// </summary>
    /// <returns></returns>
    public Transform GetNearPropPos()
    {
        // Same nearest-within-2000 search, over CreatBall's spawn points.
        Transform temp = null;
        float dis = 2000f;
        for (int i = 0; i < CreatBall.Instant.initPos.Length; i++)
        {
            float distance = Vector3.Distance(transform.position, CreatBall.Instant.initPos[i].position);
            if (distance < dis)
            {
                dis = distance;
                temp = CreatBall.Instant.initPos[i];
            }
        }
        return temp;
    }

    #endregion

    #region 如果自己死亡使用DeadFollow视角看自己的队友
    /// <summary>
    /// 简易改变视角
    /// </summary>
    public void cameraMove_Dead()
    {
        // Only the logged-in user's own role switches the camera to DeadFollow and opens the death
        // UI.
        if (roleInfo.suid == LoginManage.Instant.loginData.suid)
        {
            CameraControl.Instance.stageCtro.SetState(StageCtro.State.DeadFollow);
            GameHUDControl.Instance.die();
        }
    }
    #endregion
}
