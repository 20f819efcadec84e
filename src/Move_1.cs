/*
 * A MoveInterface implementation whose Move does nothing.
 */
using UnityEngine;

public class Move_1 : MoveInterface{
    public void Move(MyRole role) { }
}
