using UnityEngine;

public class RoleHit : MonoBehaviour {

	/// <summary>
	/// 选择英雄的攻击方式
	/// </summary>
	/// <returns>The strategy.</returns>
	/// <param name="id">Identifier.</param>
	public HitInterface Strategy(int id){
		// The id is ignored; every role gets Hit_1.
		HitInterface tempInterface=new Hit_1();
		return tempInterface;
	}
}
