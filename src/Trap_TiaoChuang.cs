/*
 * Tags itself ElasticTrap, caches the first child's Animator and copies DebugVariable.jumpPower
 * into speedPower on Awake.
 */
using UnityEngine;

public class Trap_TiaoChuang : MonoBehaviour {

    [HideInInspector]
    public Vector3 speedPower;
    Animator animator;

    public void Awake() {
        tag = MyData.Tag.ElasticTrap.ToString();
        animator = transform.GetChild(0).gameObject.GetComponent<Animator>();
        speedPower = DebugVariable.jumpPower;
    }

    public void setState(bool isInTheTrap) {
        // Only entry fires a trigger; setState(false) does nothing.
        if(isInTheTrap) {
            animator.SetTrigger("InTheTrap");
        }
    }

}
