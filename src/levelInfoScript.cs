/*
 * Starts the selected level when the player's power, computed from LoginManage data, reaches the
 * level table's Tuijian value for GameData.levelType; otherwise it opens the YingChuang_Kuang
 * window.
 */
using UnityEngine;
using LitJson;

public class levelInfoScript : MonoBehaviour
{
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void next()
	{
		//开始战斗
		if (LobbyHUDControl.Instance.getPower(LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData()) >= GameData.Instance.levelObj.dataArray[GameData.guanID].Tuijian[GameData.levelType])
		{
			LobbyHUDControl.Instance.levelNext();
		}
		else
		{
			LobbyHUDControl.Instance.NewWindow("Prefabs/UI/level/YingChuang_Kuang", 1);
		}		
	}
}
