using UnityEngine;

/// <summary>
/// Shows one of the gift-pack panels by id, reports view and purchase events, and starts billing
/// for the shown pack.
/// </summary>
public class Libao : MonoBehaviour {
	public static Libao Instance;
	
	/// <summary>
	/// Indexed by pack id. An id past the end throws in init.
	/// </summary>
	public GameObject[] libao;
	private int libaoID;

	public void Awake()
	{
		Instance = this;
	}
	
	void Start () {
	}
	
	void Update () {
	}
	public void init(int id) {
		// Ids 0–4 report events 10–14 under category 17. Any other id still shows its panel
		// without an event.
		switch(id){
		case 0:
			TalkingDataControl.OnEvent(17,10,1);
			break;
		case 1:
			TalkingDataControl.OnEvent(17,11,1);
			break;
		case 2:
			TalkingDataControl.OnEvent(17,12,1);
			break;
		case 3:
			TalkingDataControl.OnEvent(17,13,1);
			break;
		case 4:
			TalkingDataControl.OnEvent(17,14,1);
			break;
		}
		GameData.showLibao = true;
		libao [id].SetActive (true);
		libaoID = id;
		
		// Pack 1 hides a grandchild of its panel in the lobby and shows it in the game HUD. It is
		// left as is when neither HUD exists.
		if (id == 1) {
			if (LobbyHUDControl.Instance != null) {
				libao[1].transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
			} else if (GameHUDControl.Instance != null) {
				libao[1].transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
			}
		}
		
	}
	
	public void buy(){
		// Uses the id stored by init, so init must run first. Packs 0–4 map to events 18/15–19 and
		// billing ids 8, 9, 10, 2 and 6.
		switch(libaoID){
		case 0:
			TalkingDataControl.OnEvent(18,15,1);
			SdkControl.onBilling(8);
			break;
		case 1:
			TalkingDataControl.OnEvent(18,16,1);
			SdkControl.onBilling(9);
			break;
		case 2:
			TalkingDataControl.OnEvent(18,17,1);
			SdkControl.onBilling(10);
			break;
		case 3:
			TalkingDataControl.OnEvent(18,18,1);
			SdkControl.onBilling(2);
			break;
		case 4:
			TalkingDataControl.OnEvent(18,19,1);
			SdkControl.onBilling(6);
			break;
		}
		
	}

	public void buyOK(){
		switch (libaoID) {
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		}
		// The tip is shown whatever libaoID holds.
		MyTips.Instance.openTips("购买成功");
	}
	
	public void close() {
		// close hides the window through ButtonCall and clears showLibao, while close1 destroys
		// this object outright.
		this.GetComponent<ButtonCall> ().CloseThisWindow();
		GameData.showLibao = false;
	}
	
	public void close1() {
		Destroy (this.gameObject);
	}
}
