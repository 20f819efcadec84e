using UnityEngine;

public class MeshTest : MonoBehaviour {

    public GameObject plane;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnGUI()
    {
        if (GUILayout.Button("测试"))
        {
          // Mesh bounds are in local mesh space, so (3,0,3) is tested against the plane with no
          // scale or position applied.
          bool a =  plane.GetComponent<MeshFilter>().mesh.bounds.Contains(new Vector3(3, 0, 3));
            Debug.Log("长度" + a);
        }
    }
}
