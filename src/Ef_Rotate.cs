/*
 * Spins the object continuously about its up axis at speed degrees per second.
 */
using UnityEngine;

public class Ef_Rotate : MonoBehaviour {    
    public float speed;    
    void Update() {    
        transform.Rotate(transform.up, speed * Time.deltaTime);    
    }    
}
