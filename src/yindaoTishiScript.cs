/*
 * Advances the guide counter GameData.Instance.ui_jindu by one when it sits at 4, 8, 12 or 16,
 * then refreshes the task display; at any other value the confirm button changes nothing.
 */
using UnityEngine;
using LitJson;

public class yindaoTishiScript : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void queding()
	{
		if (GameData.Instance.ui_jindu == 4)
		{
			GameData.Instance.ui_jindu = 5;
			LobbyHUDControl.Instance.showTask();
		}
		else if (GameData.Instance.ui_jindu == 8)
		{
			GameData.Instance.ui_jindu = 9;
			LobbyHUDControl.Instance.showTask();
		}
		else if (GameData.Instance.ui_jindu == 12)
		{
			GameData.Instance.ui_jindu = 13;
			LobbyHUDControl.Instance.showTask();
		}
		else if (GameData.Instance.ui_jindu==16)
		{
			GameData.Instance.ui_jindu = 17;
			LobbyHUDControl.Instance.showTask();
		}
	}
}
