using UnityEngine;

public class Tesvcxvc : MonoBehaviour {

    public bool tt;
    public bool yy;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnGUI()
    {
        if (GUILayout.Button("Test"))
        {
            // Logs whether the two inspector flags are equal.
            Debug.Log(tt == yy);
        }
    }
}
