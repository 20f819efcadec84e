/*
 * Exit confirmation panel reached through TuichuScript.Instance. OpenTuichu shows it. The confirm
 * button asks the SDK to exit, and the continue button hides the panel again.
 */
using UnityEngine;

public class TuichuScript : MonoBehaviour {
	private static TuichuScript _instance;
	public GameObject tuichuPanel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	public static TuichuScript Instance
	{ get { if (_instance == null) { _instance = new TuichuScript(); } return TuichuScript._instance; } }
	public void Awake() { _instance = this; }

	public void OpenTuichu()
	{
		tuichuPanel.SetActive (true);
	}

	public void ClickTuichuButton()
	{
		SdkControl._Instance.sdkExit ();
	}

	public void ClickJixuyouxiButton()
	{
		tuichuPanel.SetActive (false);
	}
}
