/*
 * Spawns pooled visual effects from the "eff_pool" SpawnPool, either directly or through Messenger
 * messages. addEff places a one-shot effect and lets the pool despawn it after removeTime.
 * addFollowEff hands timing to a FollowObjectEffect, which tracks a target each frame and despawns
 * itself through instance.remove.
 */
using UnityEngine;
using PathologicalGames_FH;
using DG.Tweening;

public class EffectConsole : MonoBehaviour{
	public static EffectConsole instance;
	public SpawnPool sPool;
	public void Awake(){
		// Set in Awake so it is available to other scripts' Start and to
		// FollowObjectEffect.Update.
		instance=this;
	}
	void Start(){
		sPool = PoolManager.Pools["eff_pool"];
		Messenger<Vector3, EffType, float>.AddListener<GameObject>(Eff_Messenger.play_eff.ToString (), addEff);
		Messenger<GameObject, FollowEffect, float>.AddListener<FollowObjectEffect>(Eff_Messenger.play_followEff.ToString(), addFollowEff);
	}
	
	public void remove(Transform tf){
		sPool.Despawn(tf);
	}
	
	public void OnDestroy(){
		sPool.DespawnAll ();
	}
	
	public void addEffCallback(GameObject s1){
	
	}
	public void addFollowEffCallback(FollowObjectEffect s1){
		
	}
	/// <summary>
	/// 移除时间
	/// </summary>
	public GameObject addEff(Vector3 v3, EffType type, float removeTime=1.5f){
		Transform tf = null;
		// The pool prefab is looked up by the enum value's name.
		tf = sPool.Spawn(type.ToString());
		tf.position=v3;
		tf.gameObject.SetActive(true);
		// Schedules the pooled despawn now, so the caller does not need to remove the effect; the
		// default lifetime is 1.5 seconds.
		sPool.Despawn(tf, removeTime);
		return tf.gameObject;
	}
	/// <summary>
	/// 特效移除时间
	/// </summary>
	public FollowObjectEffect addFollowEff(GameObject gobj,FollowEffect type, float removeTime){
		Transform tf = null;
		// No timed despawn here: the FollowObjectEffect counts down removeTime itself.
		tf = sPool.Spawn(type.ToString());
		FollowObjectEffect ft = tf.GetComponent<FollowObjectEffect>();
		ft.init(gobj, type, removeTime);
		tf.gameObject.SetActive(true);
		return ft;
	}
}


public class FollowObjectEffect : MonoBehaviour{
	
	private GameObject followObj;
	private float removeTime;
	private FollowEffect type;
	
	/// <summary>
	/// 特效移除时间
	/// </summary>
	public void init(GameObject followObj,FollowEffect type,float time){
		this.followObj=followObj;
		this.type=type;
		this.removeTime=time;
		if(followObj != null) {
			this.transform.position=followObj.transform.position;
		}
	}
	
	void Update(){
		removeTime-= FrameworkInit.dTime;
		// Despawns once the target is gone or inactive, or once removeTime, reduced by
		// FrameworkInit.dTime each frame, reaches zero.
		if(followObj == null || !followObj.active || this.removeTime<=0){
			EffectConsole.instance.remove(transform);
		}else{
			this.transform.position=followObj.transform.position;
		}
	}
}
