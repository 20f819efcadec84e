using UnityEngine;

using DG.Tweening;

///<summary>
///道具控制脚本
///</summary>
public class PropCtro : MonoBehaviour {
	private int seats;
	private int propId;
	
	///<summary>
	///获取座位号
	///</summary>
	public int GetSeats(){return seats;}
	///<summary>
	///获取道具ID
	///</summary>
	public int GetPropId(){return propId;}
	
	///<summary>
	///设置道具
	///</summary>
	public void SetProp(int seat,int propId){
		seats=seat;
		this.propId=propId;
	}
	public PropCtro(){}
	
	void OnDestroy () {
		transform.DOKill();
	}
	
	void Start () {
		//道具上下浮动效果
		transform.DOMoveY(0.02f,0.1f).SetRelative().SetEase(Ease.InQuad).SetLoops(-1,LoopType.Yoyo);
	
	}
	
	// Update is called once per frame
	void Update () {
	}

}
