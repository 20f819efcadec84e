/*
 * Abstract base for role behaviours whose subclasses implement a state-machine step.
 */
using UnityEngine;

public abstract class MyRole : MonoBehaviour, IRoleSkill
{
	public abstract void FSM();
}
