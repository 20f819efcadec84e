/*
 * Rotates the object about rotateAxis at angle degrees per second, but only after a start delay
 * has run out.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {                      
  private Transform myTransform;                    
  private float timer;                    
  public float angle;                   
  public Vector3 rotateAxis;              
  public float delay = 0.00f;            
  void Start () {            
    myTransform = transform;            
    timer = delay;            
  }            
  void Update () {            
    // timer counts down from delay. With a delay of 0.5 at 60 fps, rotation starts about 30 frames
    // in; with the default 0, it starts on the first frame.
    if(timer <= 0)            
    {        
    myTransform.Rotate(rotateAxis, angle * Time.deltaTime);            
    }                
    else             
    {            
    timer -= Time.deltaTime;            
    }                
  }              
}    
