/*
 * Describes a scene and derives its hero count from the room type.
 */
using UnityEngine;
public class SceneData  {
	public int sceneId;
	public string sceneType;
	public int roomType;
	public int heroNum;
	public string heros;
	public string starLevel;

	public SceneData (int sceneId, string sceneType, int roomType, string heros, string starLevel){

		this.sceneId = sceneId;
		this.roomType = roomType;
		this.sceneType = sceneType;

		//////////////////////1v1 暂时定为2个英雄
		if (this.roomType == 0) {

			// roomType 0 gives 2 heroes, 3 or 4 give 3, and 1 or 2 give 4; any other value leaves
			// heroNum at 0.
			heroNum = 2;
		}
		
		if (this.roomType == 3 || this.roomType == 4) {
			
			heroNum = 3;
		}
		
		if (this.roomType == 1 || this.roomType == 2) {
			
			heroNum = 4;
		}
		this.heros = heros;
		this.starLevel = starLevel;
	}

	public override string ToString ()
	{
		// sceneType is left out of this text.
		return string.Format ("[scendid={0},roomType={1},heroNum={2},heros={3},starLevel={4}]", sceneId, roomType, heroNum, heros, starLevel);
	}
}
