/*
 * Counts one-second ticks. Once num reaches 1000 on the tenth tick, it logs the tick count and the
 * current second as an error.
 */
using UnityEngine;

public class czxczxc : MonoBehaviour
{
    int count;
    float timer;


    // Use this for initialization
    void Start()
    {
    }

    int num;

    float rate = 1f;
    void Update()
    {
        timer += Time.deltaTime;
        if (timer > rate)
        {
            Debug.Log(System.DateTime.Now.Second);
            // Resetting to 0 drops any time past rate. The return ends only this frame, so every
            // later tick logs again as num keeps growing.
            timer = 0;
            count += 1;
            num += 100;
            if (num >= 1000)
            {
                Debug.Log(count);
                Debug.LogError(System.DateTime.Now.Second);
                return;
            }
        }
    }
}
