/*
 * Sends triggers to the first child's Animator: "open" on the first open and "closetoopen" after
 * that, skipping any trigger identical to the last one sent.
 */
using UnityEngine;

public class EffectBase : MonoBehaviour {
	
	Animator animator;

	string trigger = string.Empty;
	string first_animationName = null;
	bool isFrist = true;


	public void Awake() {
		animator = transform.GetChild(0).gameObject.GetComponent<Animator>();
		first_animationName = animator.GetCurrentAnimatorClipInfo(0)[0].clip.name;
	}

	public void open() {
		if(isFrist) {
			setAction("open");
			isFrist = false;
		}
		else {
			setAction("closetoopen");
		}

	}

	void setAction(string trigger) {
		if(this.trigger.Equals(trigger)) {
			return;
		}
		this.trigger = trigger;
		animator.SetTrigger(trigger);
	}

	public void close() {
		setAction("close");
	}
	
}
