/*
 * Controls the start screen. Start plays the intro music and loads the cover scene additively,
 * moves the bottom bar and the name panel off their final spots, and begins uiCome. Login runs
 * either after 5 seconds plus waiting for the SDK uid, or at once through tiaoguo. It uses the
 * saved account if one exists, otherwise guest login. dengluOK slides the UI in, and enter
 * requires agreement and a login before loading the lobby.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using DG.Tweening;


public class StartHUDControl : MonoBehaviour
{
	private static StartHUDControl _instance;

    public Transform parent;

    public GameObject chongshiPanel;
    public GameObject zhengzaidengluPanel;

	public GameObject bottomPanel;
	public GameObject nicheng;
	public GameObject gengduoyouxi;
	public GameObject logo;
	public GameObject tiaoguoButton;

	/// <summary>
	/// Static so it persists across scene loads; when already true, the start music is not
	/// restarted.
	/// </summary>
	public static bool musicOpen = false;

	/// <summary>
	/// Set by tiaoguo once it has logged in, so the delayed login in uiCome does nothing
	/// afterwards.
	/// </summary>
	private bool tiaoguoBoo = false;

	public GameObject xieyiPanel;
	public GameObject duihao;

	/// <summary>
	/// Starts true, so the agreement counts as accepted until setTongyi unchecks it.
	/// </summary>
	private bool tongyiBoo = true;

	public StartHUDControl() { }
	public static StartHUDControl Instance
	{ get { if (_instance == null) { _instance = new StartHUDControl(); } return StartHUDControl._instance; } }
	public void Awake() { _instance = this; }

    void Start()
    {
        init();
	}
	
	void Update () 
	{
		// Only on Android, the back key opens the exit confirmation panel.
		if(Application.platform == RuntimePlatform.Android )
		{
			//判断对应的键
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				TuichuScript.Instance.OpenTuichu();
				
			}
		}
	}

    void init()
    {
		logo.SetActive(false);
		if(!musicOpen)
			Music.Instance().playMusic("StartScene");
        gengduoyouxi.SetActive(false);
		LoadLevel.loadLevelAdd("fengmian01");
		bottomPanel.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,-240f);
		nicheng.GetComponent<RectTransform>().anchoredPosition = new Vector2(-193f,30f);
		StartCoroutine (uiCome());	
    }

	void showLogo()
	{
		logo.SetActive (true);
		tiaoguoButton.SetActive(false);
	}
	
	IEnumerator uiCome()
	{
		if (!tiaoguoBoo) 
		{
			// The check on tiaoguoBoo happens before this wait. A skip during the wait is still
			// caught, because denglu checks the flag again.
			yield return new WaitForSeconds (5f);	
			// Polls every 0.1 seconds until the SDK reports a uid, so login never starts without
			// one.
			while(SdkControl.isUidGet == false)
			{
				yield return new WaitForSeconds (0.1f);	
			}
			showLogo();
			denglu ();
		}
	}

	public void dengluOK()
	{
		closeZhengzaidenglu ();
		bottomPanel.GetComponent<RectTransform>().DOAnchorPosY(240,0.3f);
		nicheng.GetComponent<RectTransform>().DOAnchorPosY(-27f,0.3f);
		// Runs only on the first successful login: gameNum goes from 0 to 1 and is saved, so the
		// agreement panel opens only once.
		if(SaveData.gameNum < 1)
		{
			SaveData.gameNum ++;
			SaveData.saveGameNum();
			openXieyi();
		}
	}

    void uiOut()
    {
        GoToLobby();
    }

    //打开更多游戏
    public void openGengduoyouxi()
    {
		SdkControl._Instance.linkMoreGame();
    }

    //go to lobby
    public void enter()
    {
		// Entry is refused while the agreement box is unchecked, then refused again if not logged
		// in.
		if(!tongyiBoo)
		{
			MyTips.Instance.openTips("请先同意用户协议");
			return;
		}
		Music.Instance ().playSound ("SureButton");
		if (LoginManage.Instant.isLogin) 
		{
			// The top list and chip requests run on MyHttp, so they continue after this scene is
			// replaced by the lobby.
			MyHttp.Instance.StartCoroutine (MyHttp.Instance.GetToupieList (LoginManage.Instant.suid));
			MyHttp.Instance.StartCoroutine (MyHttp.Instance.GetTuopieChip (LoginManage.Instant.suid));		
			uiOut ();
		} 
		else 
		{
			MyTips.Instance.openTips("请先登录");
		}
    }

    public void GoToLobby()
    {
        LoadLevel.loadNewLevel(LoadLevel.SceneName.LobbyHUD.ToString());
    }

    void OnGUI()
    {
    }
    //打开重试界面
    public void openChongshi()
    {
        chongshiPanel.SetActive(true);
        chongshiPanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
        closeZhengzaidenglu();
    }

    public void closeChongshi()
    {
        chongshiPanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
    }

    //打开正在登录
    public void openZhengzaidenglu()
    {
        zhengzaidengluPanel.SetActive(true);
    }

    public void closeZhengzaidenglu()
    {
        zhengzaidengluPanel.SetActive(false);
    }

    //重试
    public void chongshi()
    {
        Music.Instance().playSound("SureButton");
        closeChongshi();
        openZhengzaidenglu();
		// Retries with the same choice as denglu: a saved non-empty account logs in with its
		// password, otherwise as a guest.
		if(GameData.save_Account!=null&&!GameData.save_Account.Equals(string.Empty))
		{
			StartCoroutine(MyHttp.Instance.UserLogin(GameData.save_Account,GameData.save_Passwold));
		}
		else
		{
			StartCoroutine(MyHttp.Instance.VistorLogin());
		}
    }

	public void tiaoguo()
	{
		// Skipping does nothing until the SDK uid is available, the same condition uiCome waits
		// for.
		if (!SdkControl.isUidGet)
			return;
		Music.Instance ().playSound ("SureButton");	
		fengmianScript.Instance.tiaoguo ();
		showLogo ();
		denglu ();
		// The flag is set only after denglu, because denglu returns early when it is already true;
		// setting it first would skip the login.
		tiaoguoBoo = true;
	}

	void denglu()
	{
		if (!tiaoguoBoo) 
		{
			if(GameData.save_Account!=null&&!GameData.save_Account.Equals(string.Empty))
			{
				StartCoroutine(MyHttp.Instance.UserLogin(GameData.save_Account,GameData.save_Passwold));
			}
			else
			{
				// Only the guest path shows the logging-in panel; a saved-account login starts
				// without it.
				openZhengzaidenglu();
				StartCoroutine(MyHttp.Instance.VistorLogin());
			}
		}
	}

	public void openXieyi()
	{
		xieyiPanel.SetActive (true);
	}

	public void closeXieyi()
	{
		xieyiPanel.SetActive (false);
	}

	/// <summary>
	/// Flips acceptance and shows or hides the check mark to match.
	/// </summary>
	public void setTongyi()
	{
		tongyiBoo = !tongyiBoo;
		duihao.SetActive (tongyiBoo);
	}
}
