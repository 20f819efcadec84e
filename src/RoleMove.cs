using UnityEngine;

public class RoleMove {
    /// <summary>
    /// 选择英雄的移动方式
    /// </summary>
    /// <returns>The strategy.</returns>
    /// <param name="id">Identifier.</param>
    public MoveInterface Strategy(int id){
		// The id is ignored; every role gets Move_1 whatever is passed.
		MoveInterface tempInterface=new Move_1();
		return tempInterface;
	}
}
