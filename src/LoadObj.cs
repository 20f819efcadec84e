using UnityEngine;

public class LoadObj : MonoBehaviour {

	private static LoadObj _instance;
	public static LoadObj Instance
	{
		get
		{
			// Used before Awake, this makes one with new, which has no GameObject; Awake replaces
			// it with the scene copy.
			if (_instance == null)
			{
				_instance = new LoadObj();
			}
			return _instance;
		}
	}   
	
	public void Awake()
	{
		_instance = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void load() {
	}
}
