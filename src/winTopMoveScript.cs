/*
 * Pops a UI element in: snaps it to local Y 0, scales it from zero to full size in 0.2 s, then
 * after 0.5 s moves it to local Y 184 over 0.3 s.
 */
using UnityEngine;
using DG.Tweening;

public class winTopMoveScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        this.GetComponent<RectTransform>().localPosition = new Vector2(this.GetComponent<RectTransform>().localPosition.x, 0);
        this.GetComponent<RectTransform>().localScale = Vector2.zero;
        this.GetComponent<RectTransform>().DOScale(1, 0.2f);
        Invoke("move", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void move()
    {
        this.GetComponent<RectTransform>().DOLocalMoveY(184, 0.3f);
    }
}
