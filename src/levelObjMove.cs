/*
 * Bobs two UI pieces for the selected level. The object's name is parsed as a level id, and only
 * the one matching GameData.guanID starts tweening.
 */
using UnityEngine;
using DG.Tweening;

public class levelObjMove : MonoBehaviour {

    public Transform longObj;
    public Transform renObj;
    public float startLongY;
    public float endLongY;
    public float startRenY;
    public float endRenY;
	// Use this for initialization
	void Start () {
        move();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void move()
    {
        if(int.Parse(transform.name) == GameData.guanID)
        {
            moveDown();
        }
    }
    public void stop()
    {
        longObj.DOKill();
        renObj.DOKill();
    }
    private void moveDown()
    {
        longObj.rectTransform().DOAnchorPosY(endLongY, 2);
        // Each two-second tween on renObj chains into the opposite one on completion, so the loop
        // runs until stop kills both tweens.
        renObj.rectTransform().DOAnchorPosY(endRenY, 2).OnComplete(moveUp);
    }
    private void moveUp()
    {
        longObj.rectTransform().DOAnchorPosY(startLongY, 2);
        renObj.rectTransform().DOAnchorPosY(startRenY, 2).OnComplete(moveDown);
    }
}
