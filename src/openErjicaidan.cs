/*
 * Pops a submenu in by scaling it from 0 to 1 with a bounce over 0.3 s; closing shrinks it back
 * and then deactivates its parent.
 */
using UnityEngine;
using DG.Tweening;

public class openErjicaidan : MonoBehaviour
{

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
        transform.parent.gameObject.SetActive(false);
    }
}
