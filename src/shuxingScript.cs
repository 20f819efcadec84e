using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the battle timer text; setHp and setPower take a uid but do nothing.
/// </summary>
public class shuxingScript : MonoBehaviour {
    private static shuxingScript _instance;

    public static shuxingScript Instance
    {
        get
        {
            if (_instance == null)
            {
                // Before Awake has run, the scene copy is looked for.
                _instance = FindObjectOfType<shuxingScript>();
            }
            return _instance;
        }
    }

    public Text time;
    public int timeNum;

    public void Awake()
    {
        _instance = this;
    }

	// Use this for initialization
	void Start () {
        timeNum = 0;
        time.text = timeNum + string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void setHp(float hpNum, float hpMax, string uid)
    {

    }

    public void setPower(float powerNum, float powerMax, string uid)
    {

    }

    public void setUiTime(int num)
    {
        timeNum = num;
        time.text = timeNum + string.Empty;
    }
}
