/*
 * A role that can be hit gets a Hit call with the MyRole that hits it.
 */
using UnityEngine;

public interface HitInterface
{
    void Hit(MyRole m);
}
