/*
 * Persistent bootstrap component: on Awake it publishes itself as the static Instance, survives
 * scene loads, loads the configured start scene and picks the download folder for the platform.
 * Each frame it drives SocketManage's update, closes the battle and online clients when destroyed,
 * and on resume after more than a minute in the background drops the connection that belongs to
 * the current scene.
 */
using UnityEngine;

public class FrameworkInit : MonoBehaviour
{
    public bool isNet = true;
    public  bool isNetLog;
    public  bool isOpenAllLevel;
    public  bool isSingleGame;
    public bool isShowGuide=true;

    /// <summary>
    /// Fixed reference point; both pause timestamps subtract it, so only their difference matters.
    /// </summary>
    private System.DateTime StartTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

    public static FrameworkInit Instance;

    public LoadLevel.SceneName startScene;
    public static float gravity=45;
    public static float dTime=0.022f;
    public static int servers_dTime=999;
    public static bool isGameFight = false;
    public bool isPause;
    public static string downPath;
    private long pauseTime;
    void Awake()
    {
        Instance = this;
        if(Application.platform== RuntimePlatform.Android)
        {
            Debug.logger.logEnabled = false;
        }
      
        
        // Kept across scene loads so the socket pump in Update and the pause handling keep running
        // after init swaps scenes.
        DontDestroyOnLoad(gameObject);
        init();
    }

    public void Start()
    {
        Application.targetFrameRate = 45;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    private void init()
    {
        // The enum name of startScene is passed as the scene name.
        LoadLevel.loadNewLevel(startScene.ToString());

        // On platforms other than these two, downPath is not assigned here.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            downPath = Application.dataPath + "/Resources/DownLoad/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            downPath = Application.persistentDataPath + "/";
        }

    }


    public void Vibrate()
    {
        if (GameData.zhendong == 1)
        {
            Handheld.Vibrate();
        }
    }



    void Update()
    {
        SocketManage.Instance.SocketUpdate();
    }

    void OnGUI()
    {
    }

    public void OnDestroy()
    {
        Debug.Log("framework OnDestroy-----");
        SocketManage.battleClient.CloseClient();
        SocketManage.onlineClient.CloseClient();
    }

    public void OnApplicationPause(bool pause)
    {
        Debug.Log("pause=" + pause);
        if (pause)
        {
            // While paused, pauseTime holds the pause moment in milliseconds since StartTime.
            pauseTime =(long)(System.DateTime.Now - StartTime).TotalMilliseconds;
        }
        else
        {
            // On resume the same field becomes the pause length, e.g. paused at 1,000,000 and
            // resumed at 1,075,000 gives 75,000, which passes the 60000 check.
            pauseTime = (long)(System.DateTime.Now - StartTime).TotalMilliseconds-pauseTime;
            Debug.Log("pauseTime=" + pauseTime);
            if(pauseTime>60000)
            {
                if (LoadLevel.sceneName == "LevelNet")
                {
                    SocketManage.battleClient.CloseClient();
                }
                else if (LoadLevel.sceneName == LoadLevel.SceneName.LobbyHUD.ToString())
                {
                    Debug.Log("提示界面 展示,并返回到封面");
                    SocketManage.onlineClient.clientCount = 100;
                    SocketManage.onlineClient.CloseClient();
                    Shop.Instance.openDuanxian(0);
                    Shop.Instance.closeDengdai(0);
                    
                }
            }
           
        }
        
        isPause = pause;
    }

    public void OnApplicationFocus(bool focus)
    {
        Debug.Log("focus=" + focus);
    }
}
