using UnityEngine;

public class zhanshituoluoObjScript : MonoBehaviour {
	private int id;
	// Use this for initialization
	void Start () {
		// The object's name must parse as an int, or int.Parse throws in Start.
		id=int.Parse(this.name);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void xuanzhong(){
		KongJianPannelInit.tuoluozhanshiliebiaoObj.GetComponent<tuoluoliebiaoScript>().xuanzhong(id);
	}

}
