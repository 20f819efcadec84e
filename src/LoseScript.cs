/*
 * Controls the failure screen. OpenShibai hands off to FuhuoScript's revive panel while lose is
 * false and otherwise shows the failure panel. In both cases it then reveals the info object a
 * second later and sets the offer buttons by progress.
 */
using UnityEngine;

public class LoseScript : MonoBehaviour
{
	private static  LoseScript _instance;
	 

	public GameObject shibaiPanel;
	
	public GameObject shibaiInfo;
	public bool lose;
	
	
	//----------------战神礼包|神级变强礼包
	public GameObject zhanshenButton;
	public GameObject bianqiangButton;
	
	public static LoseScript Instance {
		get
		{ 
			if ( _instance == null )
			{
				_instance = FindObjectOfType<LoseScript>();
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
	lose=true;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	public void OpenShibai(){
	
		// Because lose is set true just below, a second call after a revive shows the failure
		// panel.
		if(!lose){
			FuhuoScript.Instance.OpenFuhuo();
		}else{
			shibaiPanel.SetActive(true);
		}
		
		lose=true;
		
		
		
		
		Invoke("showInfo",1);
		
		//---------------------------商店开启--升级满后开启-----------------------
		if(GameData.Instance.ui_jindu>=200)
		{
			// Once ui_jindu reaches 200, the war-god button shows only when zhanshenlibao is 0 or
			// less, and bianqiangButton is left as it was.
			if(GameData.zhanshenlibao>0)
			{
			//--战神礼包开启--当战神礼包为0次时开启--
				zhanshenButton.SetActive(false);
			}else{
				zhanshenButton.SetActive(true);
			}
		
		}else{
		    zhanshenButton.SetActive(false);
			bianqiangButton.SetActive(false);
		
		}
	
	}
	public void CloseShibai(){
		shibaiPanel.SetActive(false);
	
	}
	
	void showInfo()
	{
		
		shibaiInfo.SetActive(true);
	
	}
}
