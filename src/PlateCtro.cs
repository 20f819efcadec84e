/*
 * InitPlate hands this plate's playerPos array to the SceneCtro on its parent.
 */
using UnityEngine;

public class PlateCtro : MonoBehaviour {

    public Transform[] playerPos;

    void Start() {

    }
	
	void Update () {
	
	}

    public void InitPlate() {
        transform.parent.GetComponent<SceneCtro>().playerPos = playerPos;
    }
    
	
}
