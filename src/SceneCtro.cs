/*
 * Instantiates a battle map prefab under this object's parent, choosing the small or big variant
 * by the battle's player count, then asks the stage controller to collect props.
 */
using UnityEngine;

public class SceneCtro : MonoBehaviour {

    [HideInInspector]
    public Transform[] playerPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// 加载场地
    /// </summary>
    public void InitTLScene(int id)
    {
        // A count of 2 or less loads "TLSDSmall_" plus id, scaled 0.7 on X and Z. A larger count
        // loads "TLSDBig_" plus id at full scale. The two conditions cover every count, so exactly
        // one map loads.
        if (BattleManage.Instant.battleData.playerNum <= 2)
        {
            GameObject map = Instantiate(Resources.Load("Prefabs/map/TLSDSmall_" + id)) as GameObject;
            map.transform.parent = transform.parent;
            map.transform.localPosition = Vector3.zero;
            map.transform.localScale = new Vector3(0.7f, 1f, 0.7f);
        }

        if (BattleManage.Instant.battleData.playerNum > 2)
        {
            GameObject map = Instantiate(Resources.Load("Prefabs/map/TLSDBig_" + id)) as GameObject;
            map.transform.parent = transform.parent;
            map.transform.localPosition = Vector3.zero;
            map.transform.localScale = Vector3.one;
        }


        StageCtro.Instant.CollectProp();
    }
}
