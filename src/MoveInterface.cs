/*
 * Movement behaviour that moves the given MyRole on each Move call.
 */
using UnityEngine;

public interface MoveInterface
{
    void Move(MyRole role);
}
