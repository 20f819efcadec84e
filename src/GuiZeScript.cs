using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rules panel; Content is set in the Inspector.
/// </summary>
public class GuiZeScript : MonoBehaviour {
    
    public GameObject Content;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
