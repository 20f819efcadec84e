/*
 * Gives two choices for a level: start it through levelNext, or close the level windows and open
 * the gyro screen, also opening the star-up view while advance is below 2 or starlevel is below 5.
 */
using UnityEngine;

public class yingchuangScript : MonoBehaviour
{
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void yingchuang()
	{
		LobbyHUDControl.Instance.levelNext();
	}

	public void shengji()
	{
		GetComponent<ButtonCall>().CloseThisWindow();
		Destroy(LobbyHUDControl.Instance.levelInfiObj);
		LobbyHUDControl.Instance.closeLevelInfo();
		tuoluolingjianScript.Instance.openTuoluo();
		if (LoginManage.Instant.loginData.advance<2||LoginManage.Instant.loginData.starlevel<5)
		{
			tuoluolingjianScript.Instance.openUpStar();
		}
	}
}
