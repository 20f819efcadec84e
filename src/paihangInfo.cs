using UnityEngine;

/// <summary>
/// Leaderboard row. The object's name is the entry index.
/// </summary>
public class paihangInfo : MonoBehaviour {

    private int id;

	// Use this for initialization
	void Start () {
	    
        id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void open()
    {
        //0跳到个人 1关闭个人 2关闭全部
        if (!LobbyHUDControl.Instance.allPaihangPanel.activeSelf)
        {
            LobbyHUDControl.Instance.openPaihangInfo(0,id);
        }
        else
        {
            LobbyHUDControl.Instance.openPaihangInfo(1, id);
        }
    }



}
