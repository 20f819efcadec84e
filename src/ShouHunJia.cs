/*
 * Drives the spinning-top entry sequence. After the camera path starts playing and four more
 * seconds pass, setJoin shows the hand, applies the player's skin and tweens the hand into place.
 * It then enables the camera filter and the tutorial. setGather and setFight move the state
 * machine and its animations; setFight also makes every player join and hides the top. While the
 * filter is active, Update scales its intensity and the material tint by the HUD charge value.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ShouHunJia : MonoBehaviour {
	public static ShouHunJia instance;
	public Animation animation;
	private State state;
	public Transform tl_point;
	public Transform MyTuoLuo;
	private Vector3 v3_point;
	public TuoLuoSkin_Game TL_skin;
	public RotateEffect TL_RotateEff;
	public GameObject SHJ_eff;
	public GameObject SHJ_camera;
	private Material SHJ_Material;
	public Transform transF_shou;
	public GameObject obj_guangxiao;
	public CameraFilterPack_Drawing_Manga_FlashWhite camera_Eff;
	public static bool isFirstPush;
	float angle = 0f;
	public float SHJ_alpha = 1.0f;
	
	public void Awake(){
		instance = this;
		v3_point = this.transform.position;
		// Awake records the resting position and parks the hand 20 units back on z, hidden, for
		// setJoin to tween in.
		this.transF_shou.position = v3_point-new Vector3(0, 0, 20);
		transF_shou.gameObject.SetActive (false);
	}
	
	void Start(){
		isFirstPush=false;
		StartCoroutine(initShouHunJia());
		TL_RotateEff.SetEffect(2);
	}
	IEnumerator initShouHunJia(){
		while(true){
			if(CameraControl.Instance.cPath.isPlay()){
				break;
			}
			yield return null;
		}
		yield return new WaitForSeconds(4f);
		setJoin();
	}
	
	public void setJoin(){
		
		transF_shou.gameObject.SetActive (true);
		// SHJ_Material is assigned here, before the tween completes and enables camera_Eff, so
		// Update's tint call has a material to use.
		this.SHJ_Material = this.SHJ_camera.GetComponent<MeshRenderer>().material;
		this.setTL();
		this.transF_shou.DOMove(v3_point, 1f).SetEase (Ease.InOutQuint).OnComplete (delegate() {
			this.camera_Eff.gameObject.SetActive(true);
			showTutorial();
		});
	}
	
	private void setTL(){
		string[] skin = BattleManage.Instant.GetPlayer (BattleManage.Instant.battleData.suid).roleInfo.skin;
		// The player's skin must have at least four entries that parse as integers.
		this.TL_skin.setSkin(new int[]{int.Parse(skin[0]), int.Parse(skin[1]), int.Parse(skin[2]), int.Parse(skin[3])});
	}
	
	public void setJoin2(){
		foreach(System.Collections.Generic.KeyValuePair<string,MyPlayer> obj in BattleManage.Instant.PlayerDict){
			obj.Value.SetJoinGame ();
		}
		isFirstPush = true;
		GameObject Temp = (GameObject)Instantiate(Resources.Load("Prefabs/PowerCube"));
		Temp.GetComponent<powerEffToPlayer>().init(GameHUDControl.Instance.xulitiaoTouTexiao.gameObject);
	}
	
	public void setGather(){
		// Gather requests are ignored once fighting.
		if(this.state==State.TL_fight){
			return;
		}
		setState(State.TL_gather);
		// A charge below 0.5 picks rotate effect 1; otherwise effect 0. A new SHJ effect is
		// parented to the top on every call.
		if(GameHUDControl.Instance.getXuliNum()<0.5f){
			TL_RotateEff.SetEffect(1);
		}else{
			TL_RotateEff.SetEffect(0);
		}
		CreatSHJ_Eff();
	}
	
	public void setFight(){
		this.setState(State.TL_fight);
		this.setJoin2();
		this.MyTuoLuo.gameObject.SetActive (false);
		this.camera_Eff.gameObject.SetActive(false);
		obj_guangxiao.gameObject.SetActive(true);
	}
	public void setFightOver(){
		gameObject.SetActive(false);
	}
	public bool isPlayerFightAction(){
		// Returns false only while in the fight state and the animation is still playing.
		if(this.state==State.TL_fight&&this.animation.isPlaying){
			return false;
		}
		return true;
	}
	
	public void FixedUpdate () {
		this.MyTuoLuo.position = tl_point.position;
		// Turns by one degree per physics step rather than by elapsed time.
		angle += 1f;
		this.MyTuoLuo.transform.rotation = Quaternion.Euler (0f, angle, 0f);
	}
	
	void  Update(){
		if(this.camera_Eff.gameObject.active){
			// With a charge of 0.5, intensity is 0.24 and the tint alpha is 0.1 + 0.15 = 0.25.
			camera_Eff.Intensity =GameHUDControl.Instance.getXuliNum()*0.48f;
			SHJ_Material.SetColor ("_TintColor", new Color (0,0,0,0.1f+0.3f*GameHUDControl.Instance.getXuliNum() ));
		}
	}
	#region 设置状态
	public void setState(State state){
		this.state = state;
		setAnimation(this.state);
		switch (this.state) {
		case State.TL_gather:
			break;
		case State.TL_fight:
			break;
		}
	}
	private void setAnimation (State state)
	{
		if (this.animation) {
			// Stops the current clip before blending into the wait clip. The clip name must match
			// the state's enum name.
			if (state == State.TL_wait) {
				this.animation.Stop ();
			}
			this.animation.CrossFade (state.ToString(), 0.03f);
		}
	}
	private void CreatSHJ_Eff(){
		GameObject eff = GameObject.Instantiate (SHJ_eff) as GameObject;
		eff.transform.parent = this.MyTuoLuo;
		eff.transform.localPosition = Vector3.zero;
		eff.transform.localScale = Vector3.one;
		eff.SetActive (true);
	}
	#endregion

	public void showTutorial(){
		// Runs only in a single-player game with the guide shown, at tutorial step 0. Closing the
		// prompt advances the step to 1.
		if(!FrameworkInit.Instance.isSingleGame || !FrameworkInit.Instance.isShowGuide || GameData.Instance.game_jindu!=0)
			return;

		LoginManage.Instant.loginData.skill = 6;
		ScenarioDele_YD closeClickDele = new ScenarioDele_YD(delegate {
			GameHUDControl.Instance.setUpDataFaShe();
			GameData.Instance.game_jindu=1;
		});
		
		ScenarioManager_YD._Instance.ShowClickScenario(GameHUDControl.Instance.fashe.transform, 0, closeClickDele);


		//移除敌人
		MyPlayer Temp= BattleManage.Instant.getNearEnemy(BattleManage.Instant.GetPlayer(LoginManage.Instant.loginData.suid), 999f);
		// Hides the nearest enemy within 999 units for the tutorial.
		Temp.gameObject.SetActive(false);

		
	}
}
