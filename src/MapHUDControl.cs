using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Map scene controller: on start it plays the lobby music if it is not already playing, and loads
/// the Map3d scene. It then routes shop buttons and starting a game. It also handles going back to
/// the lobby.
/// </summary>
public class MapHUDControl : MonoBehaviour {
	static private MapHUDControl _instance;
	
	public Transform parent;

	private System.Random rand;
	
	/// <summary>
	/// Set by startGame. Once true, further startGame, back and backUp calls are ignored.
	/// </summary>
	private bool next;
	
	static public MapHUDControl Instance{
		
		get{
			if (_instance == null) {
				_instance = new MapHUDControl();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () {
		init ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	private void init(){
		//播放主界面背景音乐
		if (!StartHUDControl.musicOpen) {
			// Playback is skipped when StartHUDControl.musicOpen is set.
			Music.Instance().playMusic("MainScene");
		}

		rand = new System.Random ();

		LoadLevel.loadLevelAdd ("Map3d");

	}

	public void openShop(int id){
		switch(id){
		case 0:
			Shop.Instance.openShop(0);
			break;
		case 1:
			Shop.Instance.openShop(1);
			break;
		}
	}

	public void openLibao(int id){
		switch(id){
		case 0:
			break;
		case 1:
			break;
		}
	}

	public void startGame(){
		if (next) {
			return;
		}
		StartHUDControl.musicOpen=false;
		next=true;
		// The load runs 0.1s later. next is set first, so taps during that delay do nothing.
		Invoke("startGame1",0.1f);
	}
	private void startGame1(){
		// Any progress below 3 counts as 0, so an unfinished guide restarts from the beginning.
		if (GameData.guideProgress < 3) {
			GameData.guideProgress=0;
		}
		if (FrameworkInit.Instance.isShowGuide && GameData.guideProgress == 0 ){//显示游戏的引导
			// The guide level loads only when the guide is enabled and progress is 0. Otherwise
			// the first level, "Level0_0", loads.
			LoadLevel.loadLevel("Level_0_00");
		}else {
			LoadLevel.loadLevel("Level0_"+0);
		}
		SaveData.save();
	}

	public void back(){
		if (next) {
			return;
		}
		// back and backUp do the same thing.
		LoadLevel.loadNewLevel (LoadLevel.SceneName.LobbyHUD.ToString());
	}
	public void backUp(){
		if (next) {
			return;
		}
		LoadLevel.loadNewLevel (LoadLevel.SceneName.LobbyHUD.ToString());
	}
}
