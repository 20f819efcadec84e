/*
 * Shows the stored diamond total in the first child's Text, and its open action goes to the shop's
 * diamond tab unless a match is in progress.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Diamond1 : MonoBehaviour {
	
	static private Diamond1 _instance;
	
	private Text text;
	
	public static int diamond;
	
	static public Diamond1 Instance{
		
		get{
			if (_instance == null) {
				_instance = new Diamond1();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start () {
		// The label is found as child 0. If that child has no Text, updateText does nothing.
		text = this.transform.GetChild (0).GetComponent<Text> ();
		updateText (GameData.diamond);
	}
	
	void Update () {
	}
	
	public void updateText(int num) {
		if (text != null) {
			text.text = num + "";
		}
	}
	
	public void open() {
		// While pipeizhuangtai is 1, a tip is shown and the shop stays closed.
		if (Pipeifangjian.Instance.pipeizhuangtai == 1) {
			MyTips.Instance.openTips("正在匹配，请稍后");
			return ;
		}
		Shop.Instance.openShop(1);
	}
}
