using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Per-level record holding star state and three goals with their achieved counts. Each has a
/// parallel array or field with the JY suffix.
/// </summary>
public class levelBean{
	/**关卡星级数 1samll 2middle 3big -1没通关 -2没解锁 */
	public int star=-1;
	public int starJY=-1;
	/**胜利目标1,胜利目标2,胜利目标3*/
	public int[] wanchengmubiao=new int[3];
	public int[] wanchengmubiaoJY=new int[3];
	/**完成具体实际的数量*/
	public int[] wanchengNum=new int[3];
	public int[] wanchengNumJY=new int[3];
}

/// <summary>
/// Opens and closes the level info panel with a scale tween and records the chosen level in
/// GameData.guanID.
/// </summary>
public class LevelScript : MonoBehaviour {
	static private LevelScript _instance;

	public GameObject levelInfoPanel;//关卡的界面
	public Transform levelInfoObj;//关卡的界面对象 用来DOTween动画
	/// <summary>
	/// True from OpenLevelPanel until the closing tween finishes, not when the close starts.
	/// </summary>
	public bool open;



	static public LevelScript Instance{
		
		get{
			if (_instance == null) {
				_instance = new LevelScript();
			}
			return _instance;
		}
	}
	
	public void Awake()
	{
		_instance = this;
	}
	
	void Start(){
	}

	void Update () {
	}
	public void OpenLevelPanel(int id){
		open = true;
		GameData.guanID = id;
		levelInfoPanel.SetActive (true);
		// Scale is reset to zero first so the bounce always starts from nothing, even when a close
		// tween was cut short.
		levelInfoObj.localScale = Vector3.zero;
		levelInfoObj.DOScale (1, 0.3f).SetEase (Ease.OutBounce);
		initLevelInfo ();
		
	}
	
	
	public void CloseLevelPanel(){
		// The panel stays active while it shrinks over 0.3s. CloseLevelPanel1 clears open and
		// hides it only on completion.
		levelInfoObj.DOScale (0, 0.3f).SetEase (Ease.InBack).OnComplete (CloseLevelPanel1);
	}
	private void CloseLevelPanel1(){
		open = false;
		levelInfoPanel.SetActive (false);
	}

	private void initLevelInfo(){
	}
	
	public void buyItem(int id){
		SaveData.save();
	}
	
	public void setBuyButton(int id){
	}
}
