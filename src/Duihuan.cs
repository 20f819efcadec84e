/*
 * Runs a redeem-code popup. OpenDuihuan shows the panel and bounces its content up from zero
 * scale. CloseDuihuan shrinks the content and hides the panel once the tween ends. cdkDuihuan
 * sends the typed code to MyHttp, or shows a tip if the field is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Duihuan : MonoBehaviour {

	public GameObject duihuanPanel;
	public Transform duihuanObj;

	public Text cdkText;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenDuihuan()
	{
		duihuanPanel.SetActive (true);
		duihuanObj.localScale = Vector3.zero;
		duihuanObj.DOScale (Vector3.one, 0.3f).SetEase (Ease.OutBounce);
	}

	public void CloseDuihuan()
	{
		duihuanObj.DOScale (Vector3.zero, 0.3f).SetEase (Ease.InBack).OnComplete (CloseDuihuanPanel);
	}

	void CloseDuihuanPanel()
	{
		duihuanPanel.SetActive (false);
	}

	public void cdkDuihuan()
	{
		if (string.IsNullOrEmpty (cdkText.text))
		{
			MyTips.Instance.openTips("请输入兑换码！");
		}
		else
		{
			StartCoroutine(MyHttp.Instance.GetCdkKey(cdkText.text));
		}
	}
}
