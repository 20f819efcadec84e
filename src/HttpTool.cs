/*
 * Returns false only when Unity reports the device as unreachable.
 */
using UnityEngine;

public static class HttpTool
{
    /// <summary>
    /// 网络是否可用
    /// </summary>
    public static bool CheckNetReachable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
