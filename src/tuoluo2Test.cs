using UnityEngine;

public class tuoluo2Test : MonoBehaviour {
    // Use this for initialization
    [HideInInspector]
	public float angle =100;
    float offSet = -0.1f;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
         
        angle += offSet;
        
        // Falling 0.1 per frame from 100, angle drops below 1 after about 990 frames and then
        // stays at 0.
        if (angle < 1)
        {
            angle = 0;
            return;
        }
        float fly1 = transform.eulerAngles.y + angle;
        transform.localRotation = Quaternion.Euler(0, fly1, 0);
	}
}
