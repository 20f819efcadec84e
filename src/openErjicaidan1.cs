/*
 * Pop-in and slide-in animations for a panel whose parent is destroyed, not just hidden, when
 * either close method finishes.
 */
using UnityEngine;
using DG.Tweening;

public class openErjicaidan1 : MonoBehaviour
{
    public int startX;
    public int endX;
    // Use this for initialization
    void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void openObj()
    {
        
        transform.rectTransform().localScale = Vector2.zero;
        transform.rectTransform().DOScale(1f, 0.3f).SetEase(Ease.OutBounce);
    }
    public void closeObj()
    {
        transform.rectTransform().DOScale(0f, 0.3f).SetEase(Ease.InBack).OnComplete(closeObj1);
    }

    void closeObj1()
    {
        Destroy(transform.parent.gameObject);
    }

    public void moveObj()
    {
        // Snaps x to startX before sliding to endX in 0.3 s, so each open starts from the same
        // place; closeMoveObj slides back to startX and then destroys the parent.
        transform.rectTransform().anchoredPosition = new Vector2(startX, transform.rectTransform().anchoredPosition.y);
        transform.rectTransform().DOAnchorPosX(endX, 0.3f).SetEase(Ease.OutQuart);
        
    }

    public void closeMoveObj()
    {
        transform.rectTransform().DOAnchorPosX(startX, 0.3f).SetEase(Ease.OutQuart).OnComplete(closeObj1);
    }
}
