/*
 * Declares a component and two static methods whose bodies contain no code.
 */
using UnityEngine;

public class KaiguanOpenControl : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }

    /// <summary>
    /// 是否开启签到 0关闭
    /// </summary>
    public static void openQiandao()
    {
    }
    public static void openDaojulibao()
    {
    }
}
