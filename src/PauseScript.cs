/*
 * Drives the pause menu and the music and sound-effect toggles. Start shows the pause button only
 * in single-player games and sets each toggle pair from GameData. OpenPause and ClosePause raise
 * or clear LevelControl.isMenuScreenPause in single-player games, and open or close the panel's
 * first child through openErjicaidan. setYinyue and setYinxiao flip the setting in GameData, then
 * redraw the matching pair.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    private static PauseScript _instance;
    
    public GameObject pauseButton;
	public GameObject pausePanel;
	
	/// <summary>
	/// Each pair expects two elements: index 0 is shown when the setting is nonzero and index 1
	/// when it is 0.
	/// </summary>
	public GameObject[] yinyuekaiguan;
	public GameObject[] yinxiaokaiguan;
		public static PauseScript Instance {
		get
		{ 
			// ReferenceEquals skips Unity's overloaded null check, so a destroyed but still
			// referenced instance counts as present and is not looked up again.
			if ( ReferenceEquals(_instance, null) )
			{
				_instance = FindObjectOfType<PauseScript>();
			}
			return _instance;
		}
	}

	public void Awake(){
		_instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		if(FrameworkInit.Instance.isSingleGame)
		{
		  pauseButton.SetActive(true);
		}else{
			pauseButton.SetActive(false);
		}
		
		//--音乐开关初始化---
		if(GameData.yinyue==0)
		{
			yinyuekaiguan[0].SetActive(false);
			yinyuekaiguan[1].SetActive(true);
		}else{
			yinyuekaiguan[0].SetActive(true);
			yinyuekaiguan[1].SetActive(false);
		}
		//--音效开关初始化---
		if(GameData.yinxiao==0)
		{
			yinxiaokaiguan[0].SetActive(false);
			yinxiaokaiguan[1].SetActive(true);
		}else{
			yinxiaokaiguan[0].SetActive(true);
			yinxiaokaiguan[1].SetActive(false);
		}
		
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void OpenPause(){
	if(FrameworkInit.Instance.isSingleGame)
		{
		  LevelControl.isMenuScreenPause=true;
		}
		pausePanel.SetActive(true);
		
		pausePanel.transform.GetChild(0).GetComponent<openErjicaidan>().openObj();
	}
	public void ClosePause(){
	Music.Instance().playSound("CloseButton");
	if(FrameworkInit.Instance.isSingleGame)
		{
		 LevelControl.isMenuScreenPause=false;
		}
		
		pausePanel.transform.GetChild(0).GetComponent<openErjicaidan>().closeObj();
	}
	public void setYinyue()
	{
	    Music.Instance().playSound("SureButton");
		// The setting must flip before the check below so the pair shows the new value.
		GameData.setYinyue();
		if(GameData.yinyue==0)
		{
			yinyuekaiguan[0].SetActive(false);
			yinyuekaiguan[1].SetActive(true);
		}else{
			yinyuekaiguan[0].SetActive(true);
			yinyuekaiguan[1].SetActive(false);
		}
	}
	
	public void setYinxiao()
	{
	    Music.Instance().playSound("SureButton");
		GameData.setYinxiao();
		if(GameData.yinxiao==0)
		{
			yinxiaokaiguan[0].SetActive(false);
			yinxiaokaiguan[1].SetActive(true);
		}else{
			yinxiaokaiguan[0].SetActive(true);
			yinxiaokaiguan[1].SetActive(false);
		}
	
	}
}
