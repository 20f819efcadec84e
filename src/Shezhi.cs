/*
 * Runs a settings popup with music and sound toggles. It opens and closes with the same scale
 * tweens as the other popups. The panel is deactivated only after the shrink tween completes, so
 * the closing animation stays visible.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Shezhi : MonoBehaviour {

	public GameObject shezhiPanel;

	public Transform shezhiObj;
	public Toggle yinyue;
	public Toggle yinxiao;

	public Text guanyuText;
	private string guanyuStr = "斗龙战士龙魂之光"+"\n"+"游戏版本：V1.0"+"\n"+"公司名：示例工作室"+"\n"+"客服电话：400-000-0000";
	// Use this for initialization
	void Start () {
	
		// A stored value of 0 means the setting is on, so each toggle starts checked for 0 and
		// unchecked for anything else.
		if(GameData.yinyue == 0)
		{
			yinyue.isOn = true;
		}
		else
		{
			yinyue.isOn = false;
		}
		if(GameData.yinxiao == 0)
		{
			yinxiao.isOn = true;
		}
		else
		{
			yinxiao.isOn = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenShezhi()
	{
		shezhiPanel.SetActive (true);
		shezhiObj.localScale = Vector3.zero;
		shezhiObj.DOScale (Vector3.one, 0.3f).SetEase (Ease.OutBounce);
	}

	public void CloseShezhi()
	{
		shezhiObj.DOScale (Vector3.zero, 0.3f).SetEase (Ease.InBack).OnComplete (CloseShezhiPanel) ;
	}

	void CloseShezhiPanel()
	{
		shezhiPanel.SetActive (false);
	}

	public void setYinyue()
	{
		// The flip happens in GameData; this popup only forwards the toggle click.
		GameData.setYinyue ();
	}

	public void setYinxiao()
	{
		GameData.setYinxiao ();		
	}
}
