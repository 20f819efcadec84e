/*
 * Shows the first child for on and the second for off, acting only on a change of state; because
 * state starts false, a first SetSkill(false) changes nothing.
 */
using UnityEngine;

public class SkillEffect : MonoBehaviour {
	bool state = false;
	GameObject obj_open;
	GameObject obj_close;
	
	void Start() {
		obj_open = transform.GetChild(0).gameObject;
		obj_close = transform.GetChild(1).gameObject;
	}
	
	public void SetSkill(bool state) {
		if(state != this.state) {
			obj_open.SetActive(false);
			obj_close.SetActive(false);
			if(state == true) {
				obj_open.SetActive(true);
			}
			else {
				obj_close.SetActive(true);
			}
			this.state = state;
		}
	}
}
