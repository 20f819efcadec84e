/*
 * Tags itself SpeedUpBelt in Awake and caches the first child's Animator. When an object tagged
 * Player enters or leaves its trigger, it fires InTheTrap or OutOfTheTrap. speedPower defaults to
 * 30.
 */
using UnityEngine;

public class Trap_JiaSuDai : MonoBehaviour {

	Animator animator;
    public float speedPower = 30;

    public void Awake() {
        tag = MyData.Tag.SpeedUpBelt.ToString();
        animator = transform.GetChild(0).gameObject.GetComponent<Animator>();
    }

    public void setState(bool isInTheTrap) {
        if (isInTheTrap) {
            animator.SetTrigger("InTheTrap");
        } else {
            animator.SetTrigger("OutOfTheTrap");
        }
    }

    public void OnTriggerEnter(Collider other) {//设置开启动画
        // The tag string is compared, so colliders with any other tag leave the animation alone.
        if(other.tag == MyData.Tag.Player.ToString()) {
            setState(true);
        }
    }

    public void OnTriggerExit(Collider other) {//设置关闭动画
        if(other.tag == MyData.Tag.Player.ToString()) {
            setState(false);
        }
    }
}
