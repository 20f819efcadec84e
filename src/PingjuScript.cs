using UnityEngine;

/// <summary>
/// Singleton for the draw panel; Awake assigns the scene instance, and the panel only shows or
/// hides with no other state.
/// </summary>
public class PingjuScript : MonoBehaviour
{
	private static  PingjuScript _instance;
	
	//---------------------平局功能的参数----------------
	
	public GameObject pingjuPanel;
	
	
	public static PingjuScript Instance {
		get
		{ 
			if ( _instance == null )
			{
				_instance = FindObjectOfType<PingjuScript>();
			}
			return _instance;
		}
	}

	public void Awake(){
		_instance = this;
	}
	// Use this for initialization
	void Start ()
	{
		
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// 平局 打开平局界面
	/// </summary>
	public void OpenPingju()
	{
		pingjuPanel.SetActive(true);

	}
	
	
	
	
	public void ClosePingju()
	{
		pingjuPanel.SetActive(false);
	
	}
}
