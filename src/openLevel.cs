/*
 * Handles a tap on a level button whose name is its level id. A tap on a different level moves the
 * highlight and bobbing animation there. A tap on the already selected level picks the active top
 * and opens the level. Normal mode (levelType 0) unlocks by mapArchive_PT count; the other mode
 * needs at least eight normal entries and then unlocks by mapArchive_JY count.
 */
using UnityEngine;

public class openLevel : MonoBehaviour
{
    private int id;
    // Use this for initialization
    void Start ()
    {
        id = int.Parse(transform.name);
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    /// <summary>
    /// 开启关卡
    /// </summary>
    public void open()
    {
        Music.Instance().playSound("SureButton");
        if (GameData.levelType == 0)
        {
            // A level is open when the archive holds at least id entries; for example, three saved
            // entries unlock ids up to 3.
            if (ArchiveManager.Instant.mapArchive_PT.Count >= id)
            {
                if (GameData.guanID != id)
                {
                    // Children of levelPrefabsParent are indexed by level id; child 10 of each is
                    // the highlight, switched off on the old level and on for the new one.
                    LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetComponent<levelObjMove>().stop();
                    LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(false);
                    GameData.guanID = id;
                    LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(true);
                    GetComponent<levelObjMove>().move();
                }else
                {
                    // Picks the first top with isplay == 1; if none matches, tuoluoID keeps its
                    // previous value.
                    for(int i=0;i<BagManage.Instant.ToupieListCount();i++)
                    {
                        if(BagManage.Instant.toupieList[i].isplay == 1)
                        {
                            LoadingHUDControl.tuoluoID = i;
                            break;
                        }
                    }
                    GameData.guanID = id;
                    // At one specific ui_jindu value, levelNext runs instead of opening the info
                    // panel.
                    if(GameData.Instance.ui_jindu == 22)
                    {
                        LobbyHUDControl.Instance.levelNext();
                    }else
                    {
                        LobbyHUDControl.Instance.openLevelInfo1();
                    }
                    
                }
               
            }
            else
            {
                MyTips.Instance.openTips("请先通关上一关");
            }
        }else
        {
            // Eight normal-mode archive entries are required before any level in this mode can be
            // selected.
            if(ArchiveManager.Instant.mapArchive_PT.Count < 8)
            {
                MyTips.Instance.openTips("请先通关普通模式所有关卡");
            }else
            {

                if (ArchiveManager.Instant.mapArchive_JY.Count >= id)
                {
                    if (GameData.guanID != id)
                    {
                        LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetComponent<levelObjMove>().stop();
                        LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(false);
                        GameData.guanID = id;
                        LobbyHUDControl.Instance.levelPrefabsParent.GetChild(GameData.guanID).GetChild(10).gameObject.SetActive(true);
                        GetComponent<levelObjMove>().move();
                    }
                    else
                    {
                        // Same top selection as the normal-mode branch.
                        for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++)
                        {
                            if (BagManage.Instant.toupieList[i].isplay == 1)
                            {
                                LoadingHUDControl.tuoluoID = i;
                                break;
                            }
                        }
                        LobbyHUDControl.Instance.openLevelInfo1();
                        GameData.guanID = id;
                    }

                }
                else
                {
                    MyTips.Instance.openTips("请先通关上一关");
                }
            }

        }
    }
}
