/*
 * Handles the buttons of one daily-task row whose GameObject name is its slot index. qianwang
 * closes the task window and then opens the screen that matches the task's Type. lingqu requests
 * that slot's reward from the server, passing its current progress.
 */
using UnityEngine;

public class renwuObjScript : MonoBehaviour {
    private int id;

    // Use this for initialization
    private void Start() {
        id = int.Parse(transform.name);
    }

    // Update is called once per frame
    private void Update() {
    }

    public void qianwang() {
        close();
        // The slot id maps through MissionManager.missionID to a renwuObj data row. Types 5 and 6,
        // and any type not listed, only close the window.
        switch (GameData.Instance.renwuObj.dataArray[MissionManager.Instant.missionID[id]].Type) {
            case 0:
                tuoluolingjianScript.Instance.openTuoluo();
                break;

            case 1:
            case 2:
            case 7:
            case 8:
            case 9:
            case 10:
                LobbyHUDControl.Instance.openDuizhan();
                break;

            case 3:
            case 4:
            case 11:
                LobbyHUDControl.Instance.openShop(2);
                break;

            case 5:
                break;

            case 6:
                break;
        }
    }

    public void lingqu() {
        StartCoroutine(MyHttp.Instance.GetMissionAward(id, MissionManager.Instant.missionProgress[id]));
    }

    private void close() {
        renwuScript.Instance.GetComponent<ButtonCall>().CloseThisWindow();
    }
}
