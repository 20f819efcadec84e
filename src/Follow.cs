/*
 * Adds an on-screen Test button that logs Utility.GetAngle for the two Inspector points pos1 and
 * pos2.
 */
using UnityEngine;

public class Follow : MonoBehaviour
{
    public Vector3 pos1;
    public Vector3 pos2;

    private void OnGUI()
    {
        if (GUILayout.Button("Test"))
        {
            Debug.Log("当前角度：" + Utility.GetAngle(pos1, pos2));
        }
    }
}
