/*
 * Slides a UI element from its start to its end anchor position. A caller first snaps it with
 * initX or initY, then starts moveX or moveY as a coroutine. The move waits yanchi seconds and
 * then tweens over 0.5 seconds. Different delays give staggered entrances.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class shopItemMoveScript : MonoBehaviour
{
	public float startX;
	public float endX;

	public float startY;
	public float endY;
	
	public float yanchi;


	private int id;

	void Start ()
	{
	}
	

	void Update () {
	
	}

	public void initX()
	{
		// Names hero1bg to hero4bg set id to 0 to 3; any other name keeps the previous id.
		if(name.Equals("hero1bg"))
		{
			id = 0;
		}
		else if(name.Equals("hero2bg"))
		{
			id = 1;
		}
		else if(name.Equals("hero3bg"))
		{
			id = 2;
		}
		else if(name.Equals("hero4bg"))
		{
			id = 3;
		}

		// Only the X coordinate is reset; Y keeps its current value.
		this.rectTransform().anchoredPosition = new Vector2(startX,this.rectTransform().anchoredPosition.y);
	}

	public IEnumerator moveX()
	{
		yield return new WaitForSeconds(yanchi);
		this.rectTransform().DOAnchorPosX(endX,0.5f).SetEase(Ease.InOutQuart);
	}

	public void initY()
	{
		this.rectTransform().anchoredPosition = new Vector2(this.rectTransform().anchoredPosition.x,startY);
	}


	public IEnumerator moveY()
	{
		yield return new WaitForSeconds(yanchi);
		this.rectTransform().DOAnchorPosY(endY,0.5f).SetEase(Ease.InOutQuart);

	}
}
