/*
 * Passes error text straight to Unity's Debug.LogError and adds nothing.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 日志输出
    /// </summary>
    public static class Debuger
    {
        public static void LogError(string message)
        {
            Debug.LogError(message);
        }
    }
}
