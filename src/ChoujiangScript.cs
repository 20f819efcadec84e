/*
 * Shows and hides a panel with a scale tween. OpenChoujiang activates the panel and bounces its
 * child transform from zero to full size. CloseChoujiang shrinks the child over 0.3 seconds. Only
 * when that tween completes does it deactivate the panel and open the win screen through
 * WinScript.
 */
using UnityEngine;
using DG.Tweening;
public class ChoujiangScript : MonoBehaviour
{

    public static ChoujiangScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ChoujiangScript();
            }
            return _instance;
        }
    }
    private static ChoujiangScript _instance;
    public GameObject choujiangPanel;
    public Transform choujiangObj;

    public void Awake()
    {
        // Awake stores the scene component, so Instance returns it once this object has woken.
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

    public void OpenChoujiang()
    {
        choujiangPanel.SetActive(true);
        // Resetting scale to zero first makes the bounce start from nothing on every open.
        choujiangObj.localScale = Vector3.zero;
        choujiangObj.DOScale(1f, 0.3f).SetEase(Ease.OutBounce);
    }

    public void CloseChoujiang()
    {
        // The panel stays active while it shrinks; CloseChoujiangPanel runs from OnComplete.
        choujiangObj.DOScale(0f, 0.3f).SetEase(Ease.InBack).OnComplete(CloseChoujiangPanel);
    }

    private void CloseChoujiangPanel()
    {
        choujiangPanel.SetActive(false);
        WinScript.Instance.OpenShengli();
    }
}
