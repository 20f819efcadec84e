/*
 * Slides a UI element in from the right, after a delay staggered by its parent's numeric name.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class tuoluoListMove : MonoBehaviour {
    private float time;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public IEnumerator  move()
    {
        // The parent's name must parse as an integer; a parent named "3" gives 0.3 s, so elements
        // under higher-numbered parents arrive later.
        time = (float)0.1 * int.Parse(transform.parent.name);
        GetComponent<RectTransform>().anchoredPosition = new Vector2(250, this.GetComponent<RectTransform>().anchoredPosition.y);
        yield return new WaitForSeconds(time);
        Debug.Log("time==========" + time);
        this.GetComponent<RectTransform>().DOAnchorPosX(0, (float)0.3, false).SetEase(Ease.OutQuart);
    }
}
