/*
 * Two on-screen buttons start and stop a coroutine that waits 3 seconds and then logs a message
 * with the current time.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {

    IEnumerator coroutine;

 

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnGUI()
    {
        if (GUILayout.Button("开始"))
        {
            // Each start press makes a new iterator and overwrites the field, so the stop button
            // reaches only the most recent one.
            coroutine = DebugTest();
            StartCoroutine(coroutine);
        }

        if (GUILayout.Button("结束"))
        {
            StopCoroutine(coroutine);
        }
    }

    public IEnumerator DebugTest()
    {
        yield return new WaitForSeconds(3);
        Debug.Log("看哈世纪东方哈说假话的就爱开始" + System.DateTime.Now);
    }
}
