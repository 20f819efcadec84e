/*
 * Shared lobby UI controller reached through Shop.Instance. It shows the waiting spinners, the
 * disconnect and fake-reconnect prompts, the settings tabs and the shop. The shop has three tabs:
 * tab 0 is gift packs, tab 1 is gold and tab 2 is diamonds. Buying an item with currency records a
 * BuyQovdInfo in BagManage and updates the wallet and bag locally. Pending records are uploaded
 * later through buyShangchuan, on tab switches, low-balance prompts and shop close.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using LitJson;
using System.Collections.Generic;

public class Shop : MonoBehaviour
{
	public  Transform parent;
	public  GameObject shopPlane;
	public  Toggle[] button;
	public  GameObject[] buttonGuangxiao;
	/// <summary>
	/// Current shop tab, 0 to 2, used by setShopBiaoqian to ignore clicks on the tab already shown.
	/// </summary>
	private int 	   shopID;

	public  GameObject libaoPlane;
	public  Text[]     itemPrice;
	public  Text[]	   itemNum;
	public	GameObject goldPlane;
	public	GameObject diamondPlane;

	public  GameObject shezhiPlane;
	public	Toggle[]   shezhiButton;
	public	GameObject xitongPlane;
	public	GameObject helpPlane;
	public	GameObject aboutPlane;
	public	GameObject[] yinyueOnOff;
	public	GameObject[] yinxiaoOnOff;
	public	GameObject[] zhendongOnOff;
	private int 	   shezhiID;

	public	GameObject duanxianPlane;
	public	Text	   duanxianText;

	public	GameObject chonglianPlane;
	private static Shop _instance;

	/// <summary>
	/// Spinner frame counter shared by all three spinner loops, so a new spinner resumes from
	/// wherever the last one stopped.
	/// </summary>
	private int index = 0;
	public	Sprite[]   dengdaiSprite;
	public	Image 	   dengdai;
	public	GameObject dengdaiPlane;

	public	Image 	   dengdaiPipei;
	public	GameObject dengdaiPlanePipei;

	/// <summary>
	/// Count of reconnect attempts so far; once it reaches 3, quedingJiaChonglian1 shows the
	/// disconnect panel instead of another retry prompt.
	/// </summary>
	private int chonglianNum = 0;

	/// <summary>
	/// Item clicked in buyItem, read by buyItemOK to choose its tip; -1 means no pending purchase,
	/// and buyItemOK then returns without effect.
	/// </summary>
	private int buyItemID = -1;
	
	public static Shop Instance
	{ get { if (_instance == null) { _instance = new Shop(); } return Shop._instance; } }
	public void Awake() { _instance = this; }

	void Start ()
	{

	}

	void Update ()
	{

	}

	public void openDengdaiPipei()
	{
		// The guard stops a second spinner coroutine from starting while one is already running.
		if (dengdaiPlanePipei.activeSelf) 
		{
			return;
		}
		dengdaiPlanePipei.SetActive(true);
		// The animated child stays hidden for the first 2 seconds, so short waits show only the
		// blocking panel.
		dengdaiPlanePipei.transform.GetChild (0).gameObject.SetActive (false);
		StartCoroutine(openDengdaiPipei1());
	}
	
	IEnumerator openDengdaiPipei1()
	{
		yield return new WaitForSeconds (2f);
		dengdaiPlanePipei.transform.GetChild (0).gameObject.SetActive (true);
		while (true) 
		{
			yield return new WaitForSeconds (0.1f);
			dengdaiPipei.sprite = dengdaiSprite [index];
			index++;
			if(index >= dengdaiSprite.Length-1)
			{
				index = 0;
			}
			// The loop ends only after the panel is deactivated, for example by closeDengdaiPipei,
			// checked once per 0.1 second frame.
			if(dengdaiPlanePipei.activeSelf == false)
			{
				break;
			}
		}
	}
	
	public void closeDengdaiPipei(int type)
	{
		dengdaiPlanePipei.SetActive (false);
		// Type 0 closes silently; type 1 also shows a network-error tip. Other values only hide
		// the panel.
		switch (type) 
		{
		case 0:
		{
			break;
		}
		case 1:	//网络异常
		{
			MyTips.Instance.openTips(parent,"网络异常");
			break;
		}
		}
	}

	/// <summary>
	/// Same flow as openDengdaiPipei but on the general waiting panel, also used by closeDengdai
	/// and the reconnect loop.
	/// </summary>
	public void openDengdai()
	{
		if(dengdaiPlane.activeSelf)
		{
			return;
		}
		dengdaiPlane.SetActive (true);
		dengdaiPlane.transform.GetChild (0).gameObject.SetActive (false);
		StartCoroutine(openDengdai1());
	}
	
	IEnumerator openDengdai1()
	{
		yield return new WaitForSeconds (2f);
		dengdaiPlane.transform.GetChild (0).gameObject.SetActive (true);
		while (true) 
		{
			yield return new WaitForSeconds (0.1f);
			dengdai.sprite = dengdaiSprite [index];
			index++;
			if(index >= dengdaiSprite.Length-1)
			{
				index = 0;
			}
			if(dengdaiPlane.activeSelf == false)
			{
				break;
			}
		}
	}
	
	public void closeDengdai(int type)
	{
		dengdaiPlane.SetActive (false);
		switch (type) 
		{
		case 0:
		{
			break;
		}
		case 1:	//网络异常
		{
			MyTips.Instance.openTips(parent,"网络异常");
			break;
		}
		}
	}

	/// <summary>
	/// Hides the spinner and shows the given text as a tip, for callers with their own message.
	/// </summary>
	public void closeDengdai(string text)
	{
		dengdaiPlane.SetActive (false);
		MyTips.Instance.openTips(parent,text);
	}

	public void openDuanxian(int type=0)
	{
		duanxianPlane.SetActive (true);
		if (type == 0) 
		{
			// Type 0 (the default) shows the re-login text; any other type shows the idle-timeout
			// text.
			duanxianText.text = "已断线，请返回重新登陆";
		}
		else
		{
			duanxianText.text = "长时间无操作，已从服务器断开。";
		}
	}

	public void duanxianfanhui()
	{
		Music.Instance().playSound("SureButton");
		// Starts loading StartHUD before hiding the panel; the player returns to the start scene
		// to log in again.
		LoadLevel.loadNewLevel(LoadLevel.SceneName.StartHUD.ToString());
		duanxianPlane.SetActive (false);
	}

	/// <summary>
	/// Shows the retry prompt and hides the spinner, storing how many attempts have happened so
	/// far.
	/// </summary>
	public void openJiaChonglian(int num)
	{
		chonglianNum = num;
		chonglianPlane.SetActive (true);
		dengdaiPlane.SetActive (false);
	}

	public void quedingJiaChonglian()
	{
		StartCoroutine (quedingJiaChonglian1());
	}

	/// <summary>
	/// Shows the spinner for 50 ticks of 0.1 seconds, about 5 seconds, then counts one attempt.
	/// Starting from openJiaChonglian(0), attempts 1 and 2 reopen the prompt, and attempt 3 opens
	/// the disconnect panel.
	/// </summary>
	public IEnumerator quedingJiaChonglian1()
	{
		chonglianPlane.SetActive (false);
		dengdaiPlane.SetActive (true);
		// The animated child is shown at once here, unlike openDengdai, which waits 2 seconds
		// first.
		dengdaiPlane.transform.GetChild (0).gameObject.SetActive (true);
		int oldChonglianNum = 0;
		while (true) 
		{
			yield return new WaitForSeconds (0.1f);
			dengdai.sprite = dengdaiSprite [index];
			index++;
			oldChonglianNum++;
			if(index >= dengdaiSprite.Length-1)
			{
				index = 0;
			}
			if(oldChonglianNum >= 50)
			{
				dengdaiPlane.SetActive(false);
				chonglianNum++;
				if(chonglianNum < 3)
				{
					openJiaChonglian(chonglianNum);
				}
				else
				{
					openDuanxian();
				}
				break;
			}
		}
	}

	/// <summary>
	/// id 0 is system, 1 is help, and anything else is about. Each branch activates its sub-panel
	/// and sets the three tab toggles so only the matching one is on.
	/// </summary>
	public void openShezhi(int id)
	{
		shezhiID = id;
		if (id == 0)  	//系统
		{
			shezhiPlane.SetActive (true);
			xitongPlane.SetActive (true);
			shezhiButton [0].isOn = true;
			shezhiButton [1].isOn = false;
			shezhiButton [2].isOn = false;

			// For each setting, element 0 of its OnOff pair is shown when the GameData value is 0,
			// otherwise element 1.
			if (GameData.yinyue == 0)
			{
				yinyueOnOff[0].SetActive(true);
				yinyueOnOff[1].SetActive(false);
			}
			else
			{
				yinyueOnOff[0].SetActive(false);
				yinyueOnOff[1].SetActive(true);
			}

			if (GameData.yinxiao == 0)
			{
				yinxiaoOnOff[0].SetActive(true);
				yinxiaoOnOff[1].SetActive(false);
			}
			else
			{
				yinxiaoOnOff[0].SetActive(false);
				yinxiaoOnOff[1].SetActive(true);
			}

			if (GameData.zhendong == 0)
			{
				zhendongOnOff[0].SetActive(true);
				zhendongOnOff[1].SetActive(false);
			}
			else
			{
				zhendongOnOff[0].SetActive(false);
				zhendongOnOff[1].SetActive(true);
			}
		} 
		else if (id == 1) //帮助
		{
			shezhiPlane.SetActive (true);
			helpPlane.SetActive (true);
			shezhiButton [0].isOn = false;
			shezhiButton [1].isOn = true;
			shezhiButton [2].isOn = false;
		} 
		else  //关于
		{
			shezhiPlane.SetActive (true);
			aboutPlane.SetActive (true);
			shezhiButton [0].isOn = false;
			shezhiButton [1].isOn = false;
			shezhiButton [2].isOn = true;
		}
	}

	/// <summary>
	/// Ignores a click on the tab already selected, so the click sound plays only on a real change.
	/// </summary>
	public void setShezhiBiaoqian(int id)
	{
		if (shezhiID == id) 
		{
			return;
		}		
		shezhiID = id;
		Music.Instance().playSound("SureButton");
	}

	/// <summary>
	/// GameData flips the stored value; the on/off icons are then redrawn from the new value using
	/// the same 0-means-on rule as openShezhi.
	/// </summary>
	public void setYinyue()
	{
		Music.Instance ().playSound ("SureButton");
		GameData.setYinyue ();
		if (GameData.yinyue == 0) 
		{
			yinyueOnOff[0].SetActive(true);
			yinyueOnOff[1].SetActive(false);
		}
		else 
		{
			yinyueOnOff[0].SetActive(false);
			yinyueOnOff[1].SetActive(true);
		}
	}

	public void setYinxiao()
	{
		Music.Instance ().playSound ("SureButton");
		GameData.setYinxiao ();
		if (GameData.yinxiao == 0) 
		{
			yinxiaoOnOff[0].SetActive(true);
			yinxiaoOnOff[1].SetActive(false);
		}
		else 
		{
			yinxiaoOnOff[0].SetActive(false);
			yinxiaoOnOff[1].SetActive(true);
		}
	}	

	public void setZhendong()
	{
		Music.Instance ().playSound ("SureButton");
		GameData.setZhendong ();
		if (GameData.zhendong == 0) 
		{
			zhendongOnOff[0].SetActive(true);
			zhendongOnOff[1].SetActive(false);
		}
		else 
		{
			zhendongOnOff[0].SetActive(false);
			zhendongOnOff[1].SetActive(true);
		}
	}	


	/// <summary>
	/// Refreshes every price and owned count, then opens a tab. The id here maps to tab numbers
	/// differently: id 0 opens gold (tab 1), id 1 opens diamonds (tab 2), and any other id opens
	/// gift packs (tab 0).
	/// </summary>
	public void openShop(int id)
	{
		for (int a=0;a<itemNum.Length;a++) 
		{
			itemPrice [a].text = GameData.Instance.itemObj.dataArray [a].Price.ToString ();
			GameData.setItemNum(itemNum[a],a);
		}
		// Example: openShop(0) sets shopID to 1, so a later setShopBiaoqian(1) is ignored as the
		// current tab.
		shopID = (id == 0) ? 1 : (id == 1) ? 2 : 0;
		if (id == 0)
		{
			shopPlane.SetActive(true);
			goldPlane.SetActive(true);

			button[0].isOn = false;
			button[2].isOn = false;
			button[1].isOn = true;
			for(int a=0;a<buttonGuangxiao.Length;a++)
			{
				buttonGuangxiao[a].SetActive(false);
			}
			buttonGuangxiao[1].SetActive(true);

			// Each of the four item slots is reset to its start Y and then slides in after its own
			// delay, giving a staggered entrance.
			for(int a=0;a<4;a++)
			{
				goldPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().initY();
				StartCoroutine(goldPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().moveY());
			}
		}
		else if (id == 1)
		{
			shopPlane.SetActive(true);
			diamondPlane.SetActive(true);

			button[0].isOn = false;
			button[1].isOn = false;
			button[2].isOn = true;
			for(int a=0;a<buttonGuangxiao.Length;a++)
			{
				buttonGuangxiao[a].SetActive(false);
			}
			buttonGuangxiao[2].SetActive(true);
			
			for(int a=0;a<4;a++)
			{
				diamondPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().initY();
				StartCoroutine(diamondPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().moveY());
			}
		}
		else
		{
			// Clearing the pending item means a later buyItemOK will not show a stale tip.
			buyItemID=-1;
			shopPlane.SetActive(true);
			libaoPlane.SetActive(true);

			button[1].isOn = false;
			button[2].isOn = false;
			button[0].isOn = true;
			for(int a=0;a<buttonGuangxiao.Length;a++)
			{
				buttonGuangxiao[a].SetActive(false);
			}
			buttonGuangxiao[0].SetActive(true);
			
			for(int a=0;a<5;a++)
			{
				// Gift-pack entries sit five levels deep; each one slides in horizontally instead
				// of vertically.
				libaoPlane.transform.GetChild(0).GetChild(0).GetChild(a).GetChild(0).GetComponent<shopItemMoveScript>().initX();
				StartCoroutine(libaoPlane.transform.GetChild(0).GetChild(0).GetChild(a).GetChild(0).GetComponent<shopItemMoveScript>().moveX());
			}

		
			for(int a=0;a<itemNum.Length;a++)
			{
				GameData.setItemNum(itemNum[a],a);
			}
		}
	}
	
	/// <summary>
	/// Switching tabs resets and replays the slide-in for the new tab, then uploads any pending
	/// purchase records.
	/// </summary>
	public void setShopBiaoqian(int id)
	{
		if (shopID == id) 
		{
			return;
		}		
		shopID = id;
		Music.Instance().playSound("SureButton");
		for(int a=0;a<buttonGuangxiao.Length;a++)
		{
			buttonGuangxiao[a].SetActive(false);
		}
		// id indexes buttonGuangxiao directly, so it must be 0 to 2, the same tab numbers stored
		// in shopID.
		buttonGuangxiao[id].SetActive(true);

		if(id == 0)
		{
			for(int a=0;a<5;a++)
			{
				libaoPlane.transform.GetChild(0).GetChild(0).GetChild(a).GetChild(0).GetComponent<shopItemMoveScript>().initX();
				StartCoroutine(libaoPlane.transform.GetChild(0).GetChild(0).GetChild(a).GetChild(0).GetComponent<shopItemMoveScript>().moveX());
			}
		}
		else if(id == 1)
		{
			for(int a=0;a<4;a++)
			{
				goldPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().initY();
				StartCoroutine(goldPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().moveY());
			}
		}
		else if(id == 2)
		{
			for(int a=0;a<4;a++)
			{
				diamondPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().initY();
				StartCoroutine(diamondPlane.transform.GetChild(a).GetComponent<shopItemMoveScript>().moveY());
			}
		}
		buyShangchuan();
	}

	/// <summary>
	/// Routes by item id. Id 5 goes to SDK billing as product 10. Ids 0 to 2 are paid in gold and
	/// any other id in diamonds. Both currency paths deduct the price, add one expCard to the bag,
	/// and record the purchase.
	/// </summary>
	public void buyItem(int id)
	{
		Music.Instance().playSound("SureButton");
		buyItemID = id;
		if(id == 5)
		{
            TalkingDataControl.OnEvent(18, 17, 1);
            SdkControl.onBilling(10);
		}
		else if(id < 3)
		{
			// The balance is checked against the configured price. If it is too low, pending
			// records are uploaded and the gold purchase screen opens instead.
			if(GameData.gold >= GameData.Instance.itemObj.dataArray[id].Price)
			{
				// First argument 0 marks a gold purchase; the diamond path passes 1.
				BuyQovdInfo info = new BuyQovdInfo(0,GameData.Instance.itemObj.dataArray[id].Price,4,id);
				if(BagManage.Instant.hasQovdInfo(info.qovdId))
				{
					BagManage.Instant.AlterBuyQovdInfoDict(info,1);
					// The price is passed negated, so setGold receives a signed change rather than
					// a new total.
					Gold.Instance.setGold(-GameData.Instance.itemObj.dataArray[id].Price);
					BagManage.Instant.toupieBag.tl_expCard[id].num +=1;
					buyItemOK();
				}
				else
				{
					// When no record exists yet for this id, pending records are uploaded first,
					// before the new one is added.
					buyShangchuan();
					BagManage.Instant.AlterBuyQovdInfoDict(info,1);
					Gold.Instance.setGold(-GameData.Instance.itemObj.dataArray[id].Price);
					BagManage.Instant.toupieBag.tl_expCard[id].num +=1;
					buyItemOK();
				}
			}
			else
			{
				buyShangchuan();
				GameData.openGold();
			}
		}
		else
		{
			if(GameData.diamond >= GameData.Instance.itemObj.dataArray[id].Price)
			{
				BuyQovdInfo info = new BuyQovdInfo(1,GameData.Instance.itemObj.dataArray[id].Price,4,id);
				if(BagManage.Instant.hasQovdInfo(info.qovdId))
				{
					BagManage.Instant.AlterBuyQovdInfoDict(info,1);
					Diamond.Instance.setDiamond(-GameData.Instance.itemObj.dataArray[id].Price);
					BagManage.Instant.toupieBag.tl_expCard[id].num +=1;
					buyItemOK();
				}
				else
				{
					buyShangchuan();
					BagManage.Instant.AlterBuyQovdInfoDict(info,1);
					Diamond.Instance.setDiamond(-GameData.Instance.itemObj.dataArray[id].Price);
					BagManage.Instant.toupieBag.tl_expCard[id].num +=1;
					buyItemOK();
				}
			}
			else
			{
				buyShangchuan();
				GameData.openDiamond();
			}
		}
	}

	/// <summary>
	/// Shows the tip for items 0 to 4. Other ids get no tip but still refresh the counts. The lobby
	/// red dot is updated only while the lobby is loaded.
	/// </summary>
	public void buyItemOK()
	{
		if (buyItemID < 0)
			return;
		switch(buyItemID)
		{
		case 0:
		{
			MyTips.Instance.openTips(parent,"小经验卷+1");
			break;
		}
		case 1:
		{
			MyTips.Instance.openTips(parent,"中经验卷+1");
			break;
		}
		case 2:
		{
			MyTips.Instance.openTips(parent,"大经验卷+1");
			break;
		}
		case 3:
		{
			MyTips.Instance.openTips(parent,"一级进阶卡+1");
			break;
		}
		case 4:
		{
			MyTips.Instance.openTips(parent,"二级进阶卡+1");
			break;
		}
		}
		
		updateItemNum();
		if(LobbyHUDControl.Instance!=null)
		{
			tuoluolingjianScript.Instance.setTuoluoUpHongdian();
		}
	}

	/// <summary>
	/// Writes each owned count into the shop labels and, when the lobby exists, into its matching
	/// labels. Indexes past the lobby array are skipped.
	/// </summary>
	public void updateItemNum()
	{
		for(int a=0;a<itemNum.Length;a++)
		{
			GameData.setItemNum(itemNum[a],a);
			if(LobbyHUDControl.Instance !=null)
			{
				if(a>=tuoluolingjianScript.Instance.itemNum.Length) continue;
				GameData.setItemNum(tuoluolingjianScript.Instance.itemNum[a],a);
			}
		}
	}

	/// <summary>
	/// Starts one upload per record in buyQovdInfoDict. The coroutines are started on MyHttp's own
	/// behaviour, so they keep running if the shop object is disabled.
	/// </summary>
	public void buyShangchuan()
	{
		foreach(KeyValuePair<string,BuyQovdInfo> kvp in BagManage.Instant.buyQovdInfoDict)
		{
			MyHttp.Instance.StartCoroutine(MyHttp.Instance.GetBuyTuopieChipCach(LoginManage.Instant.suid,kvp.Value));
		}
	}

	/// <summary>
	/// Hides all panels, uploads pending records, then brings the lobby UI back in if the lobby
	/// exists.
	/// </summary>
	public void closeShop(int id)
	{

		Music.Instance().playSound("CloseButton");
		closeShop1();
		buyShangchuan();
		if(LobbyHUDControl.Instance!=null)
		{
			LobbyHUDControl.Instance.uiCome();
		}
	}

	public void closeShop1()
	{
		// Resetting buyItemID here keeps a late buyItemOK from showing a tip after the shop
		// closes.
		buyItemID = -1;
		shopPlane.SetActive(false);
		shezhiPlane.SetActive(false);
		libaoPlane.SetActive(false);
		goldPlane.SetActive(false);
		diamondPlane.SetActive(false);
		xitongPlane.SetActive (false);
		helpPlane.SetActive (false);
		aboutPlane.SetActive (false);
	}

	/// <summary>
	/// Gold packs use the tab index as the billing id directly, while diamond packs are offset by
	/// 4.
	/// </summary>
	public void buyGold(int id)
	{
		SdkControl.onBilling (id);
		Music.Instance ().playSound ("SureButton");		

	}

	public void buyDiamond(int id)
	{
		Music.Instance().playSound("SureButton");
		// Example: diamond pack 0 bills as product 4, so the two ranges do not overlap for ids 0
		// to 3.
		SdkControl.onBilling (id + 4);
	}

	/// <summary>
	/// Reports the configured gold amount for pack id to the server after billing succeeds.
	/// </summary>
	public void buyGoldOK(int id)
	{
		StartCoroutine(MyHttp.Instance.BuyQovd(LoginManage.Instant.suid,0,GameData.Instance.goldObj.dataArray[id].Num));
	}
	
	/// <summary>
	/// num is the new total from the server; the tip and the wallet change use the difference.
	/// Example: gold 100 and num 250 show +150 and pass 150 to setGold, then save.
	/// </summary>
	public void showUpDataGold(int num)
	{
		MyTips.Instance.openTips (parent, "金币+" + (num - GameData.gold));
		Gold.Instance.setGold (num - GameData.gold);
		SaveData.save ();
	}


	public void buyDiamondOK(int id)
	{
		Debug.Log ("买钻石");
		StartCoroutine(MyHttp.Instance.BuyQovd(LoginManage.Instant.suid,1,GameData.Instance.diamondObj.dataArray[id].Num));
	}

	/// <summary>
	/// Same difference-based update as showUpDataGold, applied to diamonds.
	/// </summary>
	public void showUpDataDiamond(int num)
	{
		MyTips.Instance.openTips (parent, "钻石+" + (num - GameData.diamond));
		Diamond.Instance.setDiamond (num - GameData.diamond);
		SaveData.save ();
	}

}
