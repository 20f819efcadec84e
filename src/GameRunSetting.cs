/*
 * Static store of fight players and their four-slot skin arrays. reset clears it and adds Player0
 * and Player1 with zeroed skins. setSkinData keeps the caller's list object itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameRunSetting {

	private static List<fightPlayerInfo> joinPlayer = new List<fightPlayerInfo>();

	public static void reset() {
		joinPlayer.Clear ();
		test ();
	}

	public static void test() {
		for(int i = 0; i < 2; i++) {
			fightPlayerInfo temp = new fightPlayerInfo();
			temp.name = "Player" + i;
			temp.skin = new int[4];
			joinPlayer.Add(temp);
		}
	}

	public static void setSkinData(List<fightPlayerInfo> JoinPlayer) {
		joinPlayer = JoinPlayer;
	}

	public static List<fightPlayerInfo> getSkinData() {
		return joinPlayer;
	}
	
}

public class fightPlayerInfo {
	public string name;
	public int[] skin = new int[4];
}
