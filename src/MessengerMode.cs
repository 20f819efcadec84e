using UnityEngine;

/// <summary>
///消息传递中不需要消息接受者抛出异常的消息分派机制
///使用了泛型加强了类型安全 
/// </summary>
public enum MessengerMode
{
    /// <summary>
    /// Selects whether broadcasting with no listener raises an exception.
    /// </summary>
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER,
}
