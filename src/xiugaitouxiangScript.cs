using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Avatar picker. The player previews a built-in head or their uploaded image, and xiugai sends the
/// choice to the server. Uploaded images carry a review state, read from the first entry of
/// LoginManage.Instant.headImageStateList. That state sets the label on the uploaded preview,
/// decides whether it can be chosen and whether it can be deleted.
/// </summary>
public class xiugaitouxiangScript : MonoBehaviour {
	static private xiugaitouxiangScript _instance;
	
	public Image myHead;//自己头像
	public Image zixuanHead;//自选后的头像
	/// <summary>
	/// The committed built-in id. It is set only by xiugai, from headIDTemp.
	/// </summary>
	public int headID;//选择的id
	/// <summary>
	/// The pending selection. -1 marks the uploaded image as chosen, and xiugai then sends nothing
	/// for a built-in id.
	/// </summary>
	public int headIDTemp;
	/// <summary>
	/// True when the uploaded image is the pending choice. setHead(int) clears it.
	/// </summary>
	public bool zixuantouxiang;//自选头像

	public GameObject shanchuquerenPanel;//删除确认弹窗
	public GameObject[] headList;
	
	static public xiugaitouxiangScript Instance{
		
		get{
			if (_instance == null) {
				// If Awake has not run yet, the instance is found in the scene. The result is null
				// when none exists.
				_instance = FindObjectOfType<xiugaitouxiangScript>();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start(){
	}

	void Update () {
	}

	/// <summary>
	/// Reads entry 0 of headImageStateList, so the list must hold at least one entry. State 1 hides
	/// the label and records achievement 2; states 0 and 2 show a status text on child 2.
	/// </summary>
	public void xuanquchenggong(Sprite sprite){
		zixuanHead.gameObject.SetActive (true);
		zixuanHead.sprite = sprite;
		if (LoginManage.Instant.headImageStateList [0].state == 0) {//0正在审核 1审核成功 2审核失败
			zixuanHead.transform.GetChild(2).gameObject.SetActive(true);
			zixuanHead.transform.GetChild(2).GetComponent<Text>().text = "正在审核中";
			
		}else if(LoginManage.Instant.headImageStateList [0].state == 1){
			zixuanHead.transform.GetChild(2).gameObject.SetActive(false);
			GameData.Instance.setChengjiu (2, 1);//设置头像成就
		}else if(LoginManage.Instant.headImageStateList [0].state == 2){
			zixuanHead.transform.GetChild(2).gameObject.SetActive(true);
			zixuanHead.transform.GetChild(2).GetComponent<Text>().text = "审核不通过";
		}
	}

	public void setHead(int id){
		// Child 2 of each entry is its selection marker. All are cleared first so only the chosen
		// one shows. An id past headList throws.
		for (int i=0; i<headList.Length;i++) {
			headList[i].transform.GetChild(2).gameObject.SetActive(false);
		}
		headList[id].transform.GetChild(2).gameObject.SetActive(true);
		zixuantouxiang = false;
		// This only previews the head. Nothing is sent until xiugai.
		headIDTemp = id;
		myHead.sprite = GameData.Instance.headSprite[id];
	}
	/// <summary>
	/// Type 0 sets the main head. Type 1 sets the uploaded preview, which is hidden for a null
	/// sprite. Any other type changes nothing.
	/// </summary>
	public void setHead(int type,Sprite sprite){
		if (type == 0) {//系统头像
			myHead.sprite=sprite;
		} else if (type == 1) {//玩家自己上传的头像
			if(sprite==null){
				zixuanHead.gameObject.SetActive (false);
			}else{
				zixuanHead.gameObject.SetActive (true);
				zixuanHead.sprite = sprite;
				
				// Shows the same status labels as xuanquchenggong, without the achievement.
				if (LoginManage.Instant.headImageStateList [0].state == 0) {//0正在审核 1审核成功 2审核失败
					zixuanHead.transform.GetChild(2).gameObject.SetActive(true);
					zixuanHead.transform.GetChild(2).GetComponent<Text>().text = "正在审核中";
					
				}else if(LoginManage.Instant.headImageStateList [0].state == 1){
					zixuanHead.transform.GetChild(2).gameObject.SetActive(false);
				}else if(LoginManage.Instant.headImageStateList [0].state == 2){
					zixuanHead.transform.GetChild(2).gameObject.SetActive(true);
					zixuanHead.transform.GetChild(2).GetComponent<Text>().text = "审核不通过";
				}
			}
		}
		
	}

	public void xiugai(){
		Music.Instance().playSound("SureButton");
		// An uploaded choice sends the image's iuid. A built-in choice sends its index as text and
		// commits headID first.
		if (zixuantouxiang) {
			StartCoroutine(MyHttp.Instance.AlterIconInfo(LoginManage.Instant.suid,LoginManage.Instant.headImageStateList[0].iuid));
		}else if (headIDTemp>-1) {
			headID=headIDTemp;
			StartCoroutine(MyHttp.Instance.AlterIconInfo(LoginManage.Instant.suid,headID.ToString()));
		}
	}

	public void xiangcexuanqu(){
		Music.Instance().playSound("SureButton");
		// If an upload exists, only state 1 makes it the pending choice. State 0 just logs, and
		// state 2 does nothing. With no upload, the device image path is requested from the SDK.
		if (LoginManage.Instant.headImageStateList.Count > 0) {
			if (LoginManage.Instant.headImageStateList[0].state == 0) {
				Debug.Log("------------------------头像正在审核中");
			}else if (LoginManage.Instant.headImageStateList[0].state == 1) {
				myHead.sprite = zixuanHead.sprite;
				zixuantouxiang=true;
				headIDTemp=-1;
			}
		}else{
			//相册选取
			SdkControl._Instance.getAndroidImagePath();
		}

	}
	
	public void openShanchuqueren() {
		Music.Instance().playSound("SureButton");
		shanchuquerenPanel.SetActive(true);
		// The confirm dialog animates through openErjicaidan on its first child.
		shanchuquerenPanel.transform.GetChild (0).GetComponent<openErjicaidan>().openObj();
	}
	public void closeShanchuqueren() {
		Music.Instance().playSound("CloseButton");
		shanchuquerenPanel.transform.GetChild (0).GetComponent<openErjicaidan>().closeObj();
	}
	
	
	
	public void removeHead() {
		Music.Instance().playSound("SureButton");
		
		// Nothing to delete without an uploaded image.
		if (LoginManage.Instant.headImageStateList.Count < 1) {
			return;
		}
		
		// The image in use as the portrait can't be deleted. The player is told to switch first.
		if (LoginManage.Instant.loginData.portrait == LoginManage.Instant.headImageStateList[0].iuid) {
			Debug.Log("------------------------删除头像时 不能为已经使用中的头像");
			MyTips.Instance.openTips("该头像正在使用，请更换后再删除");
			return ;
		}
		StartCoroutine(MyHttp.Instance.DeleteIconInfo(LoginManage.Instant.suid,LoginManage.Instant.headImageStateList[0].iuid));
	}
}
