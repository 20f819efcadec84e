/*
 * Slides a UI element vertically from startY to endY over one second with an OutQuart ease,
 * starting at once when jiesuan is 0 and after half a second otherwise.
 */
using UnityEngine;
using DG.Tweening;

public class jiesuanMoveScript : MonoBehaviour {
    public float startY;
    public float endY;
    public int jiesuan;
	// Use this for initialization
	void Start () {
        this.GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, startY);
        if(jiesuan==0)
        {
            move();
        }
        else
        {
            Invoke("move", 0.5f);
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void move()
    {
        // Snaps back to startY so each call replays the full slide.
        this.GetComponent<RectTransform>().anchoredPosition = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, startY);

        this.GetComponent<RectTransform>().DOAnchorPosY(endY, 1f).SetEase(Ease.OutQuart);
    }

}
