using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class tuoluoDieScript : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Called on a top's death; the body is empty, so the call has no effect.
    /// </summary>
    public void tuoluoDie()
    {
        
    }
}
