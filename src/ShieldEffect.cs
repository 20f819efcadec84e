/*
 * Switches between the first child, shown for on, and the second, shown for off, only when the
 * requested state changes; since state starts false, an initial false call leaves both children as
 * authored.
 */
using UnityEngine;

public class ShieldEffect : MonoBehaviour {

	bool state = false;
	GameObject obj_open;
	GameObject obj_close;

	void Start() {
		obj_open = transform.GetChild(0).gameObject;
		obj_close = transform.GetChild(1).gameObject;
	}

	public void SetShiled(bool state) {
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
