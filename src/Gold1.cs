/*
 * Shows the stored gold total in the first child's Text, and its open action goes to the shop's
 * gold tab unless a match is in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Gold1 : MonoBehaviour {
	
	static private Gold1 _instance;
	
	private Text text;

	public static int gold;
	
	static public Gold1 Instance{
		
		get{
			if (_instance == null) {
				_instance = new Gold1();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start () {
		// The label is looked up as child 0. If that lookup finds no Text, updateText does
		// nothing.
		text = this.transform.GetChild (0).GetComponent<Text> ();
		updateText (GameData.gold);
	}
	
	void Update () {
	}
	
	public void updateText(int num) {
		if (text != null) {
			text.text = num + "";
		}
	}
	
	public void open() {
		// While pipeizhuangtai is 1, a tip is shown instead of opening the shop.
		if (Pipeifangjian.Instance.pipeizhuangtai == 1) {
			MyTips.Instance.openTips("正在匹配，请稍后");
			return ;
		}
		Shop.Instance.openShop(0);
	}
}
