/*
 * Scene-wide entry point for _YD scenario UI. The step classes reach it through the static
 * _Instance set in Awake, and Start hides the canvas. ShowDialogScenario finds a block by id and
 * plays it on one reused ScenarioDialog_YD. The ShowClickScenario overloads start a forced click
 * on a target and show at most one hint from im_text, and CloseClickScenario ends the click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;



public class ScenarioManager_YD : MonoBehaviour {

   private static ScenarioManager_YD _instance;

    private ScenarioControl_YD scenarioControl;
    
    private LoadScenarioContent_YD loadScenario;

    private ScenarioDialog_YD scenarioDialog;

    private ScenarioConstraintClick_YD scenarioClick;

    public DialogModule_YD[] dialogModule;

    /// <summary>
    /// Hint objects for forced clicks; showImText keeps at most one of them active.
    /// </summary>
    public GameObject[] im_text;

    public Transform clickParent;

    public Camera scenarioCamera;
    public GameObject canvas;

    public static ScenarioManager_YD _Instance
    {
        get
        {
            return _instance;
        }
    }
    private void Awake()
    {
        _instance = this;
        scenarioControl = new ScenarioControl_YD();
        loadScenario = new LoadScenarioContent_YD();

    }

    private void Start()
    {
        canvas.SetActive(false);
    }
    #region 对话
    public void ShowDialogScenario(int id, ScenarioDele_YD action = null)
    {
        // Child 0 stays on in both modes; child 1 is the dialog layout and child 2 the click
        // layout.
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(true);
        canvas.transform.GetChild(2).gameObject.SetActive(false);
        // Built on first use with the inspector's slots, then reused through Init for each later
        // block.
        if (scenarioDialog == null)
        {
            scenarioDialog = new ScenarioDialog_YD(getScenarioContentInfo(id),dialogModule,action);
        }else
        {
            scenarioDialog.Init(getScenarioContentInfo(id),action);
        }

        scenarioDialog.Execute();

    }

    /// <summary>
    /// Returns the first block whose id matches, or null if none does.
    /// </summary>
    private ScenarioContentInfo_YD getScenarioContentInfo(int id)
    {
        List<ScenarioContentInfo_YD> sciList = loadScenario.SciList();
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
    /// Returns clickParent to the canvas when a forced click closes.
    /// </summary>
    public void restGuang()
    {
        clickParent.SetParent(canvas.transform);
    }

    #region 约束点击
    public void ShowClickScenario(Transform targetTran,ScenarioDele_YD action = null)
    {
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(false);
        canvas.transform.GetChild(2).gameObject.SetActive(true);
        // Each call makes a fresh click step; any earlier one is replaced, not closed.
        scenarioClick = new ScenarioConstraintClick_YD(clickParent);
        scenarioClick.ShowConstraintClick(targetTran,action);
        //默认不显示提示文字
        showImText(-1);
    }

    /// <summary>
    /// Same as the overload above, but shows the hint at index_im_text.
    /// </summary>
    public void ShowClickScenario(Transform targetTran,int index_im_text,ScenarioDele_YD action = null)
    {
        canvas.SetActive(true);
        canvas.transform.GetChild(0).gameObject.SetActive(true);
        canvas.transform.GetChild(1).gameObject.SetActive(false);
        canvas.transform.GetChild(2).gameObject.SetActive(true);
        scenarioClick = new ScenarioConstraintClick_YD(clickParent);
        scenarioClick.ShowConstraintClick(targetTran,action);
        showImText(index_im_text);
    }

    /// <summary>
    /// Hides every entry of im_text, then shows the one at index if it is in range. -1 or any
    /// out-of-range value leaves all hidden; e.g. index 1 with three hints shows only the second.
    /// </summary>
    private void showImText(int index)
    {
        for (int i = im_text.Length-1; i >=0; i--)
        {
            im_text[i].SetActive(false);
        }
        if (index>=0 && index < im_text.Length)
        {
            im_text[index].SetActive(true);
        }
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
