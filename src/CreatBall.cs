/*
 * Keeps the pickup props on the field, at most one per spawn point in initPos, tracked in propDict
 * by seat index. Props come either from an encoded string or are placed at random into free seats,
 * and both routes go through CreatProp. CreatProp loads the prefab for ids 0 to 3, tags it, and
 * records its seat and id on its PropCtro. RemoveProp frees a seat by destroying and unregistering
 * its object. GetNearHp and GetNearPower search propDict by id range: ids 0 and 1 are HP props, 2
 * and 3 are power props.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreatBall : MonoBehaviour {
	public static CreatBall Instant;
	public Transform[] initPos;//道具刷新的四个位置
	[HideInInspector]
	public Dictionary<int,GameObject> propDict;
	// Use this for initialization
	void Start () {
		// Only the first instance to reach Start becomes Instant. propDict is created here, so no
		// method below may run before Start.
		if(Instant==null){Instant=this;}

		propDict=new Dictionary<int, GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	#region 创建道具
	/// <summary>
	/// Expects entries of "seat|propId" joined by '~'. For example, "0|2~3|1" puts a BigPower at
	/// seat 0 and a SmallHP at seat 3.
	/// </summary>
	public void CreatProps(string info){
		Debug.LogError("创建道具信息："+info);
		string[] propStr=info.Split('~');
		for(int i=0;i<propStr.Length;i++){
			string[] p=propStr[i].Split('|');
			CreatProp(int.Parse(p[0]),int.Parse(p[1]));
		}
	}
	/// <summary>
	/// Fills free seats in index order, at most three per call. With four points and seat 1 taken,
	/// seats 0, 2 and 3 get props; with seats 0 and 1 taken, only 2 and 3 do.
	/// </summary>
	public void CreatProps(){
		List<int> seats=new List<int>();
		//检测是否有可用座位
		for(int i=0;i<initPos.Length;i++){
			if(!propDict.ContainsKey(i)){
				seats.Add(i);
			}
		}
		if(seats.Count<1){
			return;
		}else if(seats.Count>=3){
			for(int i=0;i<3;i++){
				// The integer Random.Range excludes its maximum, so ids are drawn from 0 to 3.
				CreatProp(seats[i],Random.Range(0,4));
			}
		}else{
			for(int i=0;i<seats.Count;i++){
				CreatProp(seats[i],Random.Range(0,4));
			}
		}
	}
	/// <summary>
	/// 创建一个道具
	/// </summary>
	void CreatProp(int seat,int propId){
		GameObject prop;
		//加载道具
		switch(propId){
		case 0:
			prop=Instantiate(Resources.Load("Prop/BigHP")) as GameObject;
			prop.tag=MyData.Tag.BigHp.ToString();
			break;
		case 1:
			prop=Instantiate(Resources.Load("Prop/SmallHP")) as GameObject;
			prop.tag=MyData.Tag.SmallHp.ToString();
			break;
		case 2:
			prop=Instantiate(Resources.Load("Prop/BigPower")) as GameObject;
			prop.tag=MyData.Tag.BigPower.ToString();
			break;
		case 3:
			prop=Instantiate(Resources.Load("Prop/SmallPower")) as GameObject;
			prop.tag=MyData.Tag.SmallPower.ToString();
			break;
		default:
			prop=null;
			Debug.LogError("不合法道具ID:"+propId);
			break;
		}
		
		if(prop==null){
			Debug.LogError("无法创建道具");
			return;
		}
		
		// The seat must be a valid initPos index and must not already be in propDict, because
		// Dictionary.Add throws on an existing key.
		prop.transform.position=initPos[seat].position;
		prop.GetComponent<PropCtro>().SetProp(seat,propId);
		propDict.Add(seat,prop);
	}
	#endregion

	#region 删除道具
	public void RemoveProp(GameObject prop){
		// A tutorial hook that fires only in a single-player game with the guide shown, at
		// tutorial step 8.
		if(FrameworkInit.Instance.isSingleGame && FrameworkInit.Instance.isShowGuide && GameData.Instance.game_jindu==8){
			GameHUDControl.Instance.setTutorial_CreatEnemy();
		}

		// The seat is read from the passed object, but the object destroyed is the one propDict
		// holds for that seat. Nothing happens if the seat is not registered.
		int seat=prop.GetComponent<PropCtro>().GetSeats();
		if(propDict.ContainsKey(seat)){
			Destroy(propDict[seat]);
			propDict.Remove(seat);
		}
	}
	public void RemoveProp(int id){
		if(propDict.ContainsKey(id)){
			Destroy(propDict[id]);
			propDict.Remove(id);
		}
	}
	#endregion

	public Transform GetNearHp(MyPlayer player){//获取最近的回血道具
		Transform t=null;
		// Starts at 2000, so props farther away than that are never returned. The method returns
		// null when no HP prop qualifies.
		float d=2000f;
		foreach(KeyValuePair<int,GameObject> obj in CreatBall.Instant.propDict){
			if(obj.Value.GetComponent<PropCtro>().GetPropId()<2){
				float x=Vector3.Distance(player.transform.position,obj.Value.transform.position);
				if(x<d){
					d=x;
					t=obj.Value.transform;
				}
			}
			
		}
		
		
		return t;
	}
	public Transform GetNearPower(MyPlayer player){//获取最近的充气道具
		Transform t=null;
		float d=2000f;
		foreach(KeyValuePair<int,GameObject> obj in CreatBall.Instant.propDict){
			// Ids 2 and 3 are the power props; the search works the same way as GetNearHp.
			if(obj.Value.GetComponent<PropCtro>().GetPropId()>=2){
				float x=Vector3.Distance(player.transform.position,obj.Value.transform.position);
				if(x<d){
					d=x;
					t=obj.Value.transform;
				}
			}
			
		}
		
		return t;
	}

	/// <summary>
	/// Places a prop at an arbitrary position and registers it as seat 0, so seat 0 must be free in
	/// propDict.
	/// </summary>
	public void CreatTutorialProp(int propId,Vector3 v3){
		GameObject prop;
		//加载道具
		switch(propId){
		case 0:
			prop=Instantiate(Resources.Load("Prop/BigHP")) as GameObject;
			prop.tag=MyData.Tag.BigHp.ToString();
			break;
		case 1:
			prop=Instantiate(Resources.Load("Prop/SmallHP")) as GameObject;
			prop.tag=MyData.Tag.SmallHp.ToString();
			break;
		case 2:
			prop=Instantiate(Resources.Load("Prop/BigPower")) as GameObject;
			prop.tag=MyData.Tag.BigPower.ToString();
			break;
		case 3:
			prop=Instantiate(Resources.Load("Prop/SmallPower")) as GameObject;
			prop.tag=MyData.Tag.SmallPower.ToString();
			break;
		default:
			prop=null;
			Debug.LogError("不合法道具ID:"+propId);
			break;
		}
		
		if(prop!=null){
			prop.transform.position=v3;
			prop.GetComponent<PropCtro>().SetProp(0,propId);
			propDict.Add(0,prop);
		}
	}
}
