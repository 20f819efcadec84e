/*
 * Holds the four timings, in seconds, that CameraControl reads during an organ look, and hides its
 * first child on Awake.
 */
using UnityEngine;

/// <summary>
/// 摄像机浏览挂件
/// </summary>

public class LookOrganControl : MonoBehaviour {

    
    public float waitPlayerTimeMax = 1;
    public float waitOrganTimeMax = 1;
    public float moveToOrganTimeMax = 1;
    public float moveBackPlayerTimeMax = 1;
    
    private void Awake()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
