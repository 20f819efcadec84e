/*
 * Same forced-click step as ScenarioConstraintClick, wired to ScenarioManager_YD.
 * ShowConstraintClick saves the target's parent, anchored position and scale, lifts it to
 * clickParent's parent at the same place, and nests clickParent under it. CloseConstraintClick
 * undoes both moves, hides the _YD canvas and calls the callback. Clicking a Button on the target
 * closes the step itself.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScenarioConstraintClick_YD:Scenario  {
    private Transform originalParent;

    private Transform clickParent;
    private Vector2 tagetPos;
    private Vector3 tagetSize;
    private Transform tagetTran;

    private ScenarioDele_YD clickDele;

    private Button bt;

    public ScenarioConstraintClick_YD(Transform parent)
    {
            clickParent = parent;
    }

    public void ShowConstraintClick(Transform tran,ScenarioDele_YD action = null)
    {
        if (tran.GetComponent<Button>()!=null)
        {
            bt = tran.GetComponent<Button>();
            bt.onClick.AddListener(CloseConstraintClick);
        }
        clickDele = action;
     
        originalParent = tran.parent;
  
        tagetTran = tran;
        // Kept as a Vector2, so z is lost; tran is cast to RectTransform here and on close.
        tagetPos = (tran as RectTransform).anchoredPosition3D;
        tagetSize = tran.localScale;

        tran.SetParent(clickParent.parent);
        Debug.Log(tagetPos);
        // Reparenting can change the local values, so scale and anchored position are set again;
        // zeroing localPosition first clears z.
        tran.localScale = tagetSize;
        //这里要置为0
        tran.localPosition = Vector3.zero;
        (tran as RectTransform).anchoredPosition = tagetPos;
        clickParent.SetParent(tran);
        clickParent.localScale = new Vector3(1,1,1);
    }

    public void CloseConstraintClick()
    {
          
        // clickParent goes back under the canvas before the target returns to its own parent.
        ScenarioManager_YD._Instance.restGuang();
        tagetTran.SetParent(originalParent);
        (tagetTran as RectTransform).anchoredPosition = tagetPos;
        tagetTran.localScale = tagetSize;

        ScenarioManager_YD._Instance.canvas.SetActive(false);
        if (bt!=null)
        {
            bt.onClick.RemoveListener(CloseConstraintClick);
            bt = null;
        }
        if (clickDele!=null)
        {
            // The callback is cleared and then fires once.
            ScenarioDele_YD dele = clickDele;
            clickDele = null;
            dele();
        }

    }

}
