/*
 * Runs a timed gold-grab minigame. openGold resets the counters, shows the intro state and spins
 * the pointer one full turn over 5 seconds, calling goldTimeEnd when it finishes. Each qiangjinbi
 * tap adds 50 gold. If Update sees the taps reach 1.5 times the elapsed SaveData.miao seconds, it
 * ends the round early in purchase mode. buyGold then either credits the grabbed gold or starts
 * billing, and closeGold returns to the win or lose screen.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class QiangjinbiScript : MonoBehaviour
{
	private static  QiangjinbiScript _instance;

	public GameObject goldPanel;
	public GameObject goldClose;
	public GameObject goldStr1;
	public GameObject goldStr2;
	public GameObject goldStr3;
	public GameObject goldLingqu;
	public GameObject goldQueding;
	public Image zhizhen;
	public Text goldNumText;
	public int goldNum;
	
	public GameObject goldPrice; //确定按钮下的钻石数量
	//----------增加------
	private int miao;
	private int dianjicishu;
	
	public ParticleSystem baojinbi;
	
	private int endType;//0表示领取，1表示买金币
	
	public static  QiangjinbiScript Instance {
		get
		{ 
			if ( _instance == null )
			{
				_instance = FindObjectOfType<QiangjinbiScript>();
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
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		//对应时间内的点击次数达到秒数的1.5倍
		if(goldPanel.activeSelf&&!goldClose.activeSelf&&SaveData.miao>miao&&dianjicishu>=(SaveData.miao-miao)*1.5f)
		{
			endType=1;
			goldTimeEnd();
		}
	}

	public void openGold()
	{
		miao=SaveData.miao;
		dianjicishu=0;
		endType=0;
		
		goldPanel.SetActive(true);
		
		goldClose.SetActive(false);
		
		goldStr1.SetActive(true);
		goldStr2.SetActive(false);
		goldStr3.SetActive(false);
		
		goldLingqu.SetActive(true);
		goldQueding.SetActive(false);
		goldPrice.SetActive(false);
		
		goldNum=0;
		goldNumText.text="x"+0;
		
		if(!goldClose.activeSelf)
		{
			//------开始倒计时------5秒后结束--
			zhizhen.transform.DOLocalRotate(new Vector3(0,0,-360.0f), 5.0f, RotateMode.FastBeyond360).OnComplete(goldTimeEnd);
		}
		
	}
	
	public void qiangjinbi()
	{
		goldNum+=50;
		goldNumText.text="x"+goldNum;
		dianjicishu++;
		baojinbi.Play();
	}
	
	void goldTimeEnd()
	{
		//显示金币数量，开启确定按钮
		
		if(endType==0)
		{
			goldClose.SetActive(true);
			
			goldStr1.SetActive(false);
			goldStr2.SetActive(true);
			
			goldLingqu.SetActive(false);
			goldQueding.SetActive(true);
			goldNumText.text="x"+goldNum;
			
		 }else{
		   //买金币时
			goldClose.SetActive(true);
			
			goldStr1.SetActive(false);
			goldStr3.SetActive(true);
			
			goldLingqu.SetActive(false);
			goldQueding.SetActive(true);
			goldPrice.SetActive(true);
			
			// Purchase mode shows a fixed amount instead of the grabbed total.
			goldNumText.text="x"+36000;
		}
	}
	
	public void buyGold()
	{
		if(endType==0)
		{
		//------给玩家加金币-----
		GameData.gold+=goldNum;
		MyTips.Instance.openTips("金币+"+goldNum);
		closeGold();
		}else{

		
         //-------买金币----
		SdkControl.onBilling(3);
		
		}
	}
	
	public void closeGold()
	{
		goldPanel.SetActive(false);
		// A win takes priority, and the lose screen opens only when no win is set.
		if(WinScript.Instance.win)
		{
			WinScript.Instance.OpenShengli();
		}else if(LoseScript.Instance.lose){

			LoseScript.Instance.OpenShibai();
		}
		
	}
}
