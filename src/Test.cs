/*
 * Four on-screen buttons, all with the same label, log Utility.GetAngle from the origin to points
 * at x = 1 or -1 with z of 0.3, 0.3, 0 and -0.3. Together they probe directions on both sides of
 * the x axis.
 */
using UnityEngine;

public class Test : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnGUI()
    {
        if (GUILayout.Button("测试"))
        {
            Debug.Log(Utility.GetAngle(Vector3.zero, new Vector3(1, 0, 0.3f)));
        }

        if (GUILayout.Button("测试"))
        {
            Debug.Log(Utility.GetAngle(Vector3.zero, new Vector3(-1, 0, 0.3f)));
        }

        if (GUILayout.Button("测试"))
        {
            Debug.Log(Utility.GetAngle(Vector3.zero, new Vector3(-1, 0, 0.0f)));
        }

        if (GUILayout.Button("测试"))
        {
            Debug.Log(Utility.GetAngle(Vector3.zero, new Vector3(-1, 0, -0.3f)));
        }
    }
}
