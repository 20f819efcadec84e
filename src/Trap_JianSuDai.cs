/*
 * When an object tagged Player enters or leaves the trigger, fires InTheTrap or OutOfTheTrap on
 * the first child's Animator and opens or closes the EffectBase on the second child.
 */
using UnityEngine;

public class Trap_JianSuDai : MonoBehaviour {

	Animator animator;
	EffectBase eff_jiansu;

	/// <summary>
	/// Both references are looked up here, so setState relies on Start having run.
	/// </summary>
	void Start () {
		animator = transform.GetChild(0).gameObject.GetComponent<Animator>();
		eff_jiansu = transform.GetChild(1).gameObject.GetComponent<EffectBase>();
	}
	
	void Update () {
	
	}

	/// <summary>
	/// 设置缓速带状态（动画）
	/// </summary>
	/// <param name="isInTheTrap"></param>
	public void setState (bool isInTheTrap) {
		if(isInTheTrap) {
			animator.SetTrigger("InTheTrap");
			// EffectBase drops repeated triggers, so the effect's animation reacts only when its
			// open or close trigger differs from the last one sent.
			eff_jiansu.open();
		} else {
			animator.SetTrigger("OutOfTheTrap");
			eff_jiansu.close();
		}
	}
	
	public void OnTriggerEnter(Collider other) {//设置开启动画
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
