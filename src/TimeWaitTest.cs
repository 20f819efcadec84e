/*
 * A button logs the current time and schedules LaunchProjectile 10 seconds later, which logs the
 * time again so the two entries show the delay.
 */
using UnityEngine;

public class TimeWaitTest : MonoBehaviour {

   public Rigidbody projectile;

     void LaunchProjectile()
    {
        Debug.Log(System.DateTime.Now);
    }

    public void Awake()
    {
    }

    private void OnGUI()
    {
        if (GUILayout.Button("执行"))
        {
            Debug.Log(System.DateTime.Now);
            // Invoke runs on scaled time, so changing Time.timeScale stretches or shrinks the 10
            // s.
            Invoke("LaunchProjectile", 10);
        }
    }
}
