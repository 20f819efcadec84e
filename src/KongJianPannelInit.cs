/*
 * Fills a zone panel with three generated lists: honor slots under YouXiRongYu, gyro slots under
 * TuoLuo and message rows under HaoYouLiuYan. Each list is rebuilt from ZoneManager data by
 * clearing its container and instantiating one prefab per entry. setType must run before the
 * updata methods, because the stored type decides whether the owner's controls (add and buy rows,
 * claim buttons) appear: 0 shows them, and any other value hides them and titles the panel with a
 * friend's name. Static fields carry the chosen honor slot and the picker window between this
 * panel, the row scripts and the picker list.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using LitJson;
public class KongJianPannelInit : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so scripts that reach the panel through it (the honor picker reads rongyuIcon
	/// this way) only work once this component has started; a second panel overwrites it.
	/// </summary>
	public static KongJianPannelInit Instance;
	/// <summary>
	/// Indexed directly by honor type, so it needs one sprite for every type value that can arrive
	/// in honor data.
	/// </summary>
	public Sprite[] rongyuIcon;
	/// <summary>
	/// 0 for the player's own view, anything else for a visited view; read by every updata method
	/// and by addRongyu.
	/// </summary>
	private int type;
	public Transform YouXiRongYu;
	public Transform TuoLuo;
	public Transform HaoYouLiuYan;
	public GameObject yijianlingqu;
	public GameObject yilingqu;
	public GameObject lingqu;
	public Text lingquNum;
	public GameObject qiangguangle;
	public static int zhanshiID = 0;
	public static bool tuoluozhanshiliebiao = false;
	public static GameObject tuoluozhanshiliebiaoObj;
	/// <summary>
	/// Slot index stored by YouXiRongYu_OBJ_Script.zhanshi; RongyuZhanShiLieBiaoScript.xuanzhong
	/// sends the picked honor for this slot.
	/// </summary>
	public static int rongyuZhanshiID = 0;
	/// <summary>
	/// Set true when an honor is picked in the list and cleared again by the list's confirm
	/// handler.
	/// </summary>
	public static bool rongyuzhanshiliebiao = false;
	/// <summary>
	/// The picker window opened by zhanshi; zhanshirongyuObjScript reaches the list script through
	/// it, so it must be set before any list entry is clicked.
	/// </summary>
	public static GameObject rongyuzhanshiliebiaoObj;
	public GameObject shouchongButton;
	public GameObject zhanshenButton;
	/// <summary>
	/// Holds the last window opened by openJianglixiaoxi.
	/// </summary>
	public GameObject zengsongkuang;

	void Start()
	{
		Instance = this;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void setType(int type)
	{
		// Stored first so that later updata calls render for the same view.
		this.type = type;
		//type=1 好友
		if (GameData.shouchonglibao > 0 || type > 0)
		{
			shouchongButton.SetActive(false);
		}
		if (GameData.zhanshenlibao > 0 || type > 0)
		{
			zhanshenButton.SetActive(false);
		}
		// Child 1 of the panel holds a title text at index 5 and four controls at indexes 1 to 4;
		// the own view hides the title and shows the four, and a visited view does the opposite.
		if (type == 0)
		{
			transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
			for (int a = 0; a < 4; a++)
			{
				transform.GetChild(1).GetChild(a + 1).gameObject.SetActive(true);
			}
		}
		else
		{
			transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
			// LobbyHUDControl.kongjianID must be a valid index into the friend list when a visited
			// view is set up; a fixed suffix string is appended to the friend's name.
			transform.GetChild(1).GetChild(5).GetComponent<Text>().text = FriendManager.Instant.getFriendList()[LobbyHUDControl.kongjianID].name + "的空间";
			for (int a = 0; a < 4; a++)
			{
				transform.GetChild(1).GetChild(a + 1).gameObject.SetActive(false);
			}
		}
	}

	public void updataRongyu()
	{
		// Destroy takes effect at the end of the frame, so childCount and the indexes stay fixed
		// while this loop runs and every old row is removed.
		for (int a = 0; a < YouXiRongYu.childCount; a++)
		{
			Destroy(YouXiRongYu.GetChild(a).gameObject);
		}
		// One row per unlocked slot, using honorWall entries 0 to wallMax-1; a null entry becomes
		// an empty slot.
		for (int a = 0; a < ZoneManager.Instant.zonehonorWall.wallMax; a++)
		{
			addRongyu(ZoneManager.Instant.zonehonorWall.honorWall[a], a);
		}
		if (type == 0)
		{
			// Own view only: an extra row whose id equals wallMax, which addRongyu turns into the
			// buy-slot row.
			addRongyu(null, ZoneManager.Instant.zonehonorWall.wallMax);
		}
	}

	/// <summary>
	/// Builds one honor row named by its index, which YouXiRongYu_OBJ_Script later parses back as
	/// its slot id. There are three layouts: a filled slot (id below wallMax, data present), an
	/// empty slot (data null) and the buy row (id at or past wallMax).
	/// </summary>
	private void addRongyu(ZonehonorWall.Honor data, int id)
	{
		GameObject YouXiRongYu_OBJ = Instantiate(Resources.Load("Prefabs/UI/kongjian/YouXiRongYu_OBJ")) as GameObject;
		YouXiRongYu_OBJ.transform.SetParent(YouXiRongYu);
		YouXiRongYu_OBJ.transform.rectTransform().localPosition = Vector3.zero;
		YouXiRongYu_OBJ.transform.rectTransform().localScale = Vector3.one;
		YouXiRongYu_OBJ.name = id.ToString();
		if (id < ZoneManager.Instant.zonehonorWall.wallMax)
		{
			if (data != null)
			{
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = rongyuIcon[data.type];
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = data.time + "获得";
				// Child 3 of a filled slot is shown only in the own view.
				if (type == 0)
				{
					YouXiRongYu_OBJ.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
				}
				else
				{
					YouXiRongYu_OBJ.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
				}
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
				// Linear search of the chengjiu table for the entry with the same type and id. The
				// first match supplies the description and the name sprite; with no match, both
				// keep their prefab defaults.
				for (int a = 0; a < GameData.Instance.chengjiuObj.dataArray.Length; a++)
				{
					if (GameData.Instance.chengjiuObj.dataArray[a].Type == data.type && GameData.Instance.chengjiuObj.dataArray[a].Id == data.id)
					{
						YouXiRongYu_OBJ.transform.GetChild(1).GetComponent<Text>().text = GameData.Instance.chengjiuObj.dataArray[a].Info;
						// Type 0 uses the fixed chengjiuName entry 18, and any other type t uses
						// entry t-1, so type 3 maps to sprite 2.
						if (data.type != 0)
						{
							YouXiRongYu_OBJ.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[data.type - 1];
						}
						else
						{
							YouXiRongYu_OBJ.transform.GetChild(0).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.chengjiuName[18];
						}
						break;
					}
				}
			}
			else
			{
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(2).gameObject.SetActive(false);
				YouXiRongYu_OBJ.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
				// Child 4 is shown for empty slots only in the own view.
				if (type == 0)
				{
					YouXiRongYu_OBJ.transform.GetChild(0).GetChild(4).gameObject.SetActive(true);
				}
				else
				{
					YouXiRongYu_OBJ.transform.GetChild(0).GetChild(4).gameObject.SetActive(false);
				}
				YouXiRongYu_OBJ.transform.GetChild(1).gameObject.SetActive(false);
			}
		}
		else
		{
			YouXiRongYu_OBJ.transform.GetChild(0).gameObject.SetActive(false);
			YouXiRongYu_OBJ.transform.GetChild(1).gameObject.SetActive(false);
			YouXiRongYu_OBJ.transform.GetChild(2).gameObject.SetActive(true);
			// The price text is wallMax times 10, so with 4 slots it reads 40, the same amount
			// YouXiRongYu_OBJ_Script.buy checks against diamonds.
			YouXiRongYu_OBJ.transform.GetChild(2).GetChild(0).GetChild(1).GetComponent<Text>().text = (ZoneManager.Instant.zonehonorWall.wallMax * 10).ToString();
		}
	}

	public void updataTuoluo()
	{
		for (int a = 0; a < TuoLuo.childCount; a++)
		{
			Destroy(TuoLuo.GetChild(a).gameObject);
		}
		int num = 0;
		// With 3 entries, the own view builds 4 rows (indexes 0 to 3), and row 3 becomes the buy
		// row; a visited view builds only 3.
		if (type == 0)
		{
			num = ZoneManager.Instant.zoneGyroWall.getHasGyro().Length + 1;
		}
		else
		{
			num = ZoneManager.Instant.zoneGyroWall.getHasGyro().Length;
		}
		for (int a = 0; a < num; a++)
		{
			GameObject TuoLuoLieBiao_OBJ = Instantiate(Resources.Load("Prefabs/UI/kongjian/TuoLuoLieBiao_OBJ")) as GameObject;
			TuoLuoLieBiao_OBJ.transform.SetParent(TuoLuo);
			TuoLuoLieBiao_OBJ.transform.rectTransform().localPosition = Vector3.zero;
			TuoLuoLieBiao_OBJ.transform.rectTransform().localScale = Vector3.one;
			TuoLuoLieBiao_OBJ.name = a.ToString();
			if (a < ZoneManager.Instant.zoneGyroWall.getHasGyro().Length)
			{
				// Entries above -1 are filled slots whose details come from getGyroWall at the
				// same index; -1 or lower is an empty slot.
				if (ZoneManager.Instant.zoneGyroWall.getHasGyro()[a] > -1)
				{
					ToupieData data = ZoneManager.Instant.zoneGyroWall.getGyroWall()[a];
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(3).gameObject.SetActive(true);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(5).gameObject.SetActive(true);
					// Five star images per row: child 4 uses xingxing_Da[advance] and child 5 uses
					// xingxing_Da[advance+3], with only the first gyrolevel stars of child 5
					// shown; gyrolevel 2 shows stars 0 and 1.
					for (int b = 0; b < 5; b++)
					{
						TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(4).GetChild(b).GetComponent<Image>().sprite = GameData.Instance.xingxing_Da[data.advance];
						TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(5).GetChild(b).GetComponent<Image>().sprite = GameData.Instance.xingxing_Da[data.advance + 3];
						TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(5).GetChild(b).gameObject.SetActive(false);
						if (b < data.gyrolevel)
						{
							TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(5).GetChild(b).gameObject.SetActive(true);
						}
					}
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).gameObject.SetActive(true);
					// skinData is read in reverse: index 3 feeds the first image and index 0 the
					// last.
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.jianSprite[data.skinData[3]];
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.zuoSprite[data.skinData[2]];
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).GetChild(2).GetComponent<Image>().sprite = GameData.Instance.kuiSprite[data.skinData[1]];
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).GetChild(3).GetComponent<Image>().sprite = GameData.Instance.xinSprite[data.skinData[0]];
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(8).gameObject.SetActive(true);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(9).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = data.gyroName;
				}
				else
				{
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(3).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(6).gameObject.SetActive(true);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(7).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(9).gameObject.SetActive(true);
				}
				// Only type 1 hides children 8 and 9, overriding the choice made above for both
				// filled and empty slots.
				if (type == 1)
				{
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(8).gameObject.SetActive(false);
					TuoLuoLieBiao_OBJ.transform.GetChild(0).GetChild(9).gameObject.SetActive(false);
				}
			}
			else
			{
				TuoLuoLieBiao_OBJ.transform.GetChild(0).gameObject.SetActive(false);
				TuoLuoLieBiao_OBJ.transform.GetChild(1).gameObject.SetActive(true);
				// The price is the current slot count times 10.
				TuoLuoLieBiao_OBJ.transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text = (ZoneManager.Instant.zoneGyroWall.getHasGyro().Length * 10).ToString();
			}
		}
	}

	public void updataLiuyan()
	{
		for (int a = 0; a < HaoYouLiuYan.childCount; a++)
		{
			Destroy(HaoYouLiuYan.GetChild(a).gameObject);
		}
		// One row per message; the row script receives the data through setData before this loop
		// fills its children.
		for (int a = 0; a < ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage.Count; a++)
		{
			GameObject HaoYouLiuYan_Obj = Instantiate(Resources.Load("Prefabs/UI/kongjian/HaoYouLiuYan_Obj")) as GameObject;
			HaoYouLiuYan_Obj.transform.SetParent(HaoYouLiuYan);
			HaoYouLiuYan_Obj.transform.rectTransform().localPosition = Vector3.zero;
			HaoYouLiuYan_Obj.transform.rectTransform().localScale = Vector3.one;
			HaoYouLiuYan_Obj.name = a.ToString();
			ZoneMessageBoard.ZoneMessage data = ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage[a];
			HaoYouLiuYan_Obj.GetComponent<HaoYouLiuYan_Obj_Script>().setData(data);

			HaoYouLiuYan_Obj.transform.GetChild(0).GetComponent<Text>().text = data.text;
			HaoYouLiuYan_Obj.transform.GetChild(1).GetComponent<Image>().sprite = data.head;
			HaoYouLiuYan_Obj.transform.GetChild(2).GetComponent<Text>().text = data.name;
			HaoYouLiuYan_Obj.transform.GetChild(3).GetComponent<Text>().text = GameData.Instance.getDuanwei(data.gradingType);
			HaoYouLiuYan_Obj.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = GameData.Instance.getDuanweiNum(data.gradingType).ToString();
			// Child 7 starts hidden and is shown for messages without a reward.
			HaoYouLiuYan_Obj.transform.GetChild(7).gameObject.SetActive(false);
			// An awardType above -1 marks a message with a reward. Values 10 and 11 pick
			// kongjianJiangliIcon 0 and 1; any other value keeps the prefab icon while the amount
			// is still written.
			if (data.awardType > -1)
			{
				switch (data.awardType)
				{
					case 10:
						HaoYouLiuYan_Obj.transform.GetChild(4).GetComponent<Image>().sprite = GameData.Instance.kongjianJiangliIcon[0];
						break;
					case 11:
						HaoYouLiuYan_Obj.transform.GetChild(4).GetComponent<Image>().sprite = GameData.Instance.kongjianJiangliIcon[1];
						break;
				}
				HaoYouLiuYan_Obj.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = data.awardNum.ToString();
			}
			else
			{
				HaoYouLiuYan_Obj.transform.GetChild(4).gameObject.SetActive(false);
				HaoYouLiuYan_Obj.transform.GetChild(5).gameObject.SetActive(false);
				HaoYouLiuYan_Obj.transform.GetChild(6).gameObject.SetActive(false);
				HaoYouLiuYan_Obj.transform.GetChild(7).gameObject.SetActive(true);
			}
			// Type 1 hides both claim-state children. Any other type shows child 6 when isReceive
			// is above 0, and child 5 when it is 0 or less.
			if (type == 1)
			{
				HaoYouLiuYan_Obj.transform.GetChild(5).gameObject.SetActive(false);
				HaoYouLiuYan_Obj.transform.GetChild(6).gameObject.SetActive(false);
			}
			else
			{
				if (data.awardType > -1)
				{
					if (data.isReceive > 0)
					{
						HaoYouLiuYan_Obj.transform.GetChild(6).gameObject.SetActive(true);
						HaoYouLiuYan_Obj.transform.GetChild(5).gameObject.SetActive(false);
					}
					else
					{
						HaoYouLiuYan_Obj.transform.GetChild(5).gameObject.SetActive(true);
						HaoYouLiuYan_Obj.transform.GetChild(6).gameObject.SetActive(false);
					}
				}
				else
				{
					HaoYouLiuYan_Obj.transform.GetChild(7).gameObject.SetActive(true);
				}
			}
		}
		// Own view: yijianlingqu shows if any rewarded message has isReceive exactly 0, otherwise
		// yilingqu shows; with no messages at all, the parent of yijianlingqu is hidden instead.
		if (type == 0)
		{
			yijianlingqu.SetActive(false);
			if (ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage.Count > 0)
			{
				yilingqu.SetActive(true);
				for (int a = 0; a < ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage.Count; a++)
				{
					ZoneMessageBoard.ZoneMessage data = ZoneManager.Instant.zoneMessageBoard.list_ZoneMessage[a];
					if (data.awardType > -1)
					{
						if (data.isReceive == 0)
						{
							yijianlingqu.SetActive(true);
							yilingqu.SetActive(false);
							break;
						}
					}
				}
			}
			else
			{
				yijianlingqu.transform.parent.gameObject.SetActive(false);
			}
		}
		else
		{
			// Visited view: the claim button and amount appear while otherIsReceive is 0; any
			// other value shows qiangguangle instead.
			if (ZoneManager.Instant.otherIsReceive == 0)
			{
				lingqu.SetActive(true);
				qiangguangle.SetActive(false);
				lingquNum.text = ZoneManager.Instant.otherReceiveNum;
			}
			else
			{
				lingqu.SetActive(false);
				qiangguangle.SetActive(true);
			}
		}
	}

	public void openGuize()
	{
		LobbyHUDControl.Instance.NewWindow("Prefabs/UI/kongjian/GuiZe_Kung", 1);
	}

	public void myYijianlingqu()
	{
		// Both claim handlers only start MyHttp coroutines on this component; the lists are not
		// refreshed here.
		StartCoroutine(MyHttp.Instance.GetZoneMessageReceiveAll());
	}

	public void haoyoulingqu()
	{
		Debug.Log("领取好友空间奖励");
		StartCoroutine(MyHttp.Instance.GetZoneMessageReceiveOther(ZoneManager.Instant.getZoneSuid()));
	}

	public void openJianglixiaoxi(int type, int num)
	{
		// The type parameter is passed to JiangLiXiaoXiKuangScript.init with num and is separate
		// from the panel's view type field.
		zengsongkuang = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/kongjian/JiangLiXiaoXiKuang", 1);
		zengsongkuang.GetComponent<JiangLiXiaoXiKuangScript>().init(type, num);
	}

	public void openShop(int id)
	{
		// Ids 0 and 1 open the matching Shop page; other ids do nothing.
		switch (id)
		{
			case 0:
				Shop.Instance.openShop(0);
				break;
			case 1:
				Shop.Instance.openShop(1);
				break;
		}
	}

	public void openLibao(int id)
	{
		GameData.openLibao(id);
	}

	public void close()
	{
		// Closes guide step 105, which RongyuZhanShiLieBiaoScript.quedingOK sets, by moving
		// ui_jindu to 200 and refreshing the task display; at any other step closing changes
		// nothing here.
		if (GameData.Instance.ui_jindu == 105)
		{
			GameData.Instance.ui_jindu = 200;
			LobbyHUDControl.Instance.showTask();
		}
	}
}
