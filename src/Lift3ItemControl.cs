using UnityEngine;

public class Lift3ItemControl : MonoBehaviour {

	public void Awake() {
	}  
	// Update is called once per frame
	void Update () {
		transform.rotation = Quaternion.Euler(0, 0, 0);
	}
	
	public void OnTriggerEnter(Collider other)
	{  
        
	}
		
	
	public void OnTriggerExit(Collider other)
	{
        
	}
}
