/*
 * A bouncy wall prop. On Awake it builds its Prop data (factor 5 and DebugVariable.propPower),
 * tags itself ElasticWall and finds the Animator on its first child. UpdateState(true) fires the
 * "InTheTrap" trigger; false does nothing. Keypad 1 also fires the trigger.
 */
using UnityEngine;

using DG.Tweening;

/// <summary>
/// 弹力墙
/// </summary>
public class WallProp : PropBase {
	public Prop prop;
	private Animator animator; 
	public WallProp(){}

	protected override void Init ()
	{
		base.Init ();
		this.prop = new Prop(5f, DebugVariable.propPower);
		this.tag = MyData.Tag.ElasticWall.ToString();
		animator = transform.GetChild (0).gameObject.GetComponent<Animator> ();
	}

	public void Awake()
	{
		Init ();
	}

	public void UpdateState(bool state)
	{
		if(state)
		{
			animator.SetTrigger("InTheTrap");
		}
	}

	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Keypad1))
		{
			UpdateState(true);
		}
	}
}
