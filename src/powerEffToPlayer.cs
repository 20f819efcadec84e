/*
 * An effect that flies from a HUD element to the local player, then refreshes the player's HP
 * display and destroys itself.
 */
using UnityEngine;
using DG.Tweening;

public class powerEffToPlayer : MonoBehaviour {
	private MyPlayer player;
	public GameObject eff_1;
	private bool isRemove;
	private float time;
	/// <summary>
	/// step stays -1 until init, so Update does nothing before init is called.
	/// </summary>
	private int step=-1;
	
	void Start () {
		isRemove = false;
	}
	public void init(GameObject obj) {
		step=0;
		eff_1.SetActive(true);
		time=0.3f;
		Canvas canvas = GameHUDControl.Instance.GetComponent<Canvas>();
		// Converts the HUD object to screen space using the canvas camera, then back into the
		// world through the game camera at depth 23.
		Vector3 screenPosition = RectTransformUtility.WorldToScreenPoint (canvas.worldCamera , obj.transform.position );
		Camera camera = CameraControl.Instance.gameCam;
		screenPosition.z = 23; //distance of the plane from the camera
		transform.position = camera.ScreenToWorldPoint (screenPosition);
		player = BattleManage.Instant.GetPlayer (LoginManage.Instant.loginData.suid);
		player.setHpToScreen ();
	}
	void Update () {
		switch(step){
		case 0:
			time-=Time.deltaTime;
			if(time<=0){
				step=1;
				// After a 0.3-second wait, tweens to one unit above the player's end position in
				// 0.2 seconds. Completion sets isRemove, and the next Update then updates the HP
				// display and destroys the object.
				transform.DOMove(player.v3_endPosition+Vector3.up*1f, 0.2f).OnComplete(delegate() {
					this.isRemove = true;
				});
			}
			break;
		case 1:
			break;
		case 2:
			break;
		}
		if(isRemove){
			HpToScreen(player);
			Destroy(gameObject);
		}
	}
	private void HpToScreen(MyPlayer p){
		p.updataHptoScreen ();
	}
}
