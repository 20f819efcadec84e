/*
 * A HitInterface implementation whose Hit does nothing.
 */
using UnityEngine;

public class Hit_1 : HitInterface {
    public void Hit(MyRole m) { }
}
