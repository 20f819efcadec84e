/*
 * Call setWindowType before CloseThisWindow to get an animated close; with the default 0 the
 * object is destroyed at once.
 */
using UnityEngine;

/// <summary>
/// 窗口预制体上的开关: 1缩放打开的窗口 2平移打开的窗口 其它直接关闭
/// </summary>
public class ButtonCall : MonoBehaviour
{
    private int windowType;

    public void setWindowType(int type)
    {
        windowType = type;
    }

    public void CloseThisWindow()
    {
        if (windowType == 1)
            transform.GetChild(0).GetComponent<openErjicaidan1>().closeObj();
        else if (windowType == 2)
            transform.GetChild(0).GetComponent<openErjicaidan1>().closeMoveObj();
        else
            Destroy(gameObject);
    }
}
