/*
 * A MonoBehaviour base that gives props a virtual Init hook for subclasses such as WallProp to
 * override.
 */
using UnityEngine;
using DG.Tweening;

public class PropBase : MonoBehaviour {
	public PropBase(){}
	protected virtual void Init(){}
}
