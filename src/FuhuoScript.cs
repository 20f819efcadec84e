/*
 * Controls a revive panel. OpenFuhuo activates it and bounces its child transform up from zero
 * scale over 0.3 seconds. CloseFuhuo hides the panel at once, with no tween, and opens the lose
 * screen through LoseScript. fuhuo clears LoseScript's lose flag and only hides the panel.
 * Instance returns the component stored in Awake, or before that the first one found in the scene.
 */
using UnityEngine;
using DG.Tweening;
public class FuhuoScript : MonoBehaviour
{


    public static FuhuoScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<FuhuoScript>();
            }
            return _instance;
        }
    }
    private static FuhuoScript _instance;
    public GameObject fuhuoPanel;
    public Transform fuhuoObj;

    public void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 打开复活
    /// </summary>
    public void OpenFuhuo()
    {
        fuhuoPanel.SetActive(true);
        fuhuoObj.localScale = Vector3.zero;
        fuhuoObj.DOScale(1f, 0.3f).SetEase(Ease.OutBounce);
    }
    /// <summary>
    /// 关闭复活界面
    /// </summary>
    public void CloseFuhuo()
    {
        fuhuoPanel.SetActive(false);
        LoseScript.Instance.OpenShibai();
    }

    /// <summary>
    /// 隐藏复活界面
    /// </summary>
    private void CloseFuhuoPanel()
    {
        fuhuoPanel.SetActive(false);
    }
    /// <summary>
    /// 复活
    /// </summary>
    public void fuhuo()
    {
        // Clearing the flag is the only difference from giving up, which instead opens the lose
        // screen.
        LoseScript.Instance.lose = false;
        CloseFuhuoPanel();
    }
}
