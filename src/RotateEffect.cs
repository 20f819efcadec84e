/*
 * Shows only the effect at the given index and hides the rest; an index outside the array hides
 * them all, and repeating the current index does nothing.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour {

	public GameObject[] effects;
	int index = -1;

	public void SetEffect(int index) {
		if(index == this.index) {
			return;
		}
		for(int i = 0; i < effects.Length; i++) {
			if(i == index) {
				effects[i].SetActive(true);
			}
			else {
				effects[i].SetActive(false);
			}
			this.index = index;
		}
	}
	
}
