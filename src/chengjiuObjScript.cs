/*
 * Drives a single achievement row. The GameObject's name is parsed as an index into GameData's
 * achievement data; addItem in chengjiuScript sets that name. qianwang closes the achievement
 * window, then opens the screen chosen by the entry's Type. lingqu starts the award request.
 */
using UnityEngine;
using UnityEngine.UI;


public class chengjiuObjScript : MonoBehaviour {
    int id;
	// Use this for initialization
	void Start () {
        // The name must be an integer string, or int.Parse throws; until Start runs, id stays 0.
        id = int.Parse(gameObject.name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void qianwang(){
        // Closes the achievement window before opening the destination.
        close();
        switch (GameData.Instance.chengjiuObj.dataArray[id].Type)
        {
            case 0:
            case 9:
            case 10:
            case 11:
                 LobbyHUDControl.Instance.openDuizhan();
                break;
            case 1:
            case 2:
                 gerenxinxiScript.Instance.openGerenxinxi();
                break;
            case 3:
            case 4:
                //sudu
                LobbyHUDControl.Instance.openLevelInfo();
		break;
            case 5:
            case 6:
            case 16:
            case 17:
            case 18:
                //time
                tuoluolingjianScript.Instance.openTuoluo();
                break;
            case 7:
                LobbyHUDControl.Instance.openShop(2);
                break;
            // Types 8 and 12 navigate nowhere; addItem never shows their go button.
            case 8:
                break;
            case 12:
                break;
            case 13:
                Shop.Instance.openShop(1);
                break;
            case 14:
            case 15:
                //money
                 LobbyHUDControl.Instance.openShop(2);
                break;
                
        }
    }
    public void lingqu(){
        int type = GameData.Instance.chengjiuObj.dataArray[id].Type;
        // Progress is indexed by the entry's Type, not by id, so several entries share one
        // progress value.
        int jindu = AchievementManager.Instant.getProgress()[GameData.Instance.chengjiuObj.dataArray[id].Type];
        int index = id;
        StartCoroutine(MyHttp.Instance.GetChengJiuAward(type, jindu, index));
    }
	void close(){
		chengjiuScript.Instance.GetComponent<ButtonCall> ().CloseThisWindow ();
	}
}
