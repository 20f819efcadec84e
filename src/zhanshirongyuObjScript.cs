using UnityEngine;
using UnityEngine.EventSystems;

public class zhanshirongyuObjScript : MonoBehaviour
{
	private int id =0;
	// Use this for initialization
	void Start()
	{
		// Name is the honor's index in the full honor list, set by
		// RongyuZhanShiLieBiaoScript.addRY.
		id = int.Parse(name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void xuanzhong()
	{
		// Needs the list window opened by YouXiRongYu_OBJ_Script.zhanshi still alive.
		KongJianPannelInit.rongyuzhanshiliebiaoObj.GetComponent<RongyuZhanShiLieBiaoScript>().xuanzhong(id);
	}
}
