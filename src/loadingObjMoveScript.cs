/*
 * Slides a loading-screen panel from startX to endX with DOTween. It then slides the first child
 * from tuoluoStartX to tuoluoEndX and reveals a hidden child when that tween completes. With
 * loading at 0 the slide starts at once and a versus banner for the game type is shown; any other
 * value waits 0.5 s through Invoke first.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class loadingObjMoveScript : MonoBehaviour {

	public int loading;
	public float startX;
	public float endX;
	public float tuoluoStartX;
	public float tuoluoEndX;

	// Use this for initialization
	void Start () {
		GetComponent<RectTransform>().anchoredPosition = new Vector2(startX, GetComponent<RectTransform>().anchoredPosition.y);
		if (loading==0) {
			GetComponent<RectTransform>().DOAnchorPosX(endX, 0.5f).SetEase(Ease.OutQuart);
			StartCoroutine(tuoluoMove());
		}
		else {
			Invoke("move", 0.5f);
		}
		// A tuoluoStartX of 0 means the first child is neither placed nor tweened, so showXX never
		// runs and the hidden child stays hidden.
		if (tuoluoStartX!=0) {
			transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(tuoluoStartX, transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);
		}
		if (loading==0) {
			transform.GetChild(1).GetChild(5).gameObject.SetActive(false);
		}
		else {
			transform.GetChild(5).gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	private void move() {
		GetComponent<RectTransform>().DOAnchorPosX(endX, 0.5f).SetEase(Ease.OutQuart);
		StartCoroutine(tuoluoMove());
	}

	private IEnumerator tuoluoMove() {
		yield return new WaitForSeconds(0.2f);
		if (tuoluoStartX!=0) {
			transform.GetChild(0).GetComponent<RectTransform>().DOAnchorPosX(tuoluoEndX, 0.5f).SetEase(Ease.OutQuart).OnComplete(showXX);
		}
	}

	private void showXX() {
		if (loading==0) {
			transform.GetChild(1).GetChild(5).gameObject.SetActive(true);

			// Single-player or gameType 0 shows the vs1v1 banner, gameType 1 shows vs2v2, and any
			// other value shows vsLuandou.
			if (FrameworkInit.Instance.isSingleGame || LobbyHUDControl.gameType == 0) {
				LoadingHUDControl.Instance.vs1v1.SetActive(true);
			} else if (LobbyHUDControl.gameType == 1) {
				LoadingHUDControl.Instance.vs2v2.SetActive(true);
			} else {
				LoadingHUDControl.Instance.vsLuandou.SetActive(true);
			}
		}
		else {
			transform.GetChild(5).gameObject.SetActive(true);
		}
	}
}
