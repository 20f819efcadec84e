/*
 * Scene-wide entry point for scenario UI. Awake stores the instance in a static field that the
 * step classes use, and Start hides the canvas. ShowDialogScenario looks up a block by id and
 * plays it through one reused ScenarioDialog. ShowClickScenario starts a ScenarioConstraintClick
 * on a target, and CloseClickScenario ends it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;



public class ScenarioManager : MonoBehaviour {

   private static ScenarioManager _instance;

    private ScenarioControl scenarioControl;
    
    private LoadScenarioContent loadScenario;

    private ScenarioDialog scenarioDialog;

    private ScenarioConstraintClick scenarioClick;

    public DialogModule[] dialogModule;

    public Transform clickParent;

    public Camera scenarioCamera;
    public GameObject canvas;

    public static ScenarioManager _Instance
    {
        get
        {
            return _instance;
        }
    }
    private void Awake()
    {
        _instance = this;
        scenarioControl = new ScenarioControl();
        loadScenario = new LoadScenarioContent();

    }

    private void Start()
    {
        canvas.SetActive(false);
    }
    #region 对话
    public void ShowDialogScenario(int id, ScenarioDele action = null)
    {
        // Child 0 stays on in both modes; children 1 and 2 switch between the dialog layout and
        // the click layout.
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(true);
        canvas.transform.GetChild(2).gameObject.SetActive(false);
        // The first call builds the dialog with the inspector's dialogModule slots; later calls
        // reuse it via Init.
        if (scenarioDialog == null)
        {
            scenarioDialog = new ScenarioDialog(getScenarioContentInfo(id),dialogModule,action);
        }else
        {
            scenarioDialog.Init(getScenarioContentInfo(id),action);
        }

        scenarioDialog.Execute();

    }

    /// <summary>
    /// Linear search returning the first block with the id, or null when none matches.
    /// </summary>
    private ScenarioContentInfo getScenarioContentInfo(int id)
    {
        List<ScenarioContentInfo> sciList = loadScenario.SciList();
        for (int i = 0; i < sciList.Count; i++)
        {
            if (sciList[i].id == id)
            {
                return sciList[i];              
            }
        } 
        return null;
    }
    #endregion

    /// <summary>
    /// Puts clickParent back under the canvas when a forced click closes.
    /// </summary>
    public void restGuang()
    {
        clickParent.SetParent(canvas.transform);
    }

    #region 约束点击
    public void ShowClickScenario(Transform targetTran,ScenarioDele action = null)
    {
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(false);
        canvas.transform.GetChild(2).gameObject.SetActive(true);
        // A new ScenarioConstraintClick is made each time; the previous one is replaced without
        // being closed.
        scenarioClick = new ScenarioConstraintClick(clickParent);
        scenarioClick.ShowConstraintClick(targetTran,action);
        
    }

    public void CloseClickScenario()
    {
        if (scenarioClick!=null)
        {
            scenarioClick.CloseConstraintClick();
            scenarioClick = null;
        }
    }
    #endregion
}
