/*
 * Spins a Rigidbody and steers a transform with hand-tuned numbers. playerPhysicsInfo is
 * serializable, so it can be edited in the Inspector. Start applies a torque of 1000 around local
 * Y. Idle clamps rotateVelocity.z so it is never negative, rotates by rotateVelocity, orbits
 * taget, and then calls Stop.
 */
using System;
using UnityEngine;


[Serializable]
public class playerPhysicsInfo
{
    public Vector3 velocity;
    public Vector3 force;
    public Vector3 rotateVelocity;


    public float mass = 1;
}
public class TestPlayer : MonoBehaviour
{
    // Use this for initialization
    public playerPhysicsInfo playerInfo;
    public float r = 0.5f;
    public float ro =2;
    public Rigidbody rig;
    public Vector3 taget;
    Show show;
    void Start()
    {
        rig.AddRelativeTorque(new Vector3(0, 1000, 0));
        
    }
    void Show()
    {
        Debug.Log("DiaoYong");
    }
    // Update is called once per frame
    void Update()
    {
    }
    void Rotate(Vector3 rotate)
    {
        transform.Rotate(rotate);
    }

    void Move(Vector3 taget)
    {
        // Orbits a point 0.2 units along X from the target, turning ro degrees about world up on
        // each call.
        transform.RotateAround(taget+new Vector3(0.2f,0,0), Vector3.up, ro);
    }
    private void Idle()
    {
        if (playerInfo.rotateVelocity.z < 0) playerInfo.rotateVelocity.z = 0;
        Rotate(playerInfo.rotateVelocity);
        Move(taget);
        Stop();
    }
    void Stop()
    {
        // Above 20 nothing changes. Otherwise z falls by 0.1 per call, and the X angle eases
        // towards 40 + z, so z = 10 gives a target of 50.
        if (playerInfo.rotateVelocity.z > 20)
        {
            return;
        }
        playerInfo.rotateVelocity.z -= 0.1f;
        transform.rotation = Quaternion.Euler(Vector3.Lerp(transform.eulerAngles, 
            new Vector3(80- (40 - playerInfo.rotateVelocity.z), transform.eulerAngles.y, transform.eulerAngles.z), Time.deltaTime));
        if (playerInfo.rotateVelocity.z > 0 && playerInfo.rotateVelocity.z < 10)
        {
            // For 0 < z < 10, ro grows by (40 - z)/100, so z = 5 adds 0.35. Once ro passes 3 it
            // jumps to 5. In every other case ro drops by 0.02, and it never goes below 0.
            ro +=(40 - playerInfo.rotateVelocity.z)/100;
            if (ro >3) ro = 5;
        }
        else
        {
            ro -= 0.02f;
        }
        if (ro < 0) ro = 0;

    }
}
