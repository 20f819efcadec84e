using UnityEngine;

public class tuoluoTest : MonoBehaviour
{

    //控制陀螺转动的角度，速度，身体垂直状态，从X转动到最大角，从Y点转向0为停止
    float angleX;
    float angleY;
    //控制陀螺的状态
    bool isStop;
    Rigidbody rDoby;
    CharacterController cController;
    public Transform tf_tl;//赋值到传入陀螺的transform动画

    public float speed =3000;

    Vector3 velocity;

    tuoluo2Test t2;
    // Use this for initialization
    void Start()
    {
        cController = GetComponent<CharacterController>();
        
        t2 = tf_tl.gameObject.GetComponent<tuoluo2Test>();
        rDoby = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // speed drops by 1 per frame, not per second, so spin-down time depends on frame rate. At
        // 60 fps, 3000 lasts about 50 seconds.
        speed--;
       
        if (speed < 0) speed = 0;
        transform.Rotate( Vector3.up * speed * Time.deltaTime);
        
    }
    private void OnCollisionEnter(Collision collision)
    {
        // Only the first contact is used. This collider's object must carry a Rigidbody.
        ContactPoint contact = collision.contacts[0];
        // Contacts with objects tagged Player are ignored.
        if (contact.otherCollider.tag != "Player")
        {
            velocity.Set(velocity.x, velocity.y, -10);

            // This object is pushed along the contact normal with 500, the other one the opposite
            // way with 400 if it has a Rigidbody.
            contact.thisCollider.gameObject.GetComponent<Rigidbody>().AddForce(contact.normal * 500);
            Rigidbody otherBody = contact.otherCollider.gameObject.GetComponent<Rigidbody>();
            if (otherBody != null) otherBody.AddForce(-contact.normal * 400);
            //看谁调用的碰撞
            Debug.Log("自身碰撞器" + contact.thisCollider.name);
            Debug.Log("对方碰撞器" + contact.otherCollider.name);
        }
    }
}
