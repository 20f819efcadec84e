/*
 * Runs one UI screen built around BagManage.Instant.toupieList. From it the player can select an
 * entry, set it as the played one, rename it, open disassembly, raise it with exp and advance
 * cards, or build a new one from four part categories bought in the assembly panel. The selection
 * is held in xuanzhongID, an index shared by toupieList and the row list `list` that must stay
 * aligned, and in tuoluoXuanzhongID, an iuid that getTuoluo resolves back to a ToupieData.
 * Assembly keeps the chosen part ids in zuhelingjian and running stat sums in shuxing; zuhe1 then
 * either asks the server to create the entry or calls zuheOK, which rebuilds the list. Network
 * work goes through MyHttp coroutines, and GameData.Instance.ui_jindu (a tutorial step counter)
 * both blocks and advances many of the actions here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene component used as a singleton: Awake stores itself in _instance, and other code reaches it
/// through Instance.
/// </summary>
public class tuoluolingjianScript : MonoBehaviour {

	private static tuoluolingjianScript _instance;

	/// <summary>
	/// Returns the stored instance; if Awake has not run yet, falls back to a FindObjectOfType
	/// search, which returns null when no such component is in the scene.
	/// </summary>
	public static tuoluolingjianScript Instance {

		get {

			if (_instance == null) {
				
				_instance = FindObjectOfType<tuoluolingjianScript>();
				
			}
			
			return tuoluolingjianScript._instance;
		}	
	}
	/// <summary>
	/// Index of the selected entry in BagManage.Instant.toupieList and in list at the same
	/// position; showUpDate, chuzhanOK, setNameOK and setTuoluoValue all index with it.
	/// </summary>
	public int xuanzhongID;
	/// <summary>
	/// iuid of the selected entry, or -1 when nothing is selected; getTuoluo searches for it, and
	/// setTuoluo3d skips skin work while it is -1.
	/// </summary>
	public int tuoluoXuanzhongID = -1;
	int tuoluoXuanzhongIDTemp;
	public GameObject tuoluoPanel;
	public GameObject tuoluoList;
	public Scrollbar tuoluoScrollbar;

	public Transform tuoluoPrefabsParent;
	public GameObject tuoluoPrefabs;

	public Text myName;
	public Text power;
	public Text yongyouNum;
	public GameObject kezuzhuangHongdian;
	public Image[] myXXbg;
	public Image[] myXX;

	public GameObject fenjieButton;
	public GameObject xiugaiButton;
	public GameObject upButton;
	public GameObject chuzhan;
	public GameObject yichuzhan;
	public GameObject zuzhuangButton;

	/// <summary>
	/// One instantiated row per toupieList entry, appended in the same order by addTuoluoPrefabs,
	/// so list[i] must be the row for toupieList[i]; it is cleared and refilled whenever the list
	/// is rebuilt.
	/// </summary>
	public List<GameObject> list = new List<GameObject>();//////陀螺列表

	public GameObject tuoluoShuxing;
	public GameObject anniutuoluo3d;
	public GameObject tuoluoliebiao3d;
	public GameObject zuzhuangtuoluo3d;
	public GameObject qianghuatuoluo3d;
	public GameObject gaimingtuoluo3d;
	public GameObject fenjietuoluo3d;
	public GameObject tuoluoliebiaoTexiao;

	public RectTransform tuoluoshuxing;
	/// <summary>
	/// These three arrays are indexed together in setTuoluo3d under the length of xingxingTexiaoLB,
	/// so all three need at least that many entries, and at least gyrolevel + 1 of them to light.
	/// </summary>
	public GameObject[] xingxingTexiaoLB;
	public GameObject[] yueliangTexiaoLB;
	public GameObject[] taiyangTexiaoLB;

	//组装陀螺
	public Sprite[] lingjianBg;
	public Sprite[] lingjianIconBg;
	public Transform lingjianPrefabsParent;
	public GameObject lingjianPrefabs;
	public Scrollbar lingjianScrollbar;
	public int lingjianType;
	public GameObject zuzhuangPanel;
	public GameObject zuheButton;
	public GameObject tuoluoshuoming;
	public GameObject shuoming;
	public GameObject[] zuzhuangBiaoqian;
	public GameObject[] zuzhuangBiaoqian1;

	/// <summary>
	/// Part id chosen for each assembly slot: 0 from xinObj, 1 from kuiObj, 2 from zuoObj, 3 from
	/// jianObj; -1 means empty. The slot order matches skinData and the underscore-joined string
	/// built in zuhe1.
	/// </summary>
	int[] zuhelingjian = new int[4];
	/// <summary>
	/// Running totals of Att, Def, Hp, Spd and Baofa for the parts currently chosen in assembly;
	/// setZuzhuangShuxing adjusts them step by step instead of recomputing them.
	/// </summary>
	float[] shuxing = new float[5];

	public GameObject[] lingjianHongdian;

	public GameObject zuzhuangquerenPanel;
	public Image[] zuzhuangImage;

	//修改名字
	public GameObject xiugaiNamePanel;
	public Text setNamePrice;
	public InputField tuoluoName;

	//升星
	public GameObject tuoluoUpStarPanel;
	public Text tuoluoUpStarPower;
	public Text tuoluoUpStarName;
	public Image[] upStarXXbg;
	public Image[] upStarXX;
	public Text[] upStarQian;
	public Text[] upStarHou;
	public GameObject taitou;
	public GameObject jiantou;
	public GameObject yimanji;

	public GameObject[] item;
	public Text[] itemNum;
	public Text exp;
	public Image expTiao;
	public GameObject[] expTexiao;
	public ParticleSystem upTexiao;
	public ParticleSystem upYueliangTexiao;
	public ParticleSystem upTaiyangTexiao;
	public ParticleSystem upTexiao1;
	public GameObject[] xingxingTexiao;
	public GameObject[] yueliangTexiao;
	public GameObject[] taiyangTexiao;
	public ParticleSystem jinjieTexiao;

	//陀螺升级红点
	public GameObject[] tuoluoUpHongdian;

	/// <summary>
	/// star mirrors the selected entry's advance and lv its gyrolevel; both are cached by
	/// openUpStarOK and then advanced locally by upStar.
	/// </summary>
	int star;
	int lv;
	/// <summary>
	/// expNum is the exp shown in the upgrade panel; shengyuExp is the leftover after a bar fills,
	/// which upStar then stores as the new exp.
	/// </summary>
	int expNum;
	int shengyuExp;
	/// <summary>
	/// Index of the last card passed to useItem; useItemOK reads it to decide which count to
	/// decrement and which effect to play.
	/// </summary>
	int useItemID;

	/// <summary>
	/// Fill fraction for the next level after an exp overflow, computed in useItemOK and applied in
	/// setFill.
	/// </summary>
	float width;

	//拆解陀螺
	int[] tuoluolingjian = new int[4];

	/// <summary>
	/// Last part indices clicked in assembly for slots 0 and 1 (-1 means none); setShuoming(1)
	/// reads them to fill the skill description, even for a part that is not owned yet.
	/// </summary>
	int xinID = -1;
	int kuiID = -1;
	/// <summary>
	/// Sets the singleton so Instance does not need to search.
	/// </summary>
	public void Awake(){
		_instance = this;
	}
	/// <summary>
	/// Starts with the assembly panel and all upgrade effects hidden, the description panel for the
	/// selected entry shown, and the button model displayed through setTuoluo3d(-1).
	/// </summary>
	void Start () {
		//陀螺升级红点
		setTuoluoUpHongdian ();
		
		zuzhuangPanel.SetActive (false);
		zuheButton.SetActive (false);
		tuoluoshuoming.SetActive (true);
		shuoming.SetActive (false);

		upTexiao.gameObject.SetActive (false);
		upYueliangTexiao.gameObject.SetActive (false);
		upTaiyangTexiao.gameObject.SetActive (false);
		upTexiao1.gameObject.SetActive (false);

		//组装陀螺
		list.Clear ();
		setTuoluo3d (-1);
	}
	
	void Update () {
		// While the tutorial step is between 3 and 49, the part list scrollbar is forced to 1 on
		// every frame, so it cannot be scrolled away during that range.
		if (GameData.Instance.ui_jindu > 2 && GameData.Instance.ui_jindu < 50) {
			lingjianScrollbar.value = 1f;
		}
	}

	//陀螺升级红点
	public void setTuoluoUpHongdian(){
		// All upgrade red dots are switched off first; they come back on together only if one of
		// the two checks below succeeds.
		for (int i = 0; i < tuoluoUpHongdian.Length; i++) {
			tuoluoUpHongdian [i].SetActive (false);
		}
		//判断是否有经验卡，用于陀螺升级的红点
		bool boo = false;
		// The first three tl_expCard slots count as exp cards; owning any of them is enough to
		// show the dots.
		if (BagManage.Instant.toupieBag != null) {
			for (int i = 0; i < 3; i++) {
				if (BagManage.Instant.toupieBag.tl_expCard [i].num > 0) {
					boo = true;
					break;
				}
			}
		}
		//判断是否有升阶升星卡，用于陀螺升阶的红点
		bool boo1 = false;
		// An entry at gyrolevel 5 can still advance: with advance 0 it needs card slot 3, and with
		// advance 1 it needs card slot 4. For example, an entry at advance 1, level 5 with one
		// card in slot 4 sets boo1.
		for (int i = 0; i < BagManage.Instant.ToupieListCount (); i++) {
			ToupieData fb = BagManage.Instant.toupieList [i];
			if (fb.advance == 0 && fb.gyrolevel == 5 && BagManage.Instant.toupieBag.tl_expCard [3].num > 0) {
				boo1 = true;
				break;
			} else if (fb.advance == 1 && fb.gyrolevel == 5 && BagManage.Instant.toupieBag.tl_expCard [4].num > 0) {
				boo1 = true;
				break;
			}
		}

		if (boo || boo1) {
			for (int i = 0; i < tuoluoUpHongdian.Length; i++) {
				tuoluoUpHongdian [i].SetActive (true);
			}
		}
	}

	/// <summary>
	/// 获取当前陀螺
	/// </summary>
	/// <returns>The tuoluo.</returns>
	public ToupieData getTuoluo(){
		ToupieData fb = null;
		for (int i = 0; i < BagManage.Instant.toupieList.Count; i++) {
			if (BagManage.Instant.toupieList [i].iuid == tuoluoXuanzhongID) {
				fb = BagManage.Instant.toupieList [i];
				break;
			}
		}
		return fb;
	}

	/*--------------------------------------------------------------------------------*/

	public void back(bool boo = true){
		if (boo) {
			Music.Instance ().playSound ("CloseButton");
		}
		// While the match state is 1, a tip is shown and nothing else happens.
		if (Pipeifangjian.Instance.pipeizhuangtai == 1) {
			MyTips.Instance.openTips ("正在匹配，请稍后");
			return;
		}
		if (zuzhuangPanel.activeSelf) {
			//陀螺列表判断
			if (list.Count > 0) {
				// Reselects the entry whose iuid equals loginData.id, which is the played one.
				// This relies on list[i] being the row for toupieList[i]; boo1 false stops a
				// re-click from turning into the effect toggle.
				for (int i = 0; i < BagManage.Instant.ToupieListCount (); i++) {
					if (BagManage.Instant.toupieList [i].iuid.Equals (LoginManage.Instant.loginData.id)) {
						xuanzhongTuoluo (list [i], i, false, false);
						break;
					}
				}
			}
			//零件购买
			buyLingjianShangchuan ();
			// Returning to the list view restores the list, hides assembly controls, and refills
			// the skill description from the selected entry with setShuoming(0).
			tuoluoList.SetActive (true);
			zuzhuangPanel.SetActive (false);
			zuheButton.SetActive (false);

			tuoluoshuoming.SetActive (true);
			shuoming.SetActive (false);
			setShuoming (0);

			xiugaiButton.SetActive (true);
			fenjieButton.SetActive (true);
			zuzhuangButton.SetActive (true);
			upButton.GetComponent<jiesuanMoveScript> ().move ();
			chuzhan.GetComponent<jiesuanMoveScript> ().move ();
			yichuzhan.GetComponent<jiesuanMoveScript> ().move ();
		} else {
			//这里改变战斗力
			LobbyHUDControl.Instance.myPower.text = "战斗力：" + LobbyHUDControl.Instance.getPower (LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData ());
			LobbyHUDControl.Instance.danjiPower.text = LobbyHUDControl.Instance.getPower (LoginManage.Instant.loginData.advance, LoginManage.Instant.loginData.starlevel, LoginManage.Instant.loginData.getSkinData ()).ToString ();
			
			LobbyHUDControl.Instance.uiCome ();
			setTuoluo3d (-1);
			tuoluoPanel.SetActive (false);
			// Tutorial steps 20 and 54 move on to 21 and 55 when the screen closes.
			if (GameData.Instance.ui_jindu == 20) {
				GameData.Instance.ui_jindu = 21;
				LobbyHUDControl.Instance.showTask ();
			}else if (GameData.Instance.ui_jindu == 54) {
				GameData.Instance.ui_jindu = 55;
				LobbyHUDControl.Instance.showTask ();
			}
		}
	}

	//设置陀螺3d动画
	public void setTuoluo3d(int id){
		for(int i = 0; i < xingxingTexiaoLB.Length; i++){
			xingxingTexiaoLB[i].SetActive(false);
			yueliangTexiaoLB[i].SetActive(false);
			taiyangTexiaoLB[i].SetActive(false);
		}
		switch (id) {
		case -1://陀螺按钮动画
			anniutuoluo3d.SetActive (true);
			tuoluoliebiao3d.SetActive (false);
			zuzhuangtuoluo3d.SetActive (false);
			qianghuatuoluo3d.SetActive (false);
			gaimingtuoluo3d.SetActive (false);
			fenjietuoluo3d.SetActive (false);
			tuoluoliebiaoTexiao.SetActive (false);
			//皮肤
			anniutuoluo3d.GetComponent<TuoLuoSkin> ().setSkin (LoginManage.Instant.loginData.getSkinData ());
			break;
		case 0://陀螺列表动画
			tuoluoliebiao3d.SetActive (true);
			zuzhuangtuoluo3d.SetActive (false);
			qianghuatuoluo3d.SetActive (false);
			gaimingtuoluo3d.SetActive (false);
			fenjietuoluo3d.SetActive (false);
			anniutuoluo3d.SetActive (false);

			if (tuoluoXuanzhongID > -1) {
				//陀螺皮肤
				tuoluoliebiao3d.GetComponent<TuoLuoSkin> ().setSkin (getTuoluo().skinData);
				//陀螺升星
				if (getTuoluo().advance == 0) {
					// The loop runs while i <= gyrolevel, so gyrolevel + 1 effects light; for
					// example, gyrolevel 2 lights indices 0, 1 and 2, and level 5 needs six
					// entries. advance picks which of the three arrays is used.
					for (int i = 0; i <= getTuoluo().gyrolevel; i++) {
						xingxingTexiaoLB[i].SetActive(true);
					}
				} else if (getTuoluo().advance == 1) {
					for (int i = 0; i <= getTuoluo().gyrolevel; i++) {
						yueliangTexiaoLB[i].SetActive(true);
					}
				} else if (getTuoluo().advance == 2) {
					for (int i = 0; i <= getTuoluo().gyrolevel; i++) {
						taiyangTexiaoLB[i].SetActive(true);
					}
				}
			}

			tuoluoliebiaoTexiao.SetActive (true);
			break;
		case 1://陀螺组装动画
			zuzhuangtuoluo3d.SetActive (true);
			tuoluoliebiao3d.SetActive (false);
			qianghuatuoluo3d.SetActive (false);
			gaimingtuoluo3d.SetActive (false);
			fenjietuoluo3d.SetActive (false);
			anniutuoluo3d.SetActive (false);

			tuoluoliebiaoTexiao.SetActive (true);
			break;
		case 2://陀螺改名动画
			gaimingtuoluo3d.SetActive (true);
			zuzhuangtuoluo3d.SetActive (false);
			qianghuatuoluo3d.SetActive (false);
			anniutuoluo3d.SetActive (false);
			fenjietuoluo3d.SetActive (false);

			tuoluoliebiaoTexiao.SetActive (false);
			//皮肤
			if (tuoluoXuanzhongID > -1) {
				gaimingtuoluo3d.GetComponent<TuoLuoSkin>().setSkin(getTuoluo().skinData);
			}
			break;
		case 3://陀螺强化动画
			qianghuatuoluo3d.SetActive (true);
			gaimingtuoluo3d.SetActive (false);
			zuzhuangtuoluo3d.SetActive (false);
			fenjietuoluo3d.SetActive (false);
			anniutuoluo3d.SetActive (false);

			tuoluoliebiaoTexiao.SetActive (false);
			//皮肤
			if (tuoluoXuanzhongID > -1) {
				qianghuatuoluo3d.GetComponent<TuoLuoSkin>().setSkin(getTuoluo().skinData);
			}
			break;
		case 4:	//陀螺分解
			fenjietuoluo3d.SetActive (true);
			//皮肤
			if (tuoluoXuanzhongID > -1) {
				fenjietuoluo3d.GetComponent<TuoLuoSkin>().setSkin(getTuoluo().skinData);
			}
			break;
		}
	}

	//打开陀螺
	public void openTuoluo(){
		Music.Instance ().playSound ("SureButton");
		if (Pipeifangjian.Instance.pipeizhuangtai == 1) {
			MyTips.Instance.openTips ("正在匹配，请稍后");
			return;
		}
		LobbyHUDControl.Instance.closeDuizhan ();//关闭对战界面
		LobbyHUDControl.Instance.closeLevelInfo();//关闭关卡信息
		upButton.GetComponent<jiesuanMoveScript> ().move ();
		chuzhan.GetComponent<jiesuanMoveScript> ().move ();
		yichuzhan.GetComponent<jiesuanMoveScript> ().move ();
		tuoluoPanel.SetActive (true);
		setTuoluo3d (0);
		openTuoluoOK ();
		//属性
		tuoluoshuxing.localScale = Vector2.zero;
		// DOTween scales the stat panel from zero up to full size over 0.5 s.
		tuoluoshuxing.DOScale (1f, 0.5f);
		if (getTuoluo ()!= null) {
			power.text = getTuoluo ().getPower ().ToString ();
		} else {
			// With no selection, power shows 0 instead of calling getPower on null.
			power.text = 0 + string.Empty;
		}
		// Each row's child 0 carries a tuoluoListMove component whose move coroutine is started
		// here on this component.
		for (int i = 0; i < list.Count; i++) {
			StartCoroutine(list [i].transform.GetChild (0).GetComponent<tuoluoListMove> ().move ());
		}

		// Tutorial step 1 jumps to 3 and goes straight into assembly; step 50 moves to 51.
		if (GameData.Instance.ui_jindu == 1) {
			GameData.Instance.ui_jindu = 3;
			LobbyHUDControl.Instance.showTask ();
			openZuzhuang ();
		}else if (GameData.Instance.ui_jindu == 50) {
			GameData.Instance.ui_jindu = 51;
			LobbyHUDControl.Instance.showTask ();
		}
	}
	/// <summary>
	/// Does nothing unless the panel is active and the bag holds at least one entry. Otherwise it
	/// selects the played entry and sets the list scrollbar to 1 after a short delay.
	/// </summary>
	public void openTuoluoOK(){
		if (tuoluoPanel.activeSelf && BagManage.Instant.ToupieListCount () > 0) {
			//陀螺列表判断
			if (list.Count > 0) {
				for (int i = 0; i < BagManage.Instant.ToupieListCount (); i++) {
					if (BagManage.Instant.toupieList [i].iuid.Equals (LoginManage.Instant.loginData.id)) {
						xuanzhongTuoluo (list [i], i, false, false);
						break;
					}
				}
			}
			//移动滚动条
			StartCoroutine (setTLValue (1));
		}
	}
	/// <summary>
	/// Waits 0.1 s and then sets the list scrollbar value; zuheOK passes 0 and openTuoluoOK passes
	/// 1.
	/// </summary>
	public IEnumerator setTLValue(int num){
		yield return new WaitForSeconds (0.1f);
		tuoluoScrollbar.value = num;
	}

	/// <summary>
	/// 设置陀螺数值
	/// </summary>
	/// <param name="id">皮肤id</param>
	void setTuoluoValue(int id){
		// id is used as an index into toupieList. The four part tables are looked up by
		// skinData[0] to skinData[3], and each part's Att, Def, Hp, Spd and Baofa are summed.
		float[] _shuxing = new float[5];
		_shuxing [0] += GameData.Instance.xinObj.dataArray [BagManage.Instant.toupieList [id].skinData [0]].Att;
		_shuxing [1] += GameData.Instance.xinObj.dataArray [BagManage.Instant.toupieList [id].skinData [0]].Def;
		_shuxing [2] += GameData.Instance.xinObj.dataArray [BagManage.Instant.toupieList [id].skinData [0]].Hp;
		_shuxing [3] += GameData.Instance.xinObj.dataArray [BagManage.Instant.toupieList [id].skinData [0]].Spd;
		_shuxing [4] += GameData.Instance.xinObj.dataArray [BagManage.Instant.toupieList [id].skinData [0]].Baofa;

		_shuxing [0] += GameData.Instance.kuiObj.dataArray [BagManage.Instant.toupieList [id].skinData [1]].Att;
		_shuxing [1] += GameData.Instance.kuiObj.dataArray [BagManage.Instant.toupieList [id].skinData [1]].Def;
		_shuxing [2] += GameData.Instance.kuiObj.dataArray [BagManage.Instant.toupieList [id].skinData [1]].Hp;
		_shuxing [3] += GameData.Instance.kuiObj.dataArray [BagManage.Instant.toupieList [id].skinData [1]].Spd;
		_shuxing [4] += GameData.Instance.kuiObj.dataArray [BagManage.Instant.toupieList [id].skinData [1]].Baofa;

		_shuxing [0] += GameData.Instance.zuoObj.dataArray [BagManage.Instant.toupieList [id].skinData [2]].Att;
		_shuxing [1] += GameData.Instance.zuoObj.dataArray [BagManage.Instant.toupieList [id].skinData [2]].Def;
		_shuxing [2] += GameData.Instance.zuoObj.dataArray [BagManage.Instant.toupieList [id].skinData [2]].Hp;
		_shuxing [3] += GameData.Instance.zuoObj.dataArray [BagManage.Instant.toupieList [id].skinData [2]].Spd;
		_shuxing [4] += GameData.Instance.zuoObj.dataArray [BagManage.Instant.toupieList [id].skinData [2]].Baofa;

		_shuxing [0] += GameData.Instance.jianObj.dataArray [BagManage.Instant.toupieList [id].skinData [3]].Att;
		_shuxing [1] += GameData.Instance.jianObj.dataArray [BagManage.Instant.toupieList [id].skinData [3]].Def;
		_shuxing [2] += GameData.Instance.jianObj.dataArray [BagManage.Instant.toupieList [id].skinData [3]].Hp;
		_shuxing [3] += GameData.Instance.jianObj.dataArray [BagManage.Instant.toupieList [id].skinData [3]].Spd;
		_shuxing [4] += GameData.Instance.jianObj.dataArray [BagManage.Instant.toupieList [id].skinData [3]].Baofa;
		Debug.Log("BagManage.Instant.toupieList[id].advance==="+BagManage.Instant.toupieList[id].advance);
		// Adds the per-step bonuses from xingjiObj rows 0 up to advance * 6 + gyrolevel - 1, for
		// Att, Def, Hp and Baofa only (Spd gets no bonus). For example, advance 1 with gyrolevel 2
		// adds rows 0 to 7. The guard only skips a loop that would run zero times anyway.
		if (BagManage.Instant.toupieList [id].advance > 0 || BagManage.Instant.toupieList [id].gyrolevel > 0) {
			for (int i = 0; i < BagManage.Instant.toupieList [id].advance * 6 + BagManage.Instant.toupieList [id].gyrolevel ; i++) {
				_shuxing [0] += GameData.Instance.xingjiObj.dataArray [i].Addatt;
				_shuxing [1] += GameData.Instance.xingjiObj.dataArray [i].Adddef;
				_shuxing [2] += GameData.Instance.xingjiObj.dataArray [i].Addhp;
				_shuxing [4] += GameData.Instance.xingjiObj.dataArray [i].Addbaofa;
			}
		}

		float[] _shuxing1 = new float[5];
		for (int i = 0; i < 5; i++) {
			// Each total is divided by its shuxingMaxObj Num and clamped to 0..1 for the radar
			// chart. For example, Att 150 over a max of 300 gives 0.5, and 450 over 300 is clamped
			// to 1.
			_shuxing1[i] = _shuxing[i] / GameData.Instance.shuxingMaxObj.dataArray[i].Num;
			if (_shuxing1[i] > 1) {
				_shuxing1[i] = 1;
			}
			if (_shuxing1[i] < 0) {
				_shuxing1[i] = 0;
			}
		}
		tuoluoShuxing.GetComponent<TFTRadarChart>().SetValue(_shuxing1);
	}

	/// <summary>
	/// 选中单个陀螺
	/// </summary>
	/// <param name="obj">陀螺物体.</param>
	/// <param name="id">陀螺ID.</param>
	public void xuanzhongTuoluo(GameObject obj , int id , bool boo = true , bool boo1 = true){
		// boo decides whether the click sound plays. boo1 allows a click on the already selected
		// entry to toggle the 3D effect instead of reselecting.
		if (boo) {
			Music.Instance ().playSound ("SureButton");
		}
		if (tuoluoXuanzhongID == BagManage.Instant.toupieList [id].iuid && boo1) {
			tuoluoxiaoguo();
			return;
		}
		xuanzhongID = id;
		// Both the index and the iuid change together; getTuoluo depends on the iuid, and the list
		// and upgrade code depend on the index.
		tuoluoXuanzhongIDTemp = tuoluoXuanzhongID = BagManage.Instant.toupieList[xuanzhongID].iuid;
		for (int i = 0; i < list.Count; i++) {
			// Child 6 of each row's child 0 is the selection marker; all markers are cleared and
			// then only obj's is shown.
			list[i].transform.GetChild(0).GetChild(6).gameObject.SetActive(false);//选中
		}
		obj.transform.GetChild (0).GetChild (6).gameObject.SetActive (true);//选中
		// isplay 0 shows the set-as-played button. isplay 1 shows the upgrade button, or yichuzhan
		// instead when advance is 2 and gyrolevel is 5, which is the highest pair upStar can
		// reach.
		if(BagManage.Instant.toupieList[id].isplay == 0){
			chuzhan.SetActive (true);
			upButton.SetActive (false);
			yichuzhan.SetActive (false);
		}else if(BagManage.Instant.toupieList[id].isplay == 1){
			upButton.SetActive (true);
			chuzhan.SetActive (false);
			yichuzhan.SetActive (false);
			if (BagManage.Instant.toupieList [id].advance == 2 && BagManage.Instant.toupieList [id].gyrolevel == 5) {
				upButton.SetActive (false);
				yichuzhan.SetActive (true);
			}
		}
		//改变3D陀螺显示
		tuoluoliebiao3d.GetComponent<TuoLuoZuZHuang> ().showInit ();
		// The model is reset, the list view's skin and star effects are redrawn, and the name,
		// power, stars, radar and row are refreshed for the new selection.
		setTuoluo3d (0);
		showUpDate ();

		setShuoming (0);
	}
	/// <summary>
	/// 点击出战按钮
	/// </summary>
	public void setChuzhan(){
		Music.Instance ().playSound ("Equip");
		// Turning child 1 off and then on again restarts whatever it plays. The state change
		// itself waits for SetPlayedToupie; chuzhanOK is documented as the success handler.
		chuzhan.transform.GetChild (1).gameObject.SetActive (false);
		chuzhan.transform.GetChild (1).gameObject.SetActive (true);

		//http
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.SetPlayedToupie(LoginManage.Instant.suid, getTuoluo().iuid));
	}
	/// <summary>
	/// http请求成功后，会调用这个方法
	/// </summary>
	public void chuzhanOK(){
		// Child 5 of each row's child 0 marks the played entry. Every row is stopped and cleared,
		// then only the selected row is marked and sent chuzhan1.
		for (int i = 0; i < list.Count; i++) {
			list[i].transform.GetChild(0).GetChild(5).gameObject.SetActive(false);
			list[i].GetComponent<tuoluoObjScript>().stop();
		}
		list [xuanzhongID].transform.GetChild (0).GetChild (5).gameObject.SetActive (true);
		list [xuanzhongID].GetComponent<tuoluoObjScript> ().chuzhan1 ();
		
		// Clears isplay on every entry and sets it only on the selected one, so at most one entry
		// stays marked as played.
		for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++) {
			//存储状态
			BagManage.Instant.toupieList[i].isplay = 0;			
		}
		getTuoluo().isplay = 1;

		// loginData mirrors the played entry; back() and openTuoluoOK later use loginData.id to
		// pick which row to reselect.
		LoginManage.Instant.loginData.id = getTuoluo().iuid;
		LoginManage.Instant.loginData.advance = getTuoluo ().advance;
		LoginManage.Instant.loginData.starlevel = getTuoluo ().gyrolevel;
		
		// Joins skinData with underscores. For example, skinData {2, 0, 5, 1} gives 2_0_5_1.
		LoginManage.Instant.loginData.skin = string.Empty;
		for (int i = 0; i < 3; i++) {
			LoginManage.Instant.loginData.skin += getTuoluo ().skinData [i] + "_";
		}
		LoginManage.Instant.loginData.skin += getTuoluo ().skinData [3];

		// The player's cached rows in the world and friend rankings, matched by suid, get the new
		// advance, level and skin; the first match ends each search.
		for (int i = 0; i < GameData.rankWorld_All.Count; i++) {
			if (GameData.rankWorld_All [i].suid.Equals (LoginManage.Instant.loginData.suid)) {
				GameData.rankWorld_All [i].advance = LoginManage.Instant.loginData.advance;
				GameData.rankWorld_All [i].starLevel = LoginManage.Instant.loginData.starlevel;
				GameData.rankWorld_All [i].skin = LoginManage.Instant.loginData.skin;
				break;
			}
		}
		for (int i = 0; i < GameData.rankFriend_All.Count; i++) {
			if (GameData.rankFriend_All [i].suid.Equals (LoginManage.Instant.loginData.suid)) {
				GameData.rankFriend_All [i].advance = LoginManage.Instant.loginData.advance;
				GameData.rankFriend_All [i].starLevel = LoginManage.Instant.loginData.starlevel;
				GameData.rankFriend_All [i].skin = LoginManage.Instant.loginData.skin;
				break;
			}
		}
		Debug.Log ("加速度混分巨兽附加客户是否觉得还是恐惧和"+LoginManage.Instant.loginData.skin);
		LoginManage.Instant.loginData.skill = getTuoluo().gyroskill;
		LoginManage.Instant.loginData.starlevel = getTuoluo().gyrolevel;
		
		// After the switch the selected entry shows the upgrade button, or yichuzhan when it is at
		// advance 2, level 5.
		chuzhan.SetActive (false);
		upButton.SetActive (true);

		if (getTuoluo ().advance == 2 && getTuoluo ().gyrolevel == 5) {
			upButton.SetActive (false);
			yichuzhan.SetActive (true);
		}
	}
	/// <summary>
	/// 创建陀螺预制体
	/// </summary>
	/// <param name="id">id编号.</param>
	public void addTuoluoPrefabs(int  id){
		// Builds one list row for toupieList[id]. The row is named after the index, parented under
		// tuoluoPrefabsParent, and reset to unit scale and zero position.
		GameObject obj = Instantiate (tuoluoPrefabs , Vector3.zero , Quaternion.identity) as GameObject;
		obj.transform.name = id + string.Empty;
		obj.transform.parent = tuoluoPrefabsParent;
		obj.transform.localScale = new Vector3 (1f , 1f , 1f);
		obj.GetComponent<RectTransform>().localPosition = Vector3.zero;

		//改变零件显示
		obj.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Image>().sprite = GameData.Instance.jianSprite[BagManage.Instant.toupieList[id].skinData[3]];
		// The part images fill in reverse slot order: child 0 shows skinData[3] from jianSprite
		// and child 3 shows skinData[0] from xinSprite; child 4 shows the power.
		obj.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<Image>().sprite = GameData.Instance.zuoSprite[BagManage.Instant.toupieList[id].skinData[2]];
		obj.transform.GetChild(0).GetChild(0).GetChild(2).GetComponent<Image>().sprite = GameData.Instance.kuiSprite[BagManage.Instant.toupieList[id].skinData[1]];
		obj.transform.GetChild(0).GetChild(0).GetChild(3).GetComponent<Image>().sprite = GameData.Instance.xinSprite[BagManage.Instant.toupieList[id].skinData[0]];
		obj.transform.GetChild (0).GetChild (4).GetComponent<Text> ().text = BagManage.Instant.toupieList [id].getPower ().ToString();

		// tuoluoObjScript receives advance, level, name and a played flag taken from isplay == 1.
		obj.GetComponent<tuoluoObjScript> ().init (BagManage.Instant.toupieList[id].advance , BagManage.Instant.toupieList[id].gyrolevel , BagManage.Instant.toupieList [id].gyroName ,
		                                           BagManage.Instant.toupieList[id].isplay == 1 ? true : false);

		list.Add (obj);
		// The parent grows by 91 units per row. Callers that rebuild the list first reset its
		// height to 0, so n rows give a height of n * 91.
		tuoluoPrefabsParent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (tuoluoPrefabsParent.GetComponent<RectTransform> ().rect.width  , 
		                                                                            tuoluoPrefabsParent.GetComponent<RectTransform> ().rect.height + 91);
		                                                                            
	}

	//陀螺效果
	public void tuoluoxiaoguo(){
		// Flips the list model between its combined and split states, judged by getIsTypeZuHe,
		// each time the selected entry is clicked again.
		Debug.Log("陀螺效果");
		Music.Instance ().playSound ("Rotate");
		TuoLuoZuZHuang fb = tuoluoliebiao3d.GetComponent<TuoLuoZuZHuang> ();
		if (fb.getIsTypeZuHe ()) {
			fb.showChaiJie ();
		} else {
			fb.showZuHe ();
		}
	}

	//零件红点
	public void setLingjianHongdian(){
		// Dot 0 to 3 matches the categories tl_xin, tl_kui, tl_zuo and tl_jian; each dot lights
		// when at least one part of that category has num > 0.
		for (int i = 0; i < lingjianHongdian.Length; i++) {
			lingjianHongdian [i].SetActive (false);
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_xin.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_xin [i].num > 0) {
				lingjianHongdian [0].SetActive (true);
				break;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_kui.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_kui [i].num > 0) {
				lingjianHongdian [1].SetActive (true);
				break;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_zuo.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_zuo [i].num > 0) {
				lingjianHongdian [2].SetActive (true);
				break;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_jian.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_jian [i].num > 0) {
				lingjianHongdian [3].SetActive (true);
				break;
			}
		}
	}

	//打开组装界面
	public void openZuzhuang(){
		Music.Instance ().playSound ("SureButton");
		//零件红点
		setLingjianHongdian ();
		// Switches to the assembly model and clears the assembly state: skill-description ids, all
		// four zuhelingjian slots, stat totals and radar. It then hides the list controls and
		// opens tab 0.
		setTuoluo3d (1);
		zuheButton.SetActive (false);//组合按钮要隐藏

		tuoluoshuoming.SetActive (false);
		shuoming.SetActive (true);
		xinID = -1;
		kuiID = -1;
		setShuoming (1);
		shuoming.transform.GetChild (0).GetComponent<Text> ().text = "1.兽魂核心-可使用不同的兽魂技能。\n2.御战盔-可提升防御力和使用不同的被动技能。\n3.兽能座-可提升生命值和攻击力。\n4.兽神尖-可提升移动速度和爆发值。";

		myName.text = string.Empty;//名字
		power.text = 0 + string.Empty;//功力
		for (int i = 0; i < myXX.Length; i++) {//星星不显示
			myXXbg [i].gameObject.SetActive (false);
			myXX [i].gameObject.SetActive (false);
		}

		// Each of the four slots is set to -1 and hidden on the assembly model. Cases 0 and 1 pass
		// slot numbers 1 and 0 to setSkinData, but since both are cleared with -1, all four model
		// slots end up empty.
		for (int i = 0; i < 4; i++) {//陀螺组装
			zuhelingjian [i] = -1;
			switch (i) {
			case 0:
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin> ().setSkinData (1 , zuhelingjian [0] , false);
				break;
			case 1:
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin> ().setSkinData (0 , zuhelingjian [1] , false);
				break;
			case 2:
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin> ().setSkinData (2 , zuhelingjian [2] , false);
				break;
			case 3:
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin> ().setSkinData (3 , zuhelingjian [3] , false);
				break;
			}
		}
		// shuxing is replaced and zeroed so later additions in setZuzhuangShuxing start from
		// nothing.
		shuxing = new float[5];
		for (int i = 0; i < shuxing.Length; i++) {
			shuxing[i] = 0;
		}
		tuoluoShuxing.GetComponent<TFTRadarChart>().SetValue(shuxing);

		zuzhuangPanel.SetActive (true);
		tuoluoList.SetActive (false);
		xiugaiButton.SetActive (false);
		fenjieButton.SetActive (false);
		upButton.SetActive (false);
		chuzhan.SetActive (false);
		yichuzhan.SetActive (false);
		zuzhuangButton.SetActive (false);
		setZuzhuangBiaoqian (0);//组装陀螺

		//新手引导
		if (GameData.Instance.ui_jindu == 2) {
			// Tutorial step 2 moves to 3 when assembly opens.
			GameData.Instance.ui_jindu = 3;
			LobbyHUDControl.Instance.showTask ();
		}

	}
	//组装界面标签
	public void setZuzhuangBiaoqian(int id){
		// Switches the part tab. Pending purchases are uploaded, the tab's highlight is shown
		// while its counterpart in zuzhuangBiaoqian1 is hidden, and the part rows are rebuilt from
		// the chosen category's table.
		Music.Instance ().playSound ("SureButton");
		buyLingjianShangchuan ();
		//先重置选择框
		for (int i = 0; i < lingjianPrefabsParent.childCount; i++) {
			// Child 10 of each part row is the cursor; it is cleared before the old rows are
			// destroyed.
			lingjianPrefabsParent.GetChild(i).GetChild(10).gameObject.SetActive(false);
		}
		lingjianType = id;
		for (int i = 0; i < zuzhuangBiaoqian.Length; i++) {
			zuzhuangBiaoqian[i].SetActive(false);
		}
		zuzhuangBiaoqian [id].SetActive (true);

		for (int i = 0; i < zuzhuangBiaoqian1.Length; i++) {
			zuzhuangBiaoqian1[i].SetActive(true);
		}
		zuzhuangBiaoqian1 [id].SetActive (false);

		// Destroy takes effect at the end of the frame, so the old rows still count as children
		// until then; setValue is therefore deferred with Invoke so GetChild refers to the new
		// rows.
		for (int i = 0; i < lingjianPrefabsParent.childCount; i++) {
			Destroy(lingjianPrefabsParent.GetChild(i).gameObject);
		}
		switch (lingjianType) {
		case 0:{
				for (int i = 0; i < GameData.Instance.xinObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				break;
			}
		case 1:{
				for (int i = 0; i < GameData.Instance.kuiObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				// Tutorial steps 6, 10 and 14 move forward when tabs 1, 2 and 3 are opened.
				if (GameData.Instance.ui_jindu == 6) {
					GameData.Instance.ui_jindu = 7;
					LobbyHUDControl.Instance.showTask ();
				}
				break;
			}
		case 2:{
				for (int i = 0; i < GameData.Instance.zuoObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				if (GameData.Instance.ui_jindu == 10) {
					GameData.Instance.ui_jindu = 11;
					LobbyHUDControl.Instance.showTask ();
				}
				break;
			}
		case 3:{
				for (int i = 0; i < GameData.Instance.jianObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				if (GameData.Instance.ui_jindu == 14) {
					GameData.Instance.ui_jindu = 15;
					LobbyHUDControl.Instance.showTask ();
				}
				break;
			}
		}
		Invoke ("setValue", 0.01f);
	}
	void setValue(){
		// Runs a moment after setZuzhuangBiaoqian. It sets the scrollbar to 1 and puts the cursor
		// back on the row of the part already chosen for this slot, if any.
		lingjianScrollbar.value = 1f;
		//移动光标
		if (zuhelingjian [lingjianType] > -1) {
			lingjianPrefabsParent.GetChild(zuhelingjian [lingjianType]).GetChild(10).gameObject.SetActive(true);
		}
	}
	/// <summary>
	///购买零件上传服务器
	/// </summary>
	public void buyLingjianShangchuan(){
		// Below tutorial step 50 nothing is uploaded. From then on, each buffered BuyQovdInfo is
		// sent through GetBuyTuopieChipCach; entries are not removed from the dictionary here.
		if (GameData.Instance.ui_jindu < 50) {
			return;
		}
		foreach (System.Collections.Generic.KeyValuePair<string,BuyQovdInfo> kv in BagManage.Instant.buyQovdInfoDict) {
			MyHttp.Instance.StartCoroutine (MyHttp.Instance.GetBuyTuopieChipCach (LoginManage.Instant.suid, kv.Value));
		}
	}
	/// <summary>
	/// 设置资源
	/// </summary>
	private void setZiyuan(int type, int num){
		// type 0 goes to Gold and any other value to Diamond; the purchase code passes the negated
		// price.
		if (type == 0) {
			Gold.Instance.setGold (num);
		} else {
			Diamond.Instance.setDiamond (num);
		}
	}
	/// <summary>
	/// 购买零件
	/// </summary>
	/// <param name="id">编号.</param>
	public void buyLingjian(int id){
		// At tutorial steps 3, 7, 11 and 15 only part 0 can be bought; any other id returns at
		// once.
		if (GameData.Instance.ui_jindu == 3) {
			if (id != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 7) {
			if (id != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 11) {
			if (id != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 15) {
			if (id != 0) {
				return;
			}
		}
		//引导
		if (GameData.Instance.ui_jindu == 5 || GameData.Instance.ui_jindu == 9 || GameData.Instance.ui_jindu == 13 || GameData.Instance.ui_jindu == 17) {
			// At steps 5, 9, 13 and 17 buying is blocked entirely.
			return;
		}
		//先重置选择框
		for (int i = 0; i < lingjianPrefabsParent.childCount; i++) {
			// Moves the cursor to row id before the funds check, so the cursor moves even when the
			// purchase is refused.
			lingjianPrefabsParent.GetChild(i).GetChild(10).gameObject.SetActive(false);
		}
		//当前光标
		lingjianPrefabsParent.GetChild(id).GetChild(10).gameObject.SetActive(true);

		// The four cases repeat the same logic for the current tab. If the part's currency
		// (Buytype 0 gold, 1 diamond) is below its Price, the matching shop is opened. Otherwise a
		// BuyQovdInfo(buytype, price, category, id) is buffered, the price is charged, the bag
		// count rises by one and the row switches to its owned look.
		switch (lingjianType) {
		case 0:
			shuoming.transform.GetChild (0).GetComponent<Text> ().text = GameData.Instance.xinObj.dataArray [id].Info1;
			//资源判断
			if (GameData.Instance.xinObj.dataArray [id].Buytype == 0 && GameData.gold < GameData.Instance.xinObj.dataArray [id].Price) {
				//铜钱不足
				GameData.openGold ();
			}else if(GameData.Instance.xinObj.dataArray[id].Buytype == 1 && GameData.diamond < GameData.Instance.xinObj.dataArray[id].Price){
				//钻石不足
				GameData.openDiamond ();
			}else{
				//可以购买
				BuyQovdInfo buyQovdInfo = new BuyQovdInfo (GameData.Instance.xinObj.dataArray [id].Buytype , GameData.Instance.xinObj.dataArray [id].Price , 0 , id);

				//购买成功后的表现
				if (BagManage.Instant.hasQovdInfo (buyQovdInfo.qovdId)) {
					// Both branches do the same thing, except that the else branch first uploads
					// the existing buffer before this new qovdId is added.
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfo, 1);
					setZiyuan (GameData.Instance.xinObj.dataArray [id].Buytype, -GameData.Instance.xinObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_xin [id].num += 1;
					// Owned look: background lingjianBg[1], count text in child 2, child 5 shown
					// and children 6 to 9 hidden, the same state addLingjianPrefabs gives a row
					// with num > 0.
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_xin [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				} else {
					//先存储
					buyLingjianShangchuan ();
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfo, 1);
					setZiyuan (GameData.Instance.xinObj.dataArray [id].Buytype, -GameData.Instance.xinObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_xin [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_xin [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				}
			}
			break;
		case 1:
			shuoming.transform.GetChild (0).GetComponent<Text> ().text = GameData.Instance.kuiObj.dataArray [id].Info1;
			//资源判断
			if (GameData.Instance.kuiObj.dataArray [id].Buytype == 0 && GameData.gold < GameData.Instance.kuiObj.dataArray [id].Price) {
				//铜钱不足
				GameData.openGold ();
			}else if(GameData.Instance.kuiObj.dataArray[id].Buytype == 1 && GameData.diamond < GameData.Instance.kuiObj.dataArray[id].Price){
				//钻石不足
				GameData.openDiamond ();
			}else{
				BuyQovdInfo buyQovdInfoo = new BuyQovdInfo (GameData.Instance.kuiObj.dataArray [id].Buytype , GameData.Instance.kuiObj.dataArray [id].Price , 1 , id);
				//购买成功后的表现
				if (BagManage.Instant.hasQovdInfo (buyQovdInfoo.qovdId)) {
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.kuiObj.dataArray [id].Buytype, -GameData.Instance.kuiObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_kui [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_kui [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				} else {
					//先存储
					buyLingjianShangchuan ();
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.kuiObj.dataArray [id].Buytype, -GameData.Instance.kuiObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_kui [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_kui [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				}
			}
			break;
		case 2:
			shuoming.transform.GetChild (0).GetComponent<Text> ().text = string.Empty;
			//资源判断
			if (GameData.Instance.zuoObj.dataArray [id].Buytype == 0 && GameData.gold < GameData.Instance.zuoObj.dataArray [id].Price) {
				//铜钱不足
				GameData.openGold ();
			}else if(GameData.Instance.zuoObj.dataArray[id].Buytype == 1 && GameData.diamond < GameData.Instance.zuoObj.dataArray[id].Price){
				//钻石不足
				GameData.openDiamond ();
			}else{
				BuyQovdInfo buyQovdInfoo = new BuyQovdInfo (GameData.Instance.zuoObj.dataArray [id].Buytype , GameData.Instance.zuoObj.dataArray [id].Price , 2 , id);
				//购买成功后的表现
				if (BagManage.Instant.hasQovdInfo (buyQovdInfoo.qovdId)) {
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.zuoObj.dataArray [id].Buytype, -GameData.Instance.zuoObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_zuo [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_zuo [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				} else {
					//先存储
					buyLingjianShangchuan ();
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.zuoObj.dataArray [id].Buytype, -GameData.Instance.zuoObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_zuo [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_zuo [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				}
			}
			break;
		case 3:
			shuoming.transform.GetChild (0).GetComponent<Text> ().text = string.Empty;
			//资源判断
			if (GameData.Instance.jianObj.dataArray [id].Buytype == 0 && GameData.gold < GameData.Instance.jianObj.dataArray [id].Price) {
				//铜钱不足
				GameData.openGold ();
			}else if(GameData.Instance.jianObj.dataArray[id].Buytype == 1 && GameData.diamond < GameData.Instance.jianObj.dataArray[id].Price){
				//钻石不足
				GameData.openDiamond ();
			}else{
				BuyQovdInfo buyQovdInfoo = new BuyQovdInfo (GameData.Instance.jianObj.dataArray [id].Buytype , GameData.Instance.jianObj.dataArray [id].Price , 3 , id);
				//购买成功后的表现
				if (BagManage.Instant.hasQovdInfo (buyQovdInfoo.qovdId)) {
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.jianObj.dataArray [id].Buytype, -GameData.Instance.jianObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_jian [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_jian [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				} else {
					//先存储
					buyLingjianShangchuan ();
					BagManage.Instant.AlterBuyQovdInfoDict (buyQovdInfoo, 1);
					setZiyuan (GameData.Instance.jianObj.dataArray [id].Buytype, -GameData.Instance.jianObj.dataArray [id].Price);
					BagManage.Instant.toupieBag.tl_jian [id].num += 1;
					lingjianPrefabsParent.GetChild (id).GetComponent<Image> ().sprite = lingjianBg [1];
					lingjianPrefabsParent.GetChild (id).GetChild (2).GetComponent<Text> ().text = BagManage.Instant.toupieBag.tl_jian [id].num.ToString ();
					lingjianPrefabsParent.GetChild (id).GetChild (5).gameObject.SetActive (true);
					lingjianPrefabsParent.GetChild (id).GetChild (6).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (7).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (8).gameObject.SetActive (false);
					lingjianPrefabsParent.GetChild (id).GetChild (9).gameObject.SetActive (false);
				}
			}
			break;
		}
		// Red dots and the tutorial step (3 to 4, 7 to 8, 11 to 12, 15 to 16) update even when the
		// purchase was refused for lack of funds.
		setLingjianHongdian ();
		//引导
		if (GameData.Instance.ui_jindu == 3) {
			GameData.Instance.ui_jindu = 4;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 7) {
			GameData.Instance.ui_jindu = 8;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 11) {
			GameData.Instance.ui_jindu = 12;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 15) {
			GameData.Instance.ui_jindu = 16;
			LobbyHUDControl.Instance.showTask ();
		}
	}
	public void buyLingjianOK(){
		// Rebuilds the current tab so counts and owned looks come again from the bag.
		setZuzhuangBiaoqian (lingjianType);
	}

	//设置组装属性
	public void setZuzhuangShuxing(int index){
		//引导
		if (GameData.Instance.ui_jindu == 5) {
			// Selects the bag part at index for the current slot. During tutorial steps 5, 9, 13
			// and 17 only index 0 is accepted.
			if (index != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 9) {
			if (index != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 13) {
			if (index != 0) {
				return;
			}
		} else if (GameData.Instance.ui_jindu == 17) {
			if (index != 0) {
				return;
			}
		}
		// Uploads pending purchases and moves the cursor. For slots 0 and 1, it records the index
		// and refreshes the skill description before checking ownership. An unowned part plays a
		// sound, shows a tip and returns without changing zuhelingjian.
		buyLingjianShangchuan ();
		//先重置选择框
		for (int i = 0; i < lingjianPrefabsParent.childCount; i++) {
			lingjianPrefabsParent.GetChild(i).GetChild(10).gameObject.SetActive(false);
		}
		//当前光标
		lingjianPrefabsParent.GetChild(index).GetChild(10).gameObject.SetActive(true);

		switch (lingjianType) {
		case 0:
			xinID = index;
			setShuoming(1);
			if( BagManage.Instant.toupieBag.tl_xin[index].num <= 0){
				// Returning here leaves shuxing, zuhelingjian and the 3D model unchanged.
				Music.Instance ().playSound ("Nothing");
				MyTips.Instance.openTips("请先购买零件");
				return;
			}
			break;
		case 1:
			kuiID = index;
			setShuoming(1);
			if( BagManage.Instant.toupieBag.tl_kui[index].num <= 0){
				Music.Instance ().playSound ("Nothing");
				MyTips.Instance.openTips("请先购买零件");
				return;
			}
			break;
		case 2:
			if( BagManage.Instant.toupieBag.tl_zuo[index].num <= 0){
				Music.Instance ().playSound ("Nothing");
				MyTips.Instance.openTips("请先购买零件");
				return;
			}
			break;
		case 3:
			if( BagManage.Instant.toupieBag.tl_jian[index].num <= 0){
				Music.Instance ().playSound ("Nothing");
				MyTips.Instance.openTips("请先购买零件");
				return;
			}
			break;
		}




		//声音
		Music.Instance ().playSound ("Pitch");
		//先把目前零件属性减掉
		if (zuhelingjian[lingjianType] > -1) {
			// The previous part's stats for this slot are removed before the new part's are added.
			// For example, moving slot 0 from a part with Att 40 to one with Att 55 raises
			// shuxing[0] by 15.
			switch (lingjianType) {
			case 0:
				shuxing[0] -= GameData.Instance.xinObj.dataArray[zuhelingjian[lingjianType]].Att;
				shuxing[1] -= GameData.Instance.xinObj.dataArray[zuhelingjian[lingjianType]].Def;
				shuxing[2] -= GameData.Instance.xinObj.dataArray[zuhelingjian[lingjianType]].Hp;
				shuxing[3] -= GameData.Instance.xinObj.dataArray[zuhelingjian[lingjianType]].Spd;
				shuxing[4] -= GameData.Instance.xinObj.dataArray[zuhelingjian[lingjianType]].Baofa;
				break;
			case 1:
				shuxing[0] -= GameData.Instance.kuiObj.dataArray[zuhelingjian[lingjianType]].Att;
				shuxing[1] -= GameData.Instance.kuiObj.dataArray[zuhelingjian[lingjianType]].Def;
				shuxing[2] -= GameData.Instance.kuiObj.dataArray[zuhelingjian[lingjianType]].Hp;
				shuxing[3] -= GameData.Instance.kuiObj.dataArray[zuhelingjian[lingjianType]].Spd;
				shuxing[4] -= GameData.Instance.kuiObj.dataArray[zuhelingjian[lingjianType]].Baofa;
				break;
			case 2:
				shuxing[0] -= GameData.Instance.zuoObj.dataArray[zuhelingjian[lingjianType]].Att;
				shuxing[1] -= GameData.Instance.zuoObj.dataArray[zuhelingjian[lingjianType]].Def;
				shuxing[2] -= GameData.Instance.zuoObj.dataArray[zuhelingjian[lingjianType]].Hp;
				shuxing[3] -= GameData.Instance.zuoObj.dataArray[zuhelingjian[lingjianType]].Spd;
				shuxing[4] -= GameData.Instance.zuoObj.dataArray[zuhelingjian[lingjianType]].Baofa;
				break;
			case 3:
				shuxing[0] -= GameData.Instance.jianObj.dataArray[zuhelingjian[lingjianType]].Att;
				shuxing[1] -= GameData.Instance.jianObj.dataArray[zuhelingjian[lingjianType]].Def;
				shuxing[2] -= GameData.Instance.jianObj.dataArray[zuhelingjian[lingjianType]].Hp;
				shuxing[3] -= GameData.Instance.jianObj.dataArray[zuhelingjian[lingjianType]].Spd;
				shuxing[4] -= GameData.Instance.jianObj.dataArray[zuhelingjian[lingjianType]].Baofa;
				break;
			}
		}
		//再把新的零件属性加上
		switch (lingjianType) {
		// index points into the bag list, while fb.id points into the data table; zuhelingjian
		// stores fb.id, which later becomes the skin value.
		case 0:
			ToupieChipData fb = BagManage.Instant.toupieBag.tl_xin[index];
			shuoming.transform.GetChild(0).GetComponent<Text>().text =  GameData.Instance.xinObj.dataArray[fb.id].Info1;
			zuhelingjian[lingjianType] = fb.id;
			shuxing[0] += GameData.Instance.xinObj.dataArray[fb.id].Att;
			shuxing[1] += GameData.Instance.xinObj.dataArray[fb.id].Def;
			shuxing[2] += GameData.Instance.xinObj.dataArray[fb.id].Hp;
			shuxing[3] += GameData.Instance.xinObj.dataArray[fb.id].Spd;
			shuxing[4] += GameData.Instance.xinObj.dataArray[fb.id].Baofa;
			break;
		case 1:
			fb = BagManage.Instant.toupieBag.tl_kui[index];
			shuoming.transform.GetChild(0).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[fb.id].Info1;
			zuhelingjian[lingjianType] = fb.id;
			shuxing[0] += GameData.Instance.kuiObj.dataArray[fb.id].Att;
			shuxing[1] += GameData.Instance.kuiObj.dataArray[fb.id].Def;
			shuxing[2] += GameData.Instance.kuiObj.dataArray[fb.id].Hp;
			shuxing[3] += GameData.Instance.kuiObj.dataArray[fb.id].Spd;
			shuxing[4] += GameData.Instance.kuiObj.dataArray[fb.id].Baofa;
			break;
		case 2:
			fb = BagManage.Instant.toupieBag.tl_zuo[index];
			shuoming.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
			zuhelingjian[lingjianType] = fb.id;
			shuxing[0] += GameData.Instance.zuoObj.dataArray[fb.id].Att;
			shuxing[1] += GameData.Instance.zuoObj.dataArray[fb.id].Def;
			shuxing[2] += GameData.Instance.zuoObj.dataArray[fb.id].Hp;
			shuxing[3] += GameData.Instance.zuoObj.dataArray[fb.id].Spd;
			shuxing[4] += GameData.Instance.zuoObj.dataArray[fb.id].Baofa;
			break;
		case 3:
			fb = BagManage.Instant.toupieBag.tl_jian[index];
			shuoming.transform.GetChild(0).GetComponent<Text>().text = string.Empty;
			zuhelingjian[lingjianType] = fb.id;
			shuxing[0] += GameData.Instance.jianObj.dataArray[fb.id].Att;
			shuxing[1] += GameData.Instance.jianObj.dataArray[fb.id].Def;
			shuxing[2] += GameData.Instance.jianObj.dataArray[fb.id].Hp;
			shuxing[3] += GameData.Instance.jianObj.dataArray[fb.id].Spd;
			shuxing[4] += GameData.Instance.jianObj.dataArray[fb.id].Baofa;
			break;
		}
		//换零件3d
		switch (lingjianType) {
		case 0:
			// Shows the chosen mesh for the slot and, when one is chosen, calls UseTLPart on the
			// child with that id under model child 0/slot, each slot with its own z offset.
			zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().setSkinData(0 , zuhelingjian[0] , zuhelingjian[0]<0 ? false : true);
			if (zuhelingjian[0] >= 0) {
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().UseTLPart(zuzhuangtuoluo3d.transform.GetChild(0).GetChild(0).GetChild(zuhelingjian[0]).gameObject , new Vector3 (0f , 0f, 1.89f));
			}
			break;
		case 1:
			zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().setSkinData(1 , zuhelingjian[1] , zuhelingjian[1]<0 ? false : true);
			if (zuhelingjian[1] >= 0) {
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().UseTLPart(zuzhuangtuoluo3d.transform.GetChild(0).GetChild(1).GetChild(zuhelingjian[1]).gameObject , new Vector3 (0f , 0f, 1.97f));
			}
			break;
		case 2:
			zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().setSkinData(2 , zuhelingjian[2] , zuhelingjian[2]<0 ? false : true);
			if (zuhelingjian[2] >= 0) {
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().UseTLPart(zuzhuangtuoluo3d.transform.GetChild(0).GetChild(2).GetChild(zuhelingjian[2]).gameObject , new Vector3 (0f , 0f, 0.78f));
			}
			break;
		case 3:
			zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().setSkinData(3 , zuhelingjian[3] ,zuhelingjian[3]<0 ? false : true);
			if (zuhelingjian[3] >= 0) {
				zuzhuangtuoluo3d.GetComponent<TuoLuoSkin>().UseTLPart(zuzhuangtuoluo3d.transform.GetChild(0).GetChild(3).GetChild(zuhelingjian[3]).gameObject , new Vector3 (0f , 0f, 0.04f));
			}
			break;
		}

		//功力
		power.text = LobbyHUDControl.Instance.getPower (0 ,0 , zuhelingjian).ToString ();

		//改变雷达图
		float[] _shuxing1 = new float[5];
		// Power is computed as if at advance 0, level 0 with the current zuhelingjian; the radar
		// uses the same divide-and-clamp as setTuoluoValue, e.g. Hp 80 over max 200 gives 0.4.
		for (int i = 0; i < 5; i++) {
			_shuxing1[i] = shuxing[i] / GameData.Instance.shuxingMaxObj.dataArray[i].Num;
			if (_shuxing1[i] > 1) {
				_shuxing1[i] = 1;
			}
			if (_shuxing1[i] < 0) {
				_shuxing1[i] = 0;
			}
		}
		tuoluoShuxing.GetComponent<TFTRadarChart>().SetValue(_shuxing1);

		//zuhe按钮
		bool boo = true;
		// The combine button appears once all four slots hold a part id of 0 or more; nothing here
		// hides it again, but openZuzhuang and back do.
		for (int i = 0; i < 4; i++) {
			if (zuhelingjian[i] < 0) {
				boo = false;
				break;
			}
		}
		if (boo) {
			zuheButton.SetActive(true);
			zuheButton.GetComponent<jiesuanMoveScript> ().move ();
		}
		//引导
		if (GameData.Instance.ui_jindu == 5) {
			// Tutorial steps 5, 9, 13 and 17 each move up by one after a successful selection.
			GameData.Instance.ui_jindu = 6;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 9) {
			GameData.Instance.ui_jindu = 10;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 13) {
			GameData.Instance.ui_jindu = 14;
			LobbyHUDControl.Instance.showTask ();
		} else if (GameData.Instance.ui_jindu == 17) {
			GameData.Instance.ui_jindu = 18;
			LobbyHUDControl.Instance.showTask ();
		}
	}

	//组合按钮
	public void zuhe(){
		// Opens the confirmation popup and restarts the button's child 1 by toggling it; tutorial
		// step 18 moves to 19.
		Music.Instance ().playSound ("SureButton");
		openZuzhuangqueren ();
		zuheButton.transform.GetChild (1).gameObject.SetActive (false);
		zuheButton.transform.GetChild (1).gameObject.SetActive (true);
		//引导
		if (GameData.Instance.ui_jindu == 18) {
			GameData.Instance.ui_jindu = 19;
			LobbyHUDControl.Instance.showTask ();
		}
	}
	//组合按钮2
	//创建新的陀螺
	public void zuhe1(){
		// Closes the confirmation and joins the four chosen ids with underscores. For example, {3,
		// 1, 0, 2} gives 3_1_0_2.
		Music.Instance ().playSound ("package");
		closeZuzhuangqueren ();
		Debug.Log ("组合");
		string pifu = string.Empty;
		pifu += zuhelingjian [0] + "_";
		pifu += zuhelingjian [1] + "_";
		pifu += zuhelingjian [2] + "_";
		pifu += zuhelingjian [3];
		
		Debug.Log ("pifu==============="+pifu);
		//把零件消除
		for (int i = 0; i < lingjianPrefabsParent.childCount; i++) {
			// The part rows are rebuilt before the bag counts are lowered, which happens later in
			// zuheOK.
			Destroy(lingjianPrefabsParent.GetChild(i).gameObject);
		}
		switch (lingjianType) {
		case 0:{
				for (int i = 0; i < GameData.Instance.xinObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				break;
			}
		case 1:{
				for (int i = 0; i < GameData.Instance.kuiObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				break;
			}
		case 2:{
				for (int i = 0; i < GameData.Instance.zuoObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				break;
			}
		case 3:{
				for (int i = 0; i < GameData.Instance.jianObj.dataArray.Length; i++) {
					addLingjianPrefabs(i);
				}
				break;
			}
		}
		//组装动画
		zuzhuangtuoluo3d.GetComponent<TuoLuoZuZHuang> ().CreatNewTL ();
		//创建陀螺
		if (GameData.Instance.ui_jindu > 50) {
			// Above tutorial step 50 the build goes to the server, and the server's reply is left
			// to call zuheOK or zuheFail. At step 50 or below, zuheOK(-1) runs locally at once.
			StartCoroutine (servers_UpDataCreatTL (pifu));
		} else {
			zuheOK (-1);
		}
		LobbyHUDControl.Instance.closeTask ();
	}
	/// <summary>
	/// 创建陀螺
	/// </summary>
	IEnumerator servers_UpDataCreatTL(string pifu){
		// Shows the wait dialog for two seconds, closes it, then sends SendToupie with the skin
		// string and a fixed default name.
		Shop.Instance.openDengdai ();
		yield return new WaitForSeconds (2f);
		Shop.Instance.closeDengdai (0);
		MyHttp.Instance.StartCoroutine(MyHttp.Instance.SendToupie(LoginManage.Instant.suid,pifu,
		                                                          "我的新陀螺"));
	}



	public void zuheOK(int iuid){
		//减少零件
		if (BagManage.Instant.toupieBag.tl_xin [zuhelingjian [0]].num > 0) {
			// Each chosen part's count drops by one, but only while it is above zero, so a count
			// never goes negative.
			BagManage.Instant.toupieBag.tl_xin [zuhelingjian [0]].num --;
		}
		if (BagManage.Instant.toupieBag.tl_kui [zuhelingjian [1]].num > 0) {
			BagManage.Instant.toupieBag.tl_kui [zuhelingjian [1]].num --;
		}
		if (BagManage.Instant.toupieBag.tl_zuo [zuhelingjian [2]].num > 0) {
			BagManage.Instant.toupieBag.tl_zuo [zuhelingjian [2]].num --;
		}
		if (BagManage.Instant.toupieBag.tl_jian [zuhelingjian [3]].num > 0) {
			BagManage.Instant.toupieBag.tl_jian [zuhelingjian [3]].num --;
		}
		//零件红点
		setLingjianHongdian ();

		// Rebuilds the whole row list after sortToupieList: list is cleared, old rows are
		// destroyed, the parent height is reset to 0, and a row is added for each sorted entry, so
		// indexes match the new order.
		list.Clear ();
		BagManage.Instant.sortToupieList ();
		for (int i = 0; i < tuoluoPrefabsParent.childCount; i++) {
			Destroy(tuoluoPrefabsParent.GetChild(i).gameObject);
		}
		tuoluoPrefabsParent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (tuoluoPrefabsParent.GetComponent<RectTransform> ().rect.width, 0);
		for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++) {
			addTuoluoPrefabs (i);
		}
		// Selects the entry whose iuid equals the argument; with -1, or an iuid that matches no
		// entry, nothing is selected here.
		for (int i = 0; i < BagManage.Instant.ToupieListCount (); i++) {
			if (BagManage.Instant.toupieList [i].iuid == iuid) {
				xuanzhongTuoluo (list [i], i, false, false);
				break;
			}
		}
		// back(false) runs its assembly branch, which leaves assembly and reselects the entry
		// whose iuid equals loginData.id.
		back (false);
		zuzhuangtuoluo3d.GetComponent<TuoLuoZuZHuang> ().reset ();

		// Adds one to achievement counter 6 and sets the list scrollbar to 0 after 0.1 s; tutorial
		// step 19 moves to 20.
		GameData.Instance.setChengjiu (6, 1);
		StartCoroutine (setTLValue (0));
		//新手引导
		if(GameData.Instance.ui_jindu == 19){
			GameData.Instance.ui_jindu = 20;
			LobbyHUDControl.Instance.showTask();
		}
	}
	/// <summary>
	/// Only the assembly animation is reset; part counts, zuhelingjian and the list are left as
	/// they were.
	/// </summary>
	public void zuheFail(){
		//组装动画
		zuzhuangtuoluo3d.GetComponent<TuoLuoZuZHuang> ().reset ();
	}
	/// <summary>
	/// 移动陀螺列表滚动条到最上方
	/// </summary>
	void setTuoluoListValue(){
		tuoluoScrollbar.value = 0;
	}

	//陀螺零件
	public void addLingjianPrefabs(int index){
		//创建零件预制体
		GameObject obj = Instantiate (lingjianPrefabs , Vector3.zero , Quaternion.identity) as GameObject;
		obj.transform.name = index + string.Empty;
		obj.transform.parent = lingjianPrefabsParent;
		obj.transform.localScale = new Vector3 (1f , 1f , 1f);
		obj.GetComponent<RectTransform>().localPosition = Vector3.zero;
		//隐藏购买按钮
		obj.transform.GetChild (7).gameObject.SetActive (false);
		obj.transform.GetChild (8).gameObject.SetActive (false);
		//初始光标
		obj.transform.GetChild (10).gameObject.SetActive (false);
		ToupieChipData fb;
		switch (lingjianType) {
		case 0:
			// Every row sets the parent height to the category's sprite count times 91, so the
			// final height depends on the sprite array length, not on how many rows were made.
			lingjianPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2 (lingjianPrefabsParent.GetComponent<RectTransform>().rect.width , GameData.Instance.lingjianXin.Length * 91);
			fb = BagManage.Instant.toupieBag.tl_xin[index];
			obj.transform.GetChild(0).GetComponent<Image>().sprite = lingjianIconBg[GameData.Instance.xinObj.dataArray[fb.id].Pinzhi];
			// An owned row gets background 1 and child 5, with children 6 to 9 hidden. An unowned
			// row gets background 0 with children 6 and 9 shown, plus child 7 when Buytype is 0 or
			// child 8 otherwise.
			if( BagManage.Instant.toupieBag.tl_xin[index].num > 0){
				obj.GetComponent<Image>().sprite = lingjianBg[1];
				obj.transform.GetChild(5).gameObject.SetActive(true);
				obj.transform.GetChild(6).gameObject.SetActive(false);
				obj.transform.GetChild(7).gameObject.SetActive(false);
				obj.transform.GetChild(8).gameObject.SetActive(false);
				obj.transform.GetChild(9).gameObject.SetActive(false);
			}else{
				obj.GetComponent<Image>().sprite = lingjianBg[0];
				obj.transform.GetChild(5).gameObject.SetActive(false);
				obj.transform.GetChild(6).gameObject.SetActive(true);
				obj.transform.GetChild(9).gameObject.SetActive(true);
				if(GameData.Instance.xinObj.dataArray[fb.id].Buytype == 0){//金币
					obj.transform.GetChild(7).gameObject.SetActive(true);
				}else{//钻石
					obj.transform.GetChild(8).gameObject.SetActive(true);
				}
			}
			// Child 9 holds the price, child 1 the icon, child 2 the count, child 3 the name and
			// child 4 the info, all taken from the data table row fb.id.
			obj.transform.GetChild(9).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[fb.id].Price.ToString();
			obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianXin[fb.id];
			obj.transform.GetChild(2).GetComponent<Text>().text = BagManage.Instant.toupieBag.tl_xin[index].num.ToString();
			obj.transform.GetChild(3).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[fb.id].Name;
			obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.xinObj.dataArray[fb.id].Info;
			break;
		case 1:
			lingjianPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2 (lingjianPrefabsParent.GetComponent<RectTransform>().rect.width , GameData.Instance.lingjianKui.Length * 91);
			
			fb = BagManage.Instant.toupieBag.tl_kui[index];
			obj.transform.GetChild(0).GetComponent<Image>().sprite = lingjianIconBg[GameData.Instance.kuiObj.dataArray[fb.id].Pinzhi];
			if( BagManage.Instant.toupieBag.tl_kui[index].num > 0){
				obj.GetComponent<Image>().sprite = lingjianBg[1];
				obj.transform.GetChild(5).gameObject.SetActive(true);
				obj.transform.GetChild(6).gameObject.SetActive(false);
				obj.transform.GetChild(7).gameObject.SetActive(false);
				obj.transform.GetChild(8).gameObject.SetActive(false);
				obj.transform.GetChild(9).gameObject.SetActive(false);
			}else{
				obj.GetComponent<Image>().sprite = lingjianBg[0];
				obj.transform.GetChild(5).gameObject.SetActive(false);
				obj.transform.GetChild(6).gameObject.SetActive(true);
				obj.transform.GetChild(9).gameObject.SetActive(true);
				if(GameData.Instance.kuiObj.dataArray[fb.id].Buytype == 0){//金币
					obj.transform.GetChild(7).gameObject.SetActive(true);
				}else{//钻石
					obj.transform.GetChild(8).gameObject.SetActive(true);
				}
			}
			obj.transform.GetChild(9).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[fb.id].Price.ToString();
			obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianKui[fb.id];
			obj.transform.GetChild(2).GetComponent<Text>().text = BagManage.Instant.toupieBag.tl_kui[index].num.ToString();
			obj.transform.GetChild(3).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[fb.id].Name;
			obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.kuiObj.dataArray[fb.id].Info;
			break;
		case 2:
			lingjianPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2 (lingjianPrefabsParent.GetComponent<RectTransform>().rect.width , GameData.Instance.lingjianZuo.Length * 91);
			
			fb = BagManage.Instant.toupieBag.tl_zuo[index];
			obj.transform.GetChild(0).GetComponent<Image>().sprite = lingjianIconBg[GameData.Instance.zuoObj.dataArray[fb.id].Pinzhi];
			if( BagManage.Instant.toupieBag.tl_zuo[index].num > 0){
				obj.GetComponent<Image>().sprite = lingjianBg[1];
				obj.transform.GetChild(5).gameObject.SetActive(true);
				obj.transform.GetChild(6).gameObject.SetActive(false);
				obj.transform.GetChild(7).gameObject.SetActive(false);
				obj.transform.GetChild(8).gameObject.SetActive(false);
				obj.transform.GetChild(9).gameObject.SetActive(false);
			}else{
				obj.GetComponent<Image>().sprite = lingjianBg[0];
				obj.transform.GetChild(5).gameObject.SetActive(false);
				obj.transform.GetChild(6).gameObject.SetActive(true);
				obj.transform.GetChild(9).gameObject.SetActive(true);
				if(GameData.Instance.zuoObj.dataArray[fb.id].Buytype == 0){//金币
					obj.transform.GetChild(7).gameObject.SetActive(true);
				}else{//钻石
					obj.transform.GetChild(8).gameObject.SetActive(true);
				}
			}
			obj.transform.GetChild(9).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[fb.id].Price.ToString();
			obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianZuo[fb.id];
			obj.transform.GetChild(2).GetComponent<Text>().text = BagManage.Instant.toupieBag.tl_zuo[index].num.ToString();
			obj.transform.GetChild(3).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[fb.id].Name;
			obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.zuoObj.dataArray[fb.id].Info;
			break;
		case 3:
			lingjianPrefabsParent.GetComponent<RectTransform>().sizeDelta = new Vector2 (lingjianPrefabsParent.GetComponent<RectTransform>().rect.width , GameData.Instance.lingjianJian.Length * 91);
			fb = BagManage.Instant.toupieBag.tl_jian[index];
			obj.transform.GetChild(0).GetComponent<Image>().sprite = lingjianIconBg[GameData.Instance.jianObj.dataArray[fb.id].Pinzhi];
			if( BagManage.Instant.toupieBag.tl_jian[index].num > 0){
				obj.GetComponent<Image>().sprite = lingjianBg[1];
				obj.transform.GetChild(5).gameObject.SetActive(true);
				obj.transform.GetChild(6).gameObject.SetActive(false);
				obj.transform.GetChild(7).gameObject.SetActive(false);
				obj.transform.GetChild(8).gameObject.SetActive(false);
				obj.transform.GetChild(9).gameObject.SetActive(false);
			}else{
				obj.GetComponent<Image>().sprite = lingjianBg[0];
				obj.transform.GetChild(5).gameObject.SetActive(false);
				obj.transform.GetChild(6).gameObject.SetActive(true);
				obj.transform.GetChild(9).gameObject.SetActive(true);
				if(GameData.Instance.jianObj.dataArray[fb.id].Buytype == 0){//金币
					obj.transform.GetChild(7).gameObject.SetActive(true);
				}else{//钻石
					obj.transform.GetChild(8).gameObject.SetActive(true);
				}
			}
			obj.transform.GetChild(9).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[fb.id].Price.ToString();
			obj.transform.GetChild(1).GetComponent<Image>().sprite = GameData.Instance.lingjianJian[fb.id];
			obj.transform.GetChild(2).GetComponent<Text>().text = BagManage.Instant.toupieBag.tl_jian[index].num.ToString();
			obj.transform.GetChild(3).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[fb.id].Name;
			obj.transform.GetChild(4).GetComponent<Text>().text = GameData.Instance.jianObj.dataArray[fb.id].Info;
			break;
		}
	}

	//打开组装弹窗
	public void openZuzhuangqueren(){
		// Fills the four icons and their parents' quality backgrounds from zuhelingjian. Every
		// slot must hold a part id of 0 or more, which holds when it is opened through the combine
		// button.
		zuzhuangquerenPanel.SetActive (true);
		zuzhuangquerenPanel.transform.GetChild (0).GetComponent<openErjicaidan> ().openObj ();
		zuzhuangImage [0].sprite = GameData.Instance.lingjianXin [zuhelingjian [0]];
		zuzhuangImage [1].sprite = GameData.Instance.lingjianKui [zuhelingjian [1]];
		zuzhuangImage [2].sprite = GameData.Instance.lingjianZuo [zuhelingjian [2]];
		zuzhuangImage [3].sprite = GameData.Instance.lingjianJian [zuhelingjian [3]];
		zuzhuangImage [0].transform.parent.GetComponent<Image> ().sprite = lingjianIconBg [GameData.Instance.xinObj.dataArray [zuhelingjian [0]].Pinzhi];
		zuzhuangImage [1].transform.parent.GetComponent<Image> ().sprite = lingjianIconBg [GameData.Instance.kuiObj.dataArray [zuhelingjian [1]].Pinzhi];
		zuzhuangImage [2].transform.parent.GetComponent<Image> ().sprite = lingjianIconBg [GameData.Instance.zuoObj.dataArray [zuhelingjian [2]].Pinzhi];
		zuzhuangImage [3].transform.parent.GetComponent<Image> ().sprite = lingjianIconBg [GameData.Instance.jianObj.dataArray [zuhelingjian [3]].Pinzhi];
	}
	//关闭组装弹窗
	public void closeZuzhuangqueren(){
		Music.Instance ().playSound ("CloseButton");
		// Closes the popup through openErjicaidan; zuhelingjian stays as it is.
		zuzhuangquerenPanel.transform.GetChild (0).GetComponent<openErjicaidan> ().closeObj ();
	}

	/*-------------------------------------------------------------------------------------*/
	//打开分解界面
	public void openFenjie(){
		Music.Instance ().playSound ("SureButton");
		// The price uses integer division of the displayed power; for example, 1234 gives 123.
		// int.Parse needs power.text to hold a plain integer, as written by the code that fills
		// it.
		GameObject obj = LobbyHUDControl.Instance.NewWindow("Prefabs/UI/fenjie/fenjie_panel",1);
		obj.GetComponent<tuoluofenjieScript>().setPrice (int.Parse(power.text) / 10);
		setTuoluo3d (4);
	}



	/*------------------------------------------------------------------------------------*/

	/// <summary>
	/// 改名字。
	/// </summary>
	public void openSetName(){
		Music.Instance ().playSound ("SureButton");
		setTuoluo3d (2);
		// Shows the rename price and the rename model, and puts the selected entry's current name
		// in the input field.
		setNamePrice.text = GameData.setTuoluoNamePrice.ToString ();
		xiugaiNamePanel.SetActive (true);
		xiugaiNamePanel.transform.GetChild (0).GetComponent<openErjicaidan> ().openObj ();

		tuoluoName.text = getTuoluo().gyroName;
	}
	/// <summary>
	/// 关闭修改昵称界面。
	/// </summary>
	public void closeSetName(){
		Music.Instance ().playSound ("CloseButton");
		// Moves the list model's child 0 back to local y 0.4 almost at once, then shows the list
		// model again.
		tuoluoliebiao3d.transform.GetChild (0).DOLocalMoveY (0.4f, 0.01f);
		setTuoluo3d (0);
		xiugaiNamePanel.transform.GetChild (0).GetComponent<openErjicaidan> ().closeObj ();
	}
	/// <summary>
	/// 随机名字
	/// </summary>
	public void suijiName(){
		Music.Instance ().playSound ("SureButton");
		string name = string.Empty;
		// Picks one random row from each name table; Random.Next's upper bound is excluded, so
		// each index falls between 0 and Length - 1.
		name += GameData.Instance.tuoluoXingObj.dataArray [LobbyHUDControl.Instance.rand.Next (0 , GameData.Instance.tuoluoXingObj.dataArray.Length)].Xing;
		name += GameData.Instance.tuoluoMingObj.dataArray [LobbyHUDControl.Instance.rand.Next (0 , GameData.Instance.tuoluoMingObj.dataArray.Length)].Ming;	

		tuoluoName.text = name;
	}
	/// <summary>
	/// 设置名字
	/// </summary>
	public void setName(){
		Music.Instance ().playSound ("SureButton");
		// An empty input does nothing. Otherwise the name must differ from the current one, be at
		// most 6 UTF-16 characters and pass the sensitive-word check. If there are enough diamonds
		// the rename request is sent; otherwise the diamond shop opens. No diamonds are taken
		// here.
		if (tuoluoName.text != null && tuoluoName.text != string.Empty) {
			if(tuoluoName.text.Equals(getTuoluo().gyroName)){
				MyTips.Instance.openTips("昵称相同，无法修改");
				return;
			}
			if(tuoluoName.text.Length > 6){
				MyTips.Instance.openTips("最多输入6个字");
				return;
			}
			if(MinGanCi.Instant.isMinGan(tuoluoName.text)){
				MyTips.Instance.openTips("存在敏感字，无法使用");
				return;
			}
			if(GameData.diamond >= GameData.setTuoluoNamePrice){
				MyHttp.Instance.StartCoroutine (MyHttp.Instance.AlterToupieName(LoginManage.Instant.suid , getTuoluo().iuid , tuoluoName.text));
			}else{
				GameData.openDiamond();
			}
		}
	}
	/// <summary>
	/// 设置名字ok
	/// </summary>
	public void setNameOK(string name){
		// Writes the new name to row xuanzhongID and to myName, so the selection must still point
		// at the renamed entry.
		list [xuanzhongID].transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = name;
		myName.text = name;
	}
	/*------------------------------------------------------------------------------------*/

	//升阶升星
	public void openUpStar(){
		Music.Instance ().playSound ("SureButton");
		//效果
		upTexiao.gameObject.SetActive (false);
		// Hides the level-up effects, opens the upgrade panel, fills it through openUpStarOK,
		// hides the three exp effects, and moves tutorial step 51 to 52.
		upYueliangTexiao.gameObject.SetActive(false);
		upTaiyangTexiao.gameObject.SetActive(false);
		upTexiao1.gameObject.SetActive (false);

		tuoluoUpStarPanel.transform.GetChild (0).GetComponent<openErjicaidan> ().openObj ();
		openUpStarOK ();

		for (int i = 0;i < 3;i++) {
			expTexiao[i].gameObject.SetActive(false);
		}
		if (GameData.Instance.ui_jindu == 51) {
			GameData.Instance.ui_jindu = 52;
			LobbyHUDControl.Instance.showTask ();
		}
	}
	public void openUpStarOK(){
		// Refreshes the upgrade panel from the selected entry. It also runs 0.1 s after every
		// upStar, so star, lv and expNum are reloaded from the stored data each time.
		tuoluoUpStarPanel.SetActive (true);
		for (int i = 0; i < itemNum.Length; i++) {
			GameData.setItemNum (itemNum [i], i);
		}
		setTuoluo3d (3);
		for (int i = 0; i < 4; i++) {
			tuoluolingjian [i] = getTuoluo ().skinData [i];
		}
		star = getTuoluo ().advance;
		lv = getTuoluo ().gyrolevel;
		expNum = getTuoluo ().gyroexp;

		for (int i = 0; i < xingxingTexiao.Length; i++) {
			xingxingTexiao [i].SetActive (false);
			yueliangTexiao [i].SetActive (false);
			taiyangTexiao [i].SetActive (false);
		}
		// As in the list view, lv + 1 star effects light up in the array chosen by star.
		if (star == 0) {
			for (int i = 0; i <= lv; i++) {
				xingxingTexiao [i].SetActive (true);
			}
		} else if (star == 1) {
			for (int i = 0; i <= lv; i++) {
				yueliangTexiao [i].SetActive (true);
			}
		} else if (star == 2) {
			for (int i = 0; i <= lv; i++) {
				taiyangTexiao [i].SetActive (true);
			}
		}

		showUpDate ();
		// The before column is getLingjianShuxing for the current star and lv.
		int[] _lingjianShuxing = getLingjianShuxing (star, lv, tuoluolingjian);
		for (int i = 0; i < upStarQian.Length; i++) {
			upStarQian [i].text = _lingjianShuxing [i].ToString ();
		}
		if (lv < 5) {
			taitou.SetActive(true);
			jiantou.SetActive (true);
			yimanji.SetActive (false);
			// The after column adds xingjiObj row star * 6 + lv. For example, star 1, lv 2 reads
			// row 8; Spd is copied unchanged because that table adds no speed.
			upStarHou [0].text = (_lingjianShuxing [0] + GameData.Instance.xingjiObj.dataArray [star * 6 + lv].Addatt).ToString ();
			upStarHou [1].text = (_lingjianShuxing [1] + GameData.Instance.xingjiObj.dataArray [star * 6 + lv].Adddef).ToString ();
			upStarHou [2].text = (_lingjianShuxing [2] + GameData.Instance.xingjiObj.dataArray [star * 6 + lv].Addhp).ToString ();
			upStarHou [3].text = upStarQian[3].text;
			upStarHou [4].text = (_lingjianShuxing [4] + GameData.Instance.xingjiObj.dataArray [star * 6 + lv].Addbaofa).ToString ();

			for (int i = 0; i < upStarQian.Length; i++) {
				upStarHou [i].gameObject.SetActive(true);
			}

			item[0].SetActive(true);
			item[1].SetActive(true);
			item[2].SetActive(true);
			item[3].SetActive(false);
			item[4].SetActive(false);
		}else{
			// At level 5: star 0 shows only item 3, star 1 shows only item 4, and star 2 hides
			// every item. The after column is hidden and the full-level marker is shown.
			if(star < 2){
				item[0].SetActive(false);
				item[1].SetActive(false);
				item[2].SetActive(false);
				item[3].SetActive(false);
				item[4].SetActive(false);
				if(star == 0){
					item[3].SetActive(true);
				}else{
					item[4].SetActive(true);
				}
			}else{
				for (int i = 0; i < item.Length; i++) {
					item[i].SetActive(false);
				}
			}

			for (int i = 0; i < upStarQian.Length; i++) {
				upStarHou [i].gameObject.SetActive(false);
			}
			yimanji.SetActive(true);
			taitou.SetActive(false);
			jiantou.SetActive (false);
		}
		if (lv < 5) {
			// The exp requirement row here is star * 5 + lv. For example, star 1, lv 2 reads row
			// 7, and at level 5 the label shows row star * 5 + 4 on both sides with a full bar.
			exp.text = expNum + string.Empty + "/" + GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp + string.Empty;
			expTiao.fillAmount = expNum * 1f / GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp;
		} else {
			exp.text = GameData.Instance.xingjiObj.dataArray [star * 5 + 4].Xiaohaoexp + string.Empty + "/" + GameData.Instance.xingjiObj.dataArray [star * 5 + 4].Xiaohaoexp + string.Empty;
			expTiao.DOFillAmount (1f , 0.01f);
		}
		// At advance 2, level 5, the upgrade button gives way to yichuzhan.
		if (star == 2 && lv == 5) {
			upButton.SetActive (false);
			yichuzhan.SetActive (true);
		}
	}
	public void closeUpStar(){
		Music.Instance ().playSound ("CloseButton");
		//升阶使用经验提升卡http
		foreach (System.Collections.Generic.KeyValuePair<string, ToupieCradInfo> kv in BagManage.Instant.toupieCradInfoDict) {
			// Uploads every buffered card use through UseToupieCradCash; the dictionary is not
			// cleared here.
			MyHttp.Instance.StartCoroutine(MyHttp.Instance.UseToupieCradCash(LoginManage.Instant.suid , kv.Value));
		}

		// Moves the list model's child 0 back to (0, 0.4) almost at once and shows the list model
		// again.
		tuoluoliebiao3d.transform.GetChild (0).DOLocalMove (new Vector2(0f , 0.4f), 0.01f);
		tuoluoUpStarPanel.transform.GetChild (0).GetComponent<openErjicaidan> ().closeObj ();
		setTuoluo3d (0);
		// Rebuilds the row list sorted, as zuheOK does, and then reselects the entry whose iuid
		// equals loginData.id, not necessarily the one just upgraded.
		list.Clear ();
		BagManage.Instant.sortToupieList ();
		for (int i = 0; i < tuoluoPrefabsParent.childCount; i++) {
			Destroy(tuoluoPrefabsParent.GetChild(i).gameObject);
		}
		tuoluoPrefabsParent.GetComponent<RectTransform> ().sizeDelta = new Vector2 (tuoluoPrefabsParent.GetComponent<RectTransform> ().rect.width, 0);
		for (int i = 0; i < BagManage.Instant.ToupieListCount(); i++) {
			addTuoluoPrefabs (i);
		}
		for (int i = 0; i < BagManage.Instant.ToupieListCount (); i++) {
			if (BagManage.Instant.toupieList [i].iuid.Equals(LoginManage.Instant.loginData.id)) {
				xuanzhongTuoluo (list [i], i, false, false);
				break;
			}
		}
		// The power label is refreshed from whatever getTuoluo now returns.
		power.text = getTuoluo ().getPower().ToString();

		if (GameData.Instance.ui_jindu == 53) {
			GameData.Instance.ui_jindu = 54;
			LobbyHUDControl.Instance.showTask ();
		}
	}
	public int[] getLingjianShuxing(int star , int lv , int[] lingjian){
		// Sums the stats of the parts in the four slots, skipping any slot below 0, then adds
		// xingjiObj rows 0 to star * 6 + lv - 1. For example, star 0, lv 3 adds rows 0, 1 and 2.
		// Raw integer totals are returned.
		int[] _shuxing = new int[5];
		if (lingjian [0] > -1) {
			_shuxing [0] += GameData.Instance.xinObj.dataArray [lingjian [0]].Att;
			_shuxing [1] += GameData.Instance.xinObj.dataArray [lingjian [0]].Def;
			_shuxing [2] += GameData.Instance.xinObj.dataArray [lingjian [0]].Hp;
			_shuxing [3] += GameData.Instance.xinObj.dataArray [lingjian [0]].Spd;
			_shuxing [4] += GameData.Instance.xinObj.dataArray [lingjian [0]].Baofa;
		}
		if (lingjian [1] > -1) {
			_shuxing [0] += GameData.Instance.kuiObj.dataArray [lingjian [1]].Att;
			_shuxing [1] += GameData.Instance.kuiObj.dataArray [lingjian [1]].Def;
			_shuxing [2] += GameData.Instance.kuiObj.dataArray [lingjian [1]].Hp;
			_shuxing [3] += GameData.Instance.kuiObj.dataArray [lingjian [1]].Spd;
			_shuxing [4] += GameData.Instance.kuiObj.dataArray [lingjian [1]].Baofa;
		}
		if (lingjian [2] > -1) {
			_shuxing [0] += GameData.Instance.zuoObj.dataArray [lingjian [2]].Att;
			_shuxing [1] += GameData.Instance.zuoObj.dataArray [lingjian [2]].Def;
			_shuxing [2] += GameData.Instance.zuoObj.dataArray [lingjian [2]].Hp;
			_shuxing [3] += GameData.Instance.zuoObj.dataArray [lingjian [2]].Spd;
			_shuxing [4] += GameData.Instance.zuoObj.dataArray [lingjian [2]].Baofa;
		}
		if (lingjian [3] > -1) {
			_shuxing [0] += GameData.Instance.jianObj.dataArray [lingjian [3]].Att;
			_shuxing [1] += GameData.Instance.jianObj.dataArray [lingjian [3]].Def;
			_shuxing [2] += GameData.Instance.jianObj.dataArray [lingjian [3]].Hp;
			_shuxing [3] += GameData.Instance.jianObj.dataArray [lingjian [3]].Spd;
			_shuxing [4] += GameData.Instance.jianObj.dataArray [lingjian [3]].Baofa;
		}
		for (int i = 0; i < star * 6 + lv; i++) {
			_shuxing[0] += GameData.Instance.xingjiObj.dataArray [i].Addatt;
			_shuxing[1] += GameData.Instance.xingjiObj.dataArray [i].Adddef;
			_shuxing[2] += GameData.Instance.xingjiObj.dataArray [i].Addhp;
			_shuxing[4] += GameData.Instance.xingjiObj.dataArray [i].Addbaofa;
		}
		return _shuxing;
	}

	/// <summary>
	/// 使用经验提升卡，
	/// </summary>
	public void useItem(int id){
		// id 0 to 2 are exp cards, used only while lv < 5; higher ids are advance cards.
		Music.Instance ().playSound ("Exp");
		useItemID = id;
		//经验提升卡
		if (id < 3) {
			if (lv < 5) {
				//用之前先提交数据
				if (BagManage.Instant.toupieCradInfoDict.Count == 0) {
					// Before the first card of a batch, when the card buffer is empty, a
					// ToupieCach snapshot of level, advance and exp is stored for the entry whose
					// iuid equals loginData.id.
					ToupieData tl = BagManage.Instant.getToupie (LoginManage.Instant.loginData.id);
					ToupieCach toupieCach = new ToupieCach ();
					
					toupieCach.iuid = tl.iuid;
					toupieCach.gyrolevel = tl.gyrolevel;
					toupieCach.advance = tl.advance;
					toupieCach.gyroexp = tl.gyroexp;
					BagManage.Instant.SetToupieCach (toupieCach);
				}

				// An owned card is buffered as a ToupieCradInfo carrying the selected iuid, the
				// card's Addexp, 4 and the card id. A card already buffered just has its count
				// raised. A new card first causes the existing buffer to upload. Both cases then
				// apply the card at once through useItemOK.
				if (BagManage.Instant.toupieBag.tl_expCard [id].num > 0) {
					ToupieCradInfo toupieCradInfo = new ToupieCradInfo (getTuoluo ().iuid.ToString (), GameData.Instance.itemObj.dataArray [id].Addexp, 4, id);
					if (BagManage.Instant.HasToupieCardUse (toupieCradInfo.cardUseId)) {
						BagManage.Instant.AlterToupieCradInfoDict (toupieCradInfo, 1);
						useItemOK ();
					} else {
						foreach (System.Collections.Generic.KeyValuePair<string, ToupieCradInfo> kv in BagManage.Instant.toupieCradInfoDict) {
							MyHttp.Instance.StartCoroutine (MyHttp.Instance.UseToupieCradCash (LoginManage.Instant.suid, kv.Value));
						}
						BagManage.Instant.AlterToupieCradInfoDict (toupieCradInfo, 1);
						useItemOK ();
					}
				} else {
					// Without the card, the buffer is uploaded and the shop opens at that card.
					foreach (System.Collections.Generic.KeyValuePair<string, ToupieCradInfo> kv in BagManage.Instant.toupieCradInfoDict) {
						MyHttp.Instance.StartCoroutine (MyHttp.Instance.UseToupieCradCash (LoginManage.Instant.suid, kv.Value));
					}
					GameData.openShangcheng (id);
				}
			}
		} else {
			//初级升阶卡，中高级升星卡，提醒前置
			//初级
			if (star < 2) {
				// Advance cards work only below star 2. An analytics event is sent with 1 plus the
				// number of entries already at the next advance; for example, two entries at
				// advance 1 give nh = 3. Then GetAdvanceGyro is requested.
				if (BagManage.Instant.toupieBag.tl_expCard [id].num > 0) {
					int nh = 1;
					int ny = 1;
					if (star == 0) {
						for (int i = 0; i < BagManage.Instant.toupieList.Count; i++) {
							if (BagManage.Instant.toupieList[i].advance == 1) {
								nh++;
							}
						}
						TalkingDataControl.OnEvent (11 ,8, nh);
					} else {
						for (int i = 0; i < BagManage.Instant.toupieList.Count; i++) {
							if (BagManage.Instant.toupieList[i].advance == 2) {
								ny++;
							}
						}
						TalkingDataControl.OnEvent (12 ,8, ny);
					}

					StartCoroutine (MyHttp.Instance.GetAdvanceGyro (getTuoluo ().iuid, star));
				} else {
					foreach (System.Collections.Generic.KeyValuePair<string, ToupieCradInfo> kv in BagManage.Instant.toupieCradInfoDict) {
						MyHttp.Instance.StartCoroutine (MyHttp.Instance.UseToupieCradCash (LoginManage.Instant.suid, kv.Value));
					}
					GameData.openShangcheng (id);
				}
			} else {
				// At star 2 a tip is shown instead.
				MyTips.Instance.openTips ("已满级");
			}

		}
	}
	/// <summary>
	/// 使用物品经验卡表面成功后
	/// </summary>
	public void useItemOK(){
		// Decrements the used card locally and refreshes red dots, task counter 0 and item counts.
		// An exp card adds exp and may trigger a level-up; an advance card calls upStar at once.
		BagManage.Instant.toupieBag.tl_expCard [useItemID].num --;

		setTuoluoUpHongdian ();

		GameData.Instance.setRenwu (0, 1);

		for (int i = 0; i < itemNum.Length; i++) {
			GameData.setItemNum (itemNum [i], i);
		}
		
		if(useItemID < 3){
			//效果
			expTexiao[useItemID].gameObject.SetActive(true);
			// Each exp card's effect starts at the origin and moves over 1 s to its own offset;
			// card 1 also moves tutorial step 52 to 53 and calls UpTempoData(55).
			expTexiao[useItemID].transform.localPosition = new Vector2 (0f , 0f);
			switch(useItemID){
			case 0:
				expTexiao[useItemID].transform.DOLocalMove (new Vector2 (88f , 66f), 1f);
				break;
			case 1:
				expTexiao[useItemID].transform.DOLocalMove (new Vector2 (0f , 66f), 1f);
				if (GameData.Instance.ui_jindu == 52) {
					GameData.Instance.ui_jindu = 53;
					LobbyHUDControl.Instance.showTask ();
					StartCoroutine (MyHttp.Instance.UpTempoData (55));
				}
				break;
			case 2:
				expTexiao[useItemID].transform.DOLocalMove (new Vector2 (-88f , 66f), 1f);
				break;
			}
			// The new exp is written straight onto the selected ToupieData.
			expNum += GameData.Instance.itemObj.dataArray [useItemID].Addexp;
			//临时处理，数据不存
			getTuoluo().gyroexp = expNum;


			// The fill ratio uses xingjiObj row star * 5 + lv. For example, a requirement of 100
			// with exp going 80 to 130 gives ratio 1.3, which takes the overflow branch.
			float _width = expNum * 1f / GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp;
			if(_width < 1f){
				exp.text = expNum + string.Empty + "/" + GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp + string.Empty;
				expTiao.DOFillAmount(_width , 0.1f);
			}else{
				if(lv < 5){
					// In that example shengyuExp is 30; if the next row needs 150, width is 0.2.
					// The bar fills to 1 and setFill runs, so one card causes at most one upStar.
					width = (expNum - GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp) * 1f / GameData.Instance.xingjiObj.dataArray [star * 5 + lv + 1].Xiaohaoexp;
				}
				shengyuExp = expNum - GameData.Instance.xingjiObj.dataArray [star * 5 + lv].Xiaohaoexp;
				expTiao.DOFillAmount(1f , 0.1f).OnComplete(setFill);
			}
		}else{
			//升星
			upStar();
			//临时处理，数据不存
			getTuoluo().gyroexp = 0;
			// After an advance card the stored exp is zeroed and the bar empties.
			expTiao.DOFillAmount(0f , 0.1f);
		}
	}

	void setFill(){
		// Runs when the full-bar tween ends. Below level 5 it sends an event and calls upStar,
		// which raises lv and sets expNum to shengyuExp; the bar then restarts from 0 toward
		// width, or stays full if lv reached 5.
		if (lv < 5) {
            TalkingDataControl.OnEvent(13, 0, 1);
			upStar();//继续升星
			if(lv < 5){
				expTiao.fillAmount = 0;
				expTiao.DOFillAmount(width , 0.1f);
			} else {
				expTiao.fillAmount = 1;
			}
		} else {
			expTiao.fillAmount = 1;
		}
	}

	//升星
	public void upStar(){
		//效果
		if (lv < 5) {
			// Has three outcomes: below level 5 it raises the level; at level 5 and star below 2
			// it raises the advance and resets level and exp; at star 2, level 5 it just pins exp
			// to the full requirement.
			upTexiao.gameObject.SetActive (false);
			upYueliangTexiao.gameObject.SetActive (false);
			upTaiyangTexiao.gameObject.SetActive (false);
			switch (star) {
			case 0:
				// The effect's x position is -213 + lv * 25, taken before the increment: lv 0
				// gives -213 and lv 4 gives -113; the y is taken from upTexiao.
				upTexiao.transform.localPosition = new Vector2 (-213 + lv * 25, upTexiao.transform.localPosition.y);
				upTexiao.gameObject.SetActive (true);
				break;
			case 1:
				upYueliangTexiao.transform.localPosition = new Vector2 (-213 + lv * 25, upTexiao.transform.localPosition.y);
				upYueliangTexiao.gameObject.SetActive (true);
				break;
			case 2:
				upTaiyangTexiao.transform.localPosition = new Vector2 (-213 + lv * 25, upTexiao.transform.localPosition.y);
				upTaiyangTexiao.gameObject.SetActive (true);
				break;
			}

			// Turning upTexiao1 off and then on restarts it.
			upTexiao1.gameObject.SetActive (false);
			upTexiao1.gameObject.SetActive (true);
			//升星
			lv += 1;
			// Reaching level 5 uploads the card buffer and adds to achievement counter 16.
			if (lv == 5) {
				//五星成就
				//升阶使用经验提升卡http
				foreach (System.Collections.Generic.KeyValuePair<string, ToupieCradInfo> kv in BagManage.Instant.toupieCradInfoDict) {
					MyHttp.Instance.StartCoroutine (MyHttp.Instance.UseToupieCradCash (LoginManage.Instant.suid, kv.Value));
				}

				GameData.Instance.setChengjiu (16, 1);
			}
			//等级存储
			getTuoluo ().gyrolevel = lv;
			// loginData is updated only when the entry is the played one, so the ranking sync
			// below changes only in that case.
			if(getTuoluo().isplay == 1){
				LoginManage.Instant.loginData.starlevel = lv;
			}
			//经验存储
			expNum = shengyuExp;
			// The leftover exp from useItemOK becomes the new level's exp.
			getTuoluo ().gyroexp = expNum;
		} else if (star < 2) {
			//升阶的时候播放protexiao
			jinjieTexiao.Play();

			// Advancing stores the new advance, sets level and exp to 0, and adds to achievement
			// counter 17 or 18 for star 1 or 2.
			star += 1;
			getTuoluo ().advance = star;
			if(getTuoluo().isplay == 1){
				LoginManage.Instant.loginData.advance = star;
			}
			getTuoluo ().gyrolevel = 0;
			getTuoluo ().gyroexp = 0;
			if (star == 1) {
				GameData.Instance.setChengjiu (17, 1);
			} else if (star == 2) {
				GameData.Instance.setChengjiu (18, 1);
			}
		} else {
			// At the top pair the exp is pinned to row star * 5 + 4's requirement, so the bar
			// reads full.
			expNum = GameData.Instance.xingjiObj.dataArray [star * 5 + 4].Xiaohaoexp;
			getTuoluo ().gyroexp = expNum;
		}

		// Copies loginData's advance, level and skin into the player's world and friend ranking
		// rows matched by suid.
		for (int i = 0; i < GameData.rankWorld_All.Count; i++) {
			if (GameData.rankWorld_All [i].suid.Equals (LoginManage.Instant.loginData.suid)) {
				GameData.rankWorld_All [i].advance = LoginManage.Instant.loginData.advance;
				GameData.rankWorld_All [i].starLevel = LoginManage.Instant.loginData.starlevel;
				GameData.rankWorld_All [i].skin = LoginManage.Instant.loginData.skin;
				break;
			}
		}
		for (int i = 0; i < GameData.rankFriend_All.Count; i++) {
			if (GameData.rankFriend_All [i].suid.Equals (LoginManage.Instant.loginData.suid)) {
				GameData.rankFriend_All [i].advance = LoginManage.Instant.loginData.advance;
				GameData.rankFriend_All [i].starLevel = LoginManage.Instant.loginData.starlevel;
				GameData.rankFriend_All [i].skin = LoginManage.Instant.loginData.skin;
				break;
			}
		}

		// Recomputes the stored power, then reopens the panel after 0.1 s to show the new state.
		getTuoluo ().doUpDataPower ();//计算功率
		Invoke ("openUpStarOK" , 0.1f);
		Music.Instance ().playSound ("StarUp");
	}
	/// <summary>
	/// 显示陀螺强化信息
	/// </summary>
	public void showUpDate(){
		// Needs a selection; getTuoluo is used without a null check. It refreshes power, the part
		// summary, name and stars, radar, upgrade panel header and the selected row.
		kezuzhuangHongdian.SetActive (false);
		power.text = getTuoluo().getPower().ToString();
		tuoluoUpStarPower.text = power.text;
		// A positive buildable count shows that count with the red dot. Otherwise the number of
		// part categories owned is shown, or a no-parts text when that is 0.
		if (getKezuzhuang ()> -1) {
			yongyouNum.text = "可组装" +getKezuzhuang () + "个";
			kezuzhuangHongdian.SetActive(true);
		} else if (getJileilingjian () > 0) {
			yongyouNum.text = "已有" + getJileilingjian () + "类零件";
		} else{
			yongyouNum.text = "无零件";
		}
		myName.text = getTuoluo().gyroName;
		// The list stars light for i < gyrolevel, so level 3 lights three stars. The sprites are
		// xingxing_Da[advance] for the background and [advance + 3] for the fill, so at least six
		// sprites are needed.
		for (int i = 0; i < myXX.Length; i++) {
			myXXbg[i].sprite = GameData.Instance.xingxing_Da[getTuoluo().advance];
			myXX[i].sprite = GameData.Instance.xingxing_Da[getTuoluo().advance + 3];
			myXXbg[i].gameObject.SetActive(true);
			if(i < getTuoluo().gyrolevel){
				myXX[i].gameObject.SetActive(true);
			}else{
				myXX[i].gameObject.SetActive(false);
			}
		}
		// The radar is drawn from xuanzhongID, so the index and the iuid must point at the same
		// entry.
		setTuoluoValue (xuanzhongID);

		tuoluoUpStarName.text = myName.text;
		for (int i = 0; i < upStarXX.Length; i++) {
			upStarXXbg[i].sprite = GameData.Instance.xingxing_Da[getTuoluo().advance];
			upStarXX[i].sprite = GameData.Instance.xingxing_Da[getTuoluo().advance + 3];
			// The upgrade panel stars use the cached lv field, not the entry's gyrolevel.
			if(i < lv){
				upStarXX[i].gameObject.SetActive(true);
			}else{
				upStarXX[i].gameObject.SetActive(false);
			}
		}

		// The selected row's power text and tuoluoObjScript state are refreshed in place, without
		// rebuilding the list.
		list [xuanzhongID].transform.GetChild (0).GetChild (4).GetComponent<Text> ().text = getTuoluo ().getPower ().ToString ();
		list [xuanzhongID].GetComponent<tuoluoObjScript> ().init (getTuoluo ().advance, getTuoluo ().gyrolevel, getTuoluo ().gyroName,
		                                                           getTuoluo ().isplay == 1 ? true : false);
	}


	public int getKezuzhuang(){
		// Sums owned counts per category (all stay 0 when toupieBag is null). Returns -1 if any
		// category has none; otherwise returns the smallest sum. For example, sums of 3, 1, 2 and
		// 5 give 1.
		int[] _zulingjian = new int[4];
		if (BagManage.Instant.toupieBag != null) {
			for (int i = 0; i < BagManage.Instant.toupieBag.tl_xin.Count; i++) {
				if (BagManage.Instant.toupieBag.tl_xin[i].num > 0) {
					_zulingjian[0] += BagManage.Instant.toupieBag.tl_xin[i].num;
				}
			}
			for (int i = 0; i < BagManage.Instant.toupieBag.tl_kui.Count; i++) {
				if (BagManage.Instant.toupieBag.tl_kui[i].num > 0) {
					_zulingjian[1] += BagManage.Instant.toupieBag.tl_kui[i].num;
				}
			}
			for (int i = 0; i < BagManage.Instant.toupieBag.tl_zuo.Count; i++) {
				if (BagManage.Instant.toupieBag.tl_zuo[i].num > 0) {
					_zulingjian[2] += BagManage.Instant.toupieBag.tl_zuo[i].num;
				}
			}
			for (int i = 0; i < BagManage.Instant.toupieBag.tl_jian.Count; i++) {
				if (BagManage.Instant.toupieBag.tl_jian[i].num > 0) {
					_zulingjian[3] += BagManage.Instant.toupieBag.tl_jian[i].num;
				}
			}
		}
		if (_zulingjian [0] <= 0 || _zulingjian [1] <= 0 || _zulingjian [2] <= 0 || _zulingjian [3] <= 0) {
			return -1;
		}
		// 10000000 only serves as a starting value larger than any expected sum for the minimum
		// search.
		int num = 10000000;
		for (int i = 0; i < 4; i++) {
			if (_zulingjian[i] < num) {
				num = _zulingjian[i];
			}
		}
		return num;
	}
	/// <summary>
	/// 已经拥有的类型
	/// </summary>
	/// <returns>The jileilingjian.</returns>
	public int getJileilingjian(){
		// Counts how many of the four categories hold at least one part, from 0 to 4. Each slot
		// keeps the last positive count seen, but only whether it is above zero matters.
		int[] _zulingjian = new int[4];
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_xin.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_xin[i].num > 0) {
				_zulingjian[0] = BagManage.Instant.toupieBag.tl_xin[i].num;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_kui.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_kui[i].num > 0) {
				_zulingjian[1] = BagManage.Instant.toupieBag.tl_kui[i].num;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_zuo.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_zuo[i].num > 0) {
				_zulingjian[2] = BagManage.Instant.toupieBag.tl_zuo[i].num;
			}
		}
		for (int i = 0; i < BagManage.Instant.toupieBag.tl_jian.Count; i++) {
			if (BagManage.Instant.toupieBag.tl_jian[i].num > 0) {
				_zulingjian[3] = BagManage.Instant.toupieBag.tl_jian[i].num;
			}
		}
		int index = 0;
		for (int i = 0; i < 4; i++) {
			if (_zulingjian[i] > 0) {
				index ++;
			}
		}

		return index;

	}

	//技能说明
	public void setShuoming(int type){
		// type 0 reads the active and passive skill parts from the selected entry's skinData[0]
		// and skinData[1] into tuoluoshuoming. Any other type reads xinID and kuiID into shuoming.
		int xin = 0;
		int kui = 0;
		if (type == 0) {
			xin = this.getTuoluo ().skinData [0];
			kui = this.getTuoluo ().skinData [1];
			tuoluoshuoming.transform.GetChild (1).GetChild (1).GetComponent<Image> ().sprite = GameData.Instance.zhudongjineng [xin];
			tuoluoshuoming.transform.GetChild (1).GetChild (1).GetChild (0).GetComponent<Text> ().text = GameData.Instance.xinObj.dataArray [xin].Jinengname;
			tuoluoshuoming.transform.GetChild (1).GetChild (1).GetChild (2).GetComponent<Text> ().text = GameData.Instance.xinObj.dataArray [xin].Info;

			tuoluoshuoming.transform.GetChild (1).GetChild (2).GetComponent<Image> ().sprite = GameData.Instance.beidongjineng [kui];
			tuoluoshuoming.transform.GetChild (1).GetChild (2).GetChild (0).GetComponent<Text> ().text = GameData.Instance.kuiObj.dataArray [kui].Name;
			tuoluoshuoming.transform.GetChild (1).GetChild (2).GetChild (2).GetComponent<Text> ().text = GameData.Instance.kuiObj.dataArray [kui].Info1;
		} else {
			xin = xinID;
			kui = kuiID;
			// A slot still at -1 gets the sprite at index 8 of beidongjineng and fixed texts in
			// place of part data.
			if (xin > -1) {
				shuoming.transform.GetChild (1).GetChild (1).GetComponent<Image> ().sprite = GameData.Instance.zhudongjineng [xin];
				shuoming.transform.GetChild (1).GetChild (1).GetChild (0).GetComponent<Text> ().text = GameData.Instance.xinObj.dataArray [xin].Jinengname;
				shuoming.transform.GetChild (1).GetChild (1).GetChild (2).GetComponent<Text> ().text = GameData.Instance.xinObj.dataArray [xin].Info;
			} else {
				shuoming.transform.GetChild (1).GetChild (1).GetComponent<Image> ().sprite = GameData.Instance.beidongjineng [8];
				shuoming.transform.GetChild (1).GetChild (1).GetChild (0).GetComponent<Text> ().text = "未选中";
				shuoming.transform.GetChild (1).GetChild (1).GetChild (2).GetComponent<Text> ().text = "暂无兽魂核心选中";
			}
			if (kuiID > -1) {
				shuoming.transform.GetChild (1).GetChild (2).GetComponent<Image> ().sprite = GameData.Instance.beidongjineng [kui];
				shuoming.transform.GetChild (1).GetChild (2).GetChild (0).GetComponent<Text> ().text = GameData.Instance.kuiObj.dataArray [kui].Name;
				shuoming.transform.GetChild (1).GetChild (2).GetChild (2).GetComponent<Text> ().text = GameData.Instance.kuiObj.dataArray [kui].Info1;
			} else {
				shuoming.transform.GetChild (1).GetChild (2).GetComponent<Image> ().sprite = GameData.Instance.beidongjineng [8];
				shuoming.transform.GetChild (1).GetChild (2).GetChild (0).GetComponent<Text> ().text = "未选中";
				shuoming.transform.GetChild (1).GetChild (2).GetChild (2).GetComponent<Text> ().text = "暂无御战盔选中";
			}
		}
	}

}
