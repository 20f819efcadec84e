/*
 * Puts one UI element into a forced-click state. ShowConstraintClick records the element's parent,
 * anchored position and scale, moves it under clickParent's parent at the same spot, and nests
 * clickParent inside it. CloseConstraintClick restores both, hides ScenarioManager's canvas and
 * runs the stored callback once. A Button on the target calls CloseConstraintClick when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScenarioConstraintClick:Scenario  {
    private Transform originalParent;

    private Transform clickParent;
    private Vector2 tagetPos;
    private Vector3 tagetSize;
    private Transform tagetTran;

    private ScenarioDele clickDele;

    private Button bt;

    public ScenarioConstraintClick(Transform parent)
    {
            clickParent = parent;
    }

    public void ShowConstraintClick(Transform tran,ScenarioDele action = null)
    {
        if (tran.GetComponent<Button>()!=null)
        {
            bt = tran.GetComponent<Button>();
            bt.onClick.AddListener(CloseConstraintClick);
        }
        clickDele = action;
     
        originalParent = tran.parent;
  
        tagetTran = tran;
        // Stored as a Vector2, so z is dropped; tran has to be a RectTransform for these casts.
        tagetPos = (tran as RectTransform).anchoredPosition3D;
        tagetSize = tran.localScale;

        tran.SetParent(clickParent.parent);
        Debug.Log(tagetPos);
        // Scale and anchored position are reapplied after reparenting. Zeroing localPosition first
        // clears z, which anchoredPosition does not set.
        tran.localScale = tagetSize;
        //这里要置为0
        tran.localPosition = Vector3.zero;
        (tran as RectTransform).anchoredPosition = tagetPos;
        clickParent.SetParent(tran);
        clickParent.localScale = new Vector3(1,1,1);
    }

    public void CloseConstraintClick()
    {
          
        ScenarioManager._Instance.restGuang();
        tagetTran.SetParent(originalParent);
        (tagetTran as RectTransform).anchoredPosition = tagetPos;
        tagetTran.localScale = tagetSize;

        ScenarioManager._Instance.canvas.SetActive(false);
        if (bt!=null)
        {
            bt.onClick.RemoveListener(CloseConstraintClick);
            bt = null;
        }
        if (clickDele!=null)
        {
            ScenarioDele dele = clickDele;
            clickDele = null;
            dele();
        }

    }

}
