/*
 * An on-screen button spawns 30 copies of prefab under root and gives copy i a start delay of
 * 0.08·i seconds, so the last starts about 2.32 s after the first.
 */
using UnityEngine;

public class ListMove : MonoBehaviour {

    public GameObject prefab;
    public Transform root;

	// Update is called once per frame
	void Update () {
	
	}

    private void OnGUI()
    {
        if (GUILayout.Button("测试"))
        {
            for (int i = 0; i < 30; i ++)
            {
                GameObject obj = GameObject.Instantiate(prefab);
                // SetDelay runs right after Instantiate, before the Item's Start calls Invoke, so
                // the delay is already in place.
                obj.GetComponent<Item>().SetDelay(0.08f * i);
                obj.transform.parent = root;
            }
        }
    }
}
