using UnityEngine;
using static ZoneMessageBoard;

public class HaoYouLiuYan_Obj_Script : MonoBehaviour {

	private ZoneMessage data;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setData(ZoneMessage data) {
		this.data = data;
	}

	/// <summary>
	/// Claims this message's gift by id; setData must have been called first or data is null.
	/// </summary>
	public void lingqu() {
		StartCoroutine(MyHttp.Instance.GetZoneMessageReceive(data.id));
	}
}
