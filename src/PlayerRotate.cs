/*
 * Spins and tilts a player's top each frame according to its health. In Fight, spin speed scales
 * linearly with hp between the minimum and maximum, and at minimum speed the top leans over. On
 * Death the tilt eases toward deadIncline and the spin slows; past 50 degrees the death camera
 * runs and the object is deactivated. Spin speed also chooses the rotation effect shown by
 * PlayerEffect.
 */
using UnityEngine;

[RequireComponent(typeof(MyPlayer))]
[RequireComponent(typeof(PlayerEffect))]
public class PlayerRotate : MonoBehaviour {

	public Transform toupie;

	private MyPlayer mPlayer;
	private RoleInfo roleInfo;

    private PlayerEffect playerEffect;

	private float rotateSpeed;
	private float incline;
	private float deadIncline;
	private float maxIncline;
	private float deadTime;
	private float rotateSpeedDamp;
	private float maxRotetSpeed;
	private float minRotateSpeed;

	// Use this for initialization
	void Start () {
		Init ();
	}
	
	// Update is called once per frame
	void Update () {
		Rotate ();
		UpdateRotateEffect ();
	}


    void Init()
    {
        mPlayer = GetComponent<MyPlayer>();
        roleInfo = mPlayer.roleInfo;

        playerEffect = GetComponent<PlayerEffect>();

        maxRotetSpeed = DebugVariable.maxRotetSpeed;
        minRotateSpeed = DebugVariable.minRotateSpeed;
        deadIncline = DebugVariable.deadIncline;
        maxIncline = DebugVariable.maxIncline;
        deadTime = DebugVariable.deadTime;

        // Speed per hit point, based on hp at Init. With max 720, min 120 and hp 1000 this is 0.6,
        // so 500 hp spins at 420.
        rotateSpeedDamp = (maxRotetSpeed - minRotateSpeed) / roleInfo.hp;
    }

    void Rotate()
    {
        if (roleInfo.roleState == RoleState.Death)
        {
            // Both rates come from the remaining amount each frame, so tilt and speed approach
            // their targets gradually rather than at a constant rate.
            float v1 = (deadIncline - incline) / deadTime;
            float v2 = rotateSpeed / deadTime;

            incline += v1 * Time.deltaTime;
            incline = incline > deadIncline ? deadIncline : incline;

            if (incline > 50f)
            {
                mPlayer.cameraMove_Dead();
                gameObject.SetActive(false);
            }

            rotateSpeed -= v2 * Time.deltaTime;
            // Speeds below 0.1 snap to zero so the spin comes to a full stop.
            rotateSpeed = rotateSpeed < 0.1f ? 0 : rotateSpeed;

        }

        if (roleInfo.roleState == RoleState.Fight)
        {
            rotateSpeed = minRotateSpeed + rotateSpeedDamp * roleInfo.hp;

            // This holds only when hp is zero or less. The lean then grows 2 degrees per frame, so
            // it depends on frame rate, up to maxIncline.
            if (rotateSpeed <= minRotateSpeed)
            {
                incline += 2.0f;
                incline = incline > maxIncline ? maxIncline : incline;
            }
        }


        toupie.transform.localEulerAngles = new Vector3(incline, 0, 0);
        toupie.transform.parent.Rotate(Vector3.up * rotateSpeed * Time.deltaTime);
    }


    void UpdateRotateEffect()
    {

        // The speed range is split into thirds: the top third uses effect 0, the middle third 1,
        // and the lowest third 2. At or below the minimum the effect is left unchanged.
        if (rotateSpeed > minRotateSpeed + (maxRotetSpeed - minRotateSpeed) / 3 * 2)
        {
            playerEffect.SetRotateEffect(0);
        }
        else if (rotateSpeed > minRotateSpeed + (maxRotetSpeed - minRotateSpeed) / 3 * 1)
        {
            playerEffect.SetRotateEffect(1);
        }
        else if (rotateSpeed > minRotateSpeed)
        {
            playerEffect.SetRotateEffect(2);
        }

        // Death overrides any effect chosen above.
        if (roleInfo.roleState == RoleState.Death)
        {
            playerEffect.SetRotateEffect(3);
        }

    }

}
