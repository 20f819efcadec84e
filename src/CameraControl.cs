/*
 * Moves the game camera from LateUpdate, which acts only when there is no battle data or the
 * battle is in Combat. Its follow target is the ShouHunJia instance in the shouhunjia state and
 * otherwise the player fetched by battleData.suid. Each frame takes one mode in priority order:
 * the boss-death sequence or lock-on position during a boss war, a scripted organ look, the
 * end-of-game framing, then a lerped follow whose movement depends on StageCtro's state. Other
 * scripts switch modes through the public flags. The deadCamera coroutines set isEnd, then open
 * the settlement screen and close the battle socket.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System;

public class CameraControl : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so it refers to the most recently awoken CameraControl.
    /// </summary>
    public static CameraControl Instance;

    public Camera gameCam;

    [Header("x摄像机偏移量高度,y是摄像机偏移量深度")]
    public Vector2 CameraOffset = new Vector2(5.23f, 2.8f);
    [HideInInspector]
    public Vector2 CameraOffsetFinal = new Vector2(22, 0);
    public Vector2 CameraOffset_shouhunjia = new Vector2(5.23f, 2.8f);
    /// <summary>
    /// Euler pose the camera turns toward in the zhandou state and tweens back to after an organ
    /// look; initPos uses the same 10.5 degree pitch.
    /// </summary>
    private Vector3 tempCameraRotation = new Vector3(10.5f, 0, 0);

    /// <summary>
    /// LateUpdate eases toward this point during a boss war whenever the boss-death sequence is not
    /// running.
    /// </summary>
    private Vector3 lockOnCameraPosition;//锁定之后摄像机应该所在的世界坐标
    /// <summary>
    /// When false, LateUpdate stops after its direction and target bookkeeping, so the camera holds
    /// its position.
    /// </summary>
    private bool isCamareMove = true;

    [HideInInspector]
    public float cameraZ = 0;

    public bool isEnd = false;

    [HideInInspector]
    public Transform mTransform;

    public StageCtro stageCtro;

    /// <summary>
    /// 摄像机动画
    /// </summary>
    public CameraPath cPath;

    /// <summary>
    /// 结算时的摄像机位置和旋转 
    /// </summary>
    public Vector3 endPos = new Vector3(4, 2, -10);
    public Vector3 endRot = new Vector3(0, -20, 0);

    /// <summary>
    /// Copied from the camera position on each zhandou frame, so DeadFollow starts from wherever
    /// following left off.
    /// </summary>
    private Vector3 v3_deadCamera;//死亡后摄像机的位置

    /// <summary>
    /// Multiplied by Time.deltaTime to form the Lerp factor, so a value of 5 at 60 fps covers about
    /// 8% of the remaining distance per frame.
    /// </summary>
    float smoothing = 5f;    //摄像机平滑度
    float smoothingMax = 5f;

    [HideInInspector]
    public Transform target; //目标（玩家）

    /// <summary>
    /// IniInfo restores this start value; the follow, boss-death and organ-return paths each write
    /// the point they move toward.
    /// </summary>
    Vector3 tarPoint = new Vector3(0, -999, 0);

    public Vector3 offset; //摄像机需要摆放的位置
    public Vector3 min;	//摄像机边缘极小值
    public Vector3 max;	//摄像机边缘极大值



    float waitTimeMax = 1.2f;// 等待时间

    float huapoZ = 9;
    float piaoZ = 5;
    float jumpZ = 5;

    float targetRMax_Camera = 15; //摄氏度最大放大数值
    float targetRMin_Camera = 5; //摄氏度最小放大数值
    public float TV = 0.5f;

    public float huodongCamSpeed = 3;
    float huodongCamSpeedMax = 6f;
    float huodongChangeSpeed = 0.5f;
    float huodongTimeMax = 8f;
    float scoresTimeMax = 0.1f;
    /// <summary>
    /// A reused buffer filled with Set and then copied into tarPoint; Vector3 is a struct, so the
    /// copy is by value.
    /// </summary>
    Vector3 m_tarPoint = Vector3.zero;



    /// <summary>
    /// While true, LateUpdate hands every frame to actLookOrgan; actLookOrgan clears it at the end
    /// of state 4.
    /// </summary>
    internal bool isLookOrgan;
    [HideInInspector]
    public bool isOpenOrgan = false;
    float waitTime = 0;

    [HideInInspector]
    public int lookState = 0;

    OrganBase organ;

    /// <summary>
    /// 标记 摄像机是否为在注视挂件
    /// </summary>
    public static bool isCamLookOrgan = false;
    [HideInInspector]
    public bool isBossWar = false;//是否boss战


    [HideInInspector]
    public bool isLookStoneBall = false;// 摄像机是否看向麦克卡牌

    [HideInInspector]
    public bool isTalk = false;


    //注视挂件状态
    int lookOrganState = 0;

    LookOrganControl lookOrganControl;

    //随机摇摆时间
    float huodongTime = 0;
    float scoresTime = 0;

    [HideInInspector]
    public bool isLookBossDead = false;//Boss死亡 中
    /// <summary>
    /// Step of actLookBossDead: 0 slow time and approach, 1 hold, 2 restore time, 3 done; IniInfo
    /// resets it to 0.
    /// </summary>
    int lookBossDeadState = 0;
    float lookBossDeadWaitTime = 0;

    [HideInInspector]
    public float lookBossDeadTimeScaleMin = 0.1f;
    [HideInInspector]
    public float lookBossDeadTimeSpeed = 1;
    [HideInInspector]
    public float lookBossDeadMoveSpeed = 5;
    [HideInInspector]
    public float lookBossDeadWaitTimeMax = 1;
    [HideInInspector]
    public float allEnemyDeadTimeMax = 2;

    float allEnemyDeadTime = 0;
    bool isAllEnemyDead;

    [HideInInspector]
    public float bossDeadY = 2.5f;
    [HideInInspector]
    public float bossDeadZ = 4;

    bool isMove = false;
    private Vector3 lastPos;
    private Vector3 lastMoveDir;
    private Vector3 dirTemp = Vector3.zero;
    private Vector3 camMoveDirSpeed;
    private Vector3 camMoveDir;
    public float offse;

    public Vector3 reff = Vector3.zero;


    public void Awake() {
        Instance = this;
    }

    // Use this for initialization
    void Start() {
        isCamareMove = true;
        init();
    }

    /// <summary>
    /// 初始化参数和角度位置
    /// </summary>
    public void init() {
        IniInfo();
        mTransform = BattleManage.Instant.GetPlayer(BattleManage.Instant.battleData.suid).transform;
        // Only networked games start the intro CameraPath animation.
        if(!FrameworkInit.Instance.isSingleGame) {
            cPath.startPath();
        }
    }

    /// <summary>
    /// 初始化每次进入端午的数据
    /// </summary>
    public void IniInfo() {
        // Restores full time scale and every mode flag, so a slowed boss-death sequence cannot
        // carry into the next entry.
        tarPoint = new Vector3(0, -999, 0);
        Time.timeScale = 1;
        lookBossDeadState = 0;
        isLookBossDead = false;
        isBossWar = false;
        isEnd = false;
        lookState = 0;
    }

    /// <summary>
    /// Places the camera 25.5 units back on z with the default pitch; a pos of (0,0,0) gives
    /// (0,0,-25.5).
    /// </summary>
    public void initPos(Vector3 pos) {
        this.transform.position = pos + Vector3.forward * -25.5f;
        this.transform.rotation = Quaternion.Euler(10.5f, 0, 0);
    }

    /// <summary>
    /// Returns the ShouHunJia instance in the shouhunjia state and otherwise the cached player,
    /// which is null until init runs.
    /// </summary>
    Transform getTagTF() {
        if(stageCtro.state == StageCtro.State.shouhunjia) {
            return ShouHunJia.instance.transform;
        }
        else {
            return mTransform;
        }
    }


    void Update() {
    }

    void updata_CameraOffset() {
    }

    /// <summary>
    /// Returns CameraOffset in every state; x is added to the target's height and y to its depth.
    /// </summary>
    Vector2 getCameraOffSet() {
        return CameraOffset;

    }

    void LateUpdate() {
        // Outside Combat the camera is frozen; a null battleData lets it run.
        if(BattleManage.Instant.battleData != null && BattleManage.Instant.battleData.battleState != BattleState.Combat) {
            return;
        }
        // Runs ahead of the later early returns, so lastPos always trails the camera by one frame.
        JudgeMoveDirSpeed();
        // The first frame a target becomes available only caches it and does not move the camera.
        if(target == null && getTagTF() != null) {
            target = getTagTF();
            return;
        }
        if(isCamareMove == false) {
            return;
        }
        // A boss war outranks every other mode; without the death sequence the camera eases toward
        // lockOnCameraPosition and its rotation is left alone.
        if(isBossWar) {
            if(isLookBossDead) {
                actLookBossDead();
            }
            else {
                transform.position = Vector3.Lerp(transform.position, lockOnCameraPosition, smoothing * Time.deltaTime);
            }
            return;
        }
        if(isLookOrgan) {
            actLookOrgan();
            return;
        }
        // Read again every frame, so switching to or from the shouhunjia state, or finishing an
        // organ look, changes what is followed.
        if(getTagTF() != null) {
            target = getTagTF();
        }
        // The end framing offsets the target by endPos with smoothing 2, which persists until
        // resetSmoothing; a target at (1,0,3) gives (5,2,-7).
        if(isEnd) {
            setSmoothing(2);
            m_tarPoint.Set(target.transform.position.x + endPos.x, target.transform.position.y + endPos.y, target.transform.position.z + endPos.z);
            tarPoint = m_tarPoint;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(endRot), 2 * Time.deltaTime);
        }
        else {
            // A target at the origin with the default offset and cameraZ 0 gives (0, 5.23, 2.8).
            m_tarPoint.Set(target.transform.position.x, target.transform.position.y + getCameraOffSet().x, target.transform.position.z + getCameraOffSet().y + cameraZ);
            tarPoint = m_tarPoint;
            switch(stageCtro.state) {
                case StageCtro.State.shouhunjia:
                    break;
                case StageCtro.State.zhandou:
                    transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(tempCameraRotation), 2 * Time.deltaTime);
                    break;
            }
        }

        // Position is written only in zhandou and DeadFollow; in shouhunjia it stays unchanged.
        switch(stageCtro.state) {
            case StageCtro.State.shouhunjia:
                break;

            case StageCtro.State.zhandou:
                transform.position = Vector3.Lerp(transform.position, tarPoint, smoothing * Time.deltaTime);
                v3_deadCamera = transform.position;
                break;

            // Joystick axes move a free camera 0.5 units per full axis each frame, clamped to x in
            // [-25, 25] and z in [-21, 41].
            case StageCtro.State.DeadFollow:
                float h = ETCInput.GetAxis("Horizontal");
                float v = ETCInput.GetAxis("Vertical");
                Vector3 dirTemp = new Vector3(h, 0, v) * 0.5f;
                v3_deadCamera += dirTemp;
                if(v3_deadCamera.x < -25) {
                    v3_deadCamera.Set(-25, v3_deadCamera.y, v3_deadCamera.z);
                }
                if(v3_deadCamera.x > 25) {
                    v3_deadCamera.Set(25, v3_deadCamera.y, v3_deadCamera.z);
                }
                if(v3_deadCamera.z < -21) {
                    v3_deadCamera.Set(v3_deadCamera.x, v3_deadCamera.y, -21);
                }
                if(v3_deadCamera.z > 41) {
                    v3_deadCamera.Set(v3_deadCamera.x, v3_deadCamera.y, 41);
                }
                transform.position = v3_deadCamera;
                break;
        }
    }

    /// <summary>
    /// Shakes gameCam's transform for 1 second with strength (0.1, 0.2, 0), vibrato 10 and
    /// randomness 90.
    /// </summary>
    internal void Shake() {
        gameCam.transform.DOShakePosition(1, new Vector3(0.1f, 0.2f, 0), 10, 90f);
    }

    /// <summary>
    /// Every state except 2 ends by lerping at lookBossDeadMoveSpeed toward a point bossDeadY above
    /// and bossDeadZ behind the target; with the defaults, a target at the origin gives (0, 2.5,
    /// -4).
    /// </summary>
    void actLookBossDead() {
        switch(lookBossDeadState) {
            case 0:
                // Time.deltaTime is itself scaled, so the slowdown tapers as timeScale falls; the
                // clamp stops it at lookBossDeadTimeScaleMin, 0.1 by default.
                if(Time.timeScale > lookBossDeadTimeScaleMin) {
                    Time.timeScale -= lookBossDeadTimeSpeed * Time.deltaTime;
                }
                else {
                    Time.timeScale = lookBossDeadTimeScaleMin;
                }

                Vector3 temvv = target.position + new Vector3(0, bossDeadY, -bossDeadZ);

                // Moves on once the camera is within 0.3 units of the framing point.
                if(Vector3.Distance(transform.position, temvv) <= 0.3f) {
                    lookBossDeadState = 1;
                    isAllEnemyDead = true;
                }
                break;

            case 1:
                // The hold counts scaled time, so at a time scale of 0.1 a 1 second maximum lasts
                // about 10 real seconds.
                lookBossDeadWaitTime += Time.deltaTime;
                if(lookBossDeadWaitTime > lookBossDeadWaitTimeMax) {
                    lookBossDeadWaitTime = 0;
                    lookBossDeadState = 2;
                }
                break;
            case 2:
                // Ramps time back to 1 and then clears both boss flags so normal following
                // resumes; this state moves with smoothing and returns before the shared lerp.
                if(Time.timeScale < 1) {
                    Time.timeScale += lookBossDeadTimeSpeed * Time.deltaTime;
                }
                else {
                    Time.timeScale = 1;
                    lookBossDeadState = 3;
                    isLookBossDead = false;
                    isBossWar = false;
                }
                tarPoint = new Vector3(target.transform.position.x, target.transform.position.y + bossDeadY, target.transform.position.z - bossDeadZ);
                transform.position = Vector3.Lerp(transform.position, tarPoint, smoothing * Time.deltaTime);
                return;
            default:
                break;
        }

        m_tarPoint.Set(target.transform.position.x, target.transform.position.y + bossDeadY, target.transform.position.z - bossDeadZ);
        tarPoint = m_tarPoint;
        transform.position = Vector3.Lerp(transform.position, tarPoint, lookBossDeadMoveSpeed * Time.deltaTime);
    }

    /// <summary>
    /// Timings come from the LookOrganControl on the organ; target stays the organ marker until
    /// state 2 switches back to the follow target.
    /// </summary>
    void actLookOrgan() {
        switch(lookOrganState) {
            case 0:
                waitTime += Time.deltaTime;
                smoothing = 0;
                if(waitTime >= lookOrganControl.waitPlayerTimeMax) {
                    waitTime = 0;
                    smoothing = 5;
                    // Rotation and position tween to the marker's pose, and only the move's
                    // OnComplete advances to state 1.
                    transform.DORotate(target.rotation.eulerAngles, lookOrganControl.moveToOrganTimeMax);
                    transform.DOMove(target.position, lookOrganControl.moveToOrganTimeMax).OnComplete(() => {
                        lookOrganState = 1;
                    });
                    
                }
                break;

            case 1:
                if(Vector3.Distance(transform.position, target.position) <= 0.01f) {
                    // isOpenOrgan chooses activation or deactivation on the OrganBase passed to
                    // lookOrganTargetAction; either fires once, then the state advances.
                    if(isOpenOrgan) {
                        organ.activation();
                    }
                    else {
                        organ.deactivation();
                    }
                    lookOrganState = 2;
                }
                break;

            case 2:
                waitTime += Time.deltaTime;
                if(waitTime >= lookOrganControl.waitOrganTimeMax) {
                    waitTime = 0;
                    smoothing = 5;
                    lookOrganState = 3;
                    target = getTagTF();
                    // The return point uses the follow offset without cameraZ.
                    tarPoint = new Vector3(target.transform.position.x, target.transform.position.y + getCameraOffSet().x, target.transform.position.z + getCameraOffSet().y);
                    transform.DORotate(tempCameraRotation, lookOrganControl.moveBackPlayerTimeMax);
                    transform.DOMove(tarPoint, lookOrganControl.moveBackPlayerTimeMax);
                }
                break;
            case 3:
                // DOMove ends exactly on tarPoint, so this check passes by the time the tween
                // finishes.
                if(Vector3.Distance(transform.position, tarPoint) <= 0.1f) {
                    lookOrganState = 4;
                }
                break;
            case 4:
                waitTime += Time.deltaTime;
                if(waitTime >= lookOrganControl.waitPlayerTimeMax) {
                    waitTime = 0;
                    // Restores smoothingMax, undoing the value of 2 set when the look began.
                    smoothing = smoothingMax;
                    lookOrganState = 0;
                    isLookOrgan = false;
                    isCamLookOrgan = false;
                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 注视挂件
    /// </summary>
    /// <param name="target"></param>
    /// <param name="organ"></param>
    public void lookOrganTargetAction(Transform target, OrganBase organ) {
        if(target == null) {
            return;
        }
        // Replaces the follow target for the whole look; state 2 restores it through getTagTF.
        this.target = target;
        try {
            lookOrganControl = target.GetComponent<LookOrganControl>();
        }
        catch(Exception) {
            Debug.LogError("目标机关没有继承OrganBase!!!");
            return;
        }
        this.organ = organ;
        isCamLookOrgan = true;
        lookOrganState = 0;
        waitTime = 0;
        smoothing = 2;
        isLookOrgan = true;
    }

    public void setSmoothing(float smooth) {
        this.smoothing = smooth;
    }

    public void resetSmoothing() {
        smoothing = smoothingMax;
    }

    /// <summary>
    /// Marks the level over, waits 1 second before switching LateUpdate to the end framing, then
    /// waits 2 more seconds before opening the settlement HUD and closing the battle socket;
    /// WaitForSeconds uses scaled time.
    /// </summary>
    public IEnumerator deadCamera() {
        LevelControl.isGameOver = true;
        yield return new WaitForSeconds(1);
        isEnd = true;
        yield return new WaitForSeconds(2);
        Debug.Log("2027  结算界面弹出");
        GameHUDControl.Instance.jiesuan(0);
        Debug.Log("2027  结算界面弹出完毕");
        SocketManage.battleClient.CloseClient();
        Debug.Log("2027  战斗网络关闭完毕");
    }

    /// <summary>
    /// Works like deadCamera but, after the first second, polls every frame until
    /// ShouHunJia.isFirstPush is set, and it never continues if that flag stays false.
    /// </summary>
    public IEnumerator deadCamera_InMap() {
        LevelControl.isGameOver = true;
        yield return new WaitForSeconds(1);

        for(; ; ) {
            yield return null;
            if(ShouHunJia.isFirstPush) {
                break;
            }
        }

        isEnd = true;
        yield return new WaitForSeconds(2);
        GameHUDControl.Instance.jiesuan(0);
        SocketManage.battleClient.CloseClient();
    }

    /// <summary>
    /// Stores this frame's displacement and reduces its x and y to signs in camMoveDir; a move of
    /// (0.3, -0.1, 2) gives (1, -1) and z is not tracked. lastPos starts at zero, so the first call
    /// measures from the origin.
    /// </summary>
    public void JudgeMoveDirSpeed() {
        dirTemp = this.transform.position - lastPos;
        camMoveDirSpeed = this.transform.position - lastPos;
        lastPos = this.transform.position;
        lastMoveDir = camMoveDirSpeed;

        if(dirTemp.x < 0) {
            camMoveDir.x = -1;
        }
        if(dirTemp.x > 0) {
            camMoveDir.x = 1;
        }
        if(dirTemp.x == 0) {
            camMoveDir.x = 0;
        }
        if(dirTemp.y < 0) {
            camMoveDir.y = -1;
        }
        if(dirTemp.y > 0) {
            camMoveDir.y = 1;
        }
        if(dirTemp.y == 0) {
            camMoveDir.y = 0;
        }
    }

}
