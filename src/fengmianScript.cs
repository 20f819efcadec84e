using UnityEngine;

public class fengmianScript : MonoBehaviour {

	public static fengmianScript Instance;
	public GameObject[] cg1;
	public GameObject cg2;
	// Use this for initialization
	void Start () 
	{
		// Set in Start, not Awake, so Instance is null until this object has started.
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void tiaoguo()
	{
		for(int a=0;a<cg1.Length;a++)
		{
			cg1[a].SetActive(false);
		}
		cg2.SetActive(true);
	}
}
