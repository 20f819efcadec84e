using UnityEngine;
using DG.Tweening;

public class Item : MonoBehaviour {

    public Transform aniChild;
    private float delay;

    // Use this for initialization
    void Start()
    {
        // delay is read in Start, so SetDelay must run before the first frame, as ListMove does
        // right after Instantiate.
        Invoke("Move" , delay);
    }

    public void SetDelay(float delay)
    {
        this.delay = delay;
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void Move()
    {
        // Tweens aniChild to local (-65, -20, 0) in 0.2 s.
        aniChild.DOLocalMove(new Vector3(-65, -20, 0), 0.2f).SetEase(Ease.Linear);
    }
}
