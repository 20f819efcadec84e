/*
 * Sends a friend-battle invitation over the online socket when this row is pressed, taking the
 * GameObject's name as the index into the friend list. It greys out the fifth child's image for
 * three seconds, and repeat presses do nothing until setYaoqingButton clears the flag.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HaoYouBG_Obj_Script : MonoBehaviour {

	/// <summary>
	/// Set while the invitation cooldown runs, and cleared only at the end of setYaoqingButton.
	/// </summary>
	private bool boo = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// 邀请
	public void yaoqing() {
		if (boo) return;
		boo = true;
		StartCoroutine(setYaoqingButton());
		
		Debug.Log("邀请");
		TalkingDataControl.OnEvent(25, 21, 1);
		string friendSuid = FriendManager.Instant.getFriendList()[int.Parse(name)].suid;
		// The message is pipe-separated in this order: house suid, own suid, friend suid, game
		// type, invitation type.
		string sendMesg = string.Format("{0}|{1}|{2}|{3}|{4}",
		                                BattleManage.Instant.houseOwner.houseSuid, 
		                                LoginManage.Instant.loginData.suid,
		                                friendSuid,
		                                LobbyHUDControl.gameType,
		                                haoyouduizhanScript.Instance.yaoqingType
		                                );
		SocketManage.onlineClient.SendClient(SocketSend.OnlineSend.REQUEST_INVITATION, sendMesg);
	}

	private IEnumerator setYaoqingButton() {
		transform.GetChild(4).GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
		yield return new WaitForSeconds(3f);
		transform.GetChild(4).GetComponent<Image>().color = Color.white;
		boo = false;
	}
}
