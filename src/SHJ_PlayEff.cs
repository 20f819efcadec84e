/*
 * Pins its object to local position (0, 0, -1) every frame.
 */
using UnityEngine;

public class SHJ_PlayEff : MonoBehaviour {
	
	void Update () {
        //protect z
        transform.localPosition = new Vector3(0f, 0f, -1f);
    }
}
