/*
 * Links a player to its skill, shield and rotation effect objects and forwards state or id changes
 * to them; Start selects rotation effect 1. For players other than EPlayer, each frame turns the
 * skill effect to face the current move direction.
 */
using UnityEngine;

[RequireComponent(typeof(MyPlayer))]
[RequireComponent(typeof(PlayerRotate))]
public class PlayerEffect : MonoBehaviour {

	private MyPlayer _myPlayer;

	public SkillEffect skillEffect;
	public ShieldEffect shiledEffect;
	public RotateEffect rotateEffect;

	// Use this for initialization
	void Start () {
		_myPlayer = GetComponent<MyPlayer>();

		SetRotateEffect( 1 );
	}
	
	// Update is called once per frame
	void Update () {

		if ( skillEffect!=null && _myPlayer.roleInfo.roleType!= RoleType.EPlayer )
		{
			float angle = Utility.getAngle (0, 0, _myPlayer.GetMoveDirection().x , _myPlayer.GetMoveDirection().z );

			// Turns the angle returned by getAngle into a local yaw by subtracting it from 90
			// degrees.
			skillEffect.transform.localEulerAngles = new Vector3(0, 90 - angle, 0);
		}

	}

	public void SetSkillEffect(bool state)
	{
		skillEffect.SetSkill ( state );
	}

	public void SetShiledEffect( bool state)
	{
		shiledEffect.SetShiled ( state );
	}

	public void SetRotateEffect(int id)
	{
		rotateEffect.SetEffect( id );
	}
}
