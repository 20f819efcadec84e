/*
 * Plays one _YD scenario block. ExecuteIE opens the slots and, for each speaker entry in order,
 * updates portraits and names via HeadAssignment. It then runs Scenario_YD.ShowText on the first
 * slot and waits for isEndIE. Afterwards it hides the slots and ScenarioManager_YD's canvas,
 * increments step, and fires the callback once. ScenarioManager_YD keeps one instance and reuses
 * it through Init and Execute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ScenarioDialog_YD:Scenario_YD
{
    private ScenarioContentInfo_YD sci;
    private DialogModule_YD[] dm;

    private ScenarioDele_YD dialogDele;

    /// <summary>
    /// True while playback runs; Execute refuses another start until the coroutine clears it.
    /// </summary>
    private bool isEnd;

    public int step;

    public ScenarioDialog_YD(ScenarioContentInfo_YD sci,DialogModule_YD[] dm,ScenarioDele_YD action = null)
    {
        this.sci = sci;
        this.dm = dm;
        isEnd = false;
        dialogDele = action;
        // Assigned once here because ShowText calls isInputDele on every waiting frame.
        isInputDele = IsInputDele;
    }

    /// <summary>
    /// Resets isEnd together with the block and callback, so Execute afterwards starts a coroutine
    /// even if one is still running.
    /// </summary>
    public void Init(ScenarioContentInfo_YD sci,ScenarioDele_YD diaDele = null)
    {
        isEnd = false;
        this.sci = sci;
        dialogDele = diaDele;
    }

    //开启协程
    public override void Execute()
    {
        //表示正在执行
        if (isEnd) return;
        isEnd = true;
        ScenarioManager_YD._Instance.StartCoroutine(ExecuteIE());
    }

    /// <summary>
    /// 播放剧情
    /// </summary>
    private IEnumerator ExecuteIE()
    {
        OpenDialogModule();
        //当当前任务 播放完毕的 次数小于总任务数量时继续播放
        int index = 0;
        Debug.Log(sci.contentList.Count+"    ");
        // index reaches Count inside the for loop, so this while makes one pass plus one frame;
        // with no entries the block closes at once.
        while (index < sci.contentList.Count)
        {
            for (int i = 0; i < sci.contentList.Count; i++)
            {
                //为头像赋值
                if (dm.Length >=1)
                {
                     HeadAssignment(GetSprite(sci.contentList[i].headPortrait),sci.contentList[i].name,i,sci.contentList[i].leftRight);
                }
                isEndIE = false;
                //播放当前下标所描述的任务 头像 和 内容
                ScenarioManager_YD._Instance.StartCoroutine(ShowText(sci.contentList[i].contentTextList,dm[0]));
                // Text always goes to dm[0]. An entry with no lines sets isEndIE before ShowText
                // first yields, so no frame passes here.
                while (!isEndIE)
                {
                    yield return null;
                }
                index++;//当前下标 执行结束 ，continue 下一个
            }
            yield return null;
        }
        //关闭对话框
        CloseDialogModule();
        ScenarioManager_YD._Instance.canvas.SetActive(false);
        step++;

        //播放完成，即该对话组动画播放完成
        //赋值已查看对话
        isEnd = false;
        if (dialogDele != null)
        {
            // Cleared before the call so that a callback which calls Init with a new callback
            // keeps the new one.
            ScenarioDele_YD dele = dialogDele;
            dialogDele = null;
            dele();
        }
    }
    //关闭该面板
    public void CloseDialogModule()
    {
        for (int i = 0; i < dm.Length; i++)
        {
            dm[i].dialogBox.gameObject.SetActive(false);
            dm[i].L_head.gameObject.SetActive(false);
            dm[i].R_head.gameObject.SetActive(false);
            dm[i].personName.gameObject.SetActive(false);
        }
   

    }
    //开启该面板
    public void OpenDialogModule()
    {
        // Shows the box and both portraits in every slot; personName keeps whatever active state
        // it already had.
        for (int i = 0; i < dm.Length; i++)
        {
            dm[i].dialogBox.gameObject.SetActive(true);
            dm[i].L_head.gameObject.SetActive(true);
            dm[i].R_head.gameObject.SetActive(true);
        }
    }

    private void HeadAssignment(Sprite sprite,string name,int index,string LR)
    {
        if (dm.Length< 1) return;
        // One slot: the speaker's side is shown in white and the other hidden. Several slots:
        // speakers are seated by personName text, which nothing here clears, so seats persist from
        // block to block.
        if (dm.Length <= 1)
        {
            if (LR.Equals("0"))
            {
                dm[0].R_head.gameObject.SetActive(false);
                dm[0].L_head.gameObject.SetActive(true);
                dm[0].L_head.sprite = sprite;
                dm[0].L_head.color = Color.white;
            }else
            {
                dm[0].L_head.gameObject.SetActive(false);
                dm[0].R_head.gameObject.SetActive(true);
                dm[0].R_head.sprite = sprite;
                dm[0].R_head.color = Color.white;
            }
            dm[0].personName.text = name;
        }else
        {
            // Example with two empty slots and entries A, B, A on side "1". A fills slot 0 and B
            // is preloaded gray in slot 1. Next, B turns white and slot 0 is set to A in gray.
            // Last, A turns white and slot 1 grays without a preload.
            for (int i = 0; i < dm.Length; i++)
            {
                //找到第一个为空的执行赋值操作
                if (string.IsNullOrEmpty(dm[i].personName.text))
                {
                    // The first empty slot takes the speaker, then the method returns; its color
                    // is not touched.
                    if (LR.Equals("0"))
                    {
                        dm[i].L_head.sprite = sprite;
                    }else
                    {
                        dm[i].R_head.sprite = sprite;
                    }
                    dm[i].personName.text = name;
                    //如果是第一个，则需要对下方头像赋值
                    //如果下方头像没有赋值，则进行赋值。条件：i=0，同时该位置为非此人
                    if (i == 0 && string.IsNullOrEmpty(dm[i + 1].personName.text))
                    {
                        // Slot 1 gets, grayed on the speaker's side, the first entry in the block
                        // whose name differs.
                        for (int j = 0; j < sci.contentList.Count; j++)
                        {
                            if (sci.contentList[j].name !=  name)
                            {
                                if (LR.Equals("0"))
                                {
                                    dm[i + 1].L_head.sprite = GetSprite(sci.contentList[j].headPortrait);
                                    dm[i + 1].L_head.color = Color.gray;
                                }else
                                {
                                    dm[i + 1].R_head.sprite = GetSprite(sci.contentList[j].headPortrait);
                                    dm[i + 1].R_head.color = Color.gray;
                                        }

                                dm[i + 1].personName.text = sci.contentList[j].name;
                                break;
                            }
                        }
                    }
                    return;
                }
                //当名字不为空
                else
                {
                    // For a filled slot, the speaker is searched across all slots; with no return
                    // here, the work repeats for each later slot.
                    int nameIndex = -1;
                    for (int j = 0; j < dm.Length; j++)
                    {
                        if (dm[j].personName.text == name)
                        {
                            nameIndex = j;
                            break;
                        }
                    }
                    //对话框中已有此人
                    if (nameIndex != -1)
                    {
                        //都设置为原色
                        if (LR.Equals("0"))
                        {
                            dm[nameIndex].L_head.color = Color.white;
                        }else
                        {
                            dm[nameIndex].R_head.color = Color.white;
                        }
                        // Slot 1's partner is slot 0, and any other slot's partner is the next
                        // slot. The partner takes the following entry when there is one and is
                        // always grayed.
                        if (nameIndex == 1)

                        {
                            //如果不是最后一个则需要对后面的值赋值
                            if (index + 1 < sci.contentList.Count)
                            {
                                if (LR.Equals("0"))
                                {
                                    dm[nameIndex - 1].L_head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                                }else
                                {
                                    dm[nameIndex - 1].R_head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                                }
                                dm[nameIndex - 1].personName.text = sci.contentList[index + 1].name;
                            }
                            if (LR.Equals("0"))
                            {
                                dm[nameIndex - 1].L_head.color = Color.gray;
                            }else
                            {
                                dm[nameIndex - 1].R_head.color = Color.gray;
                            }
                        }
                        else
                        {
                            //如果不是最后一个则需要对后面的值赋值
                            if (index + 1 < sci.contentList.Count)
                            {
                                if (LR.Equals("0"))
                                {
                                    dm[nameIndex + 1].L_head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                                }else
                                {
                                    dm[nameIndex + 1].R_head.sprite = GetSprite(sci.contentList[index + 1].headPortrait);
                                }
                                dm[nameIndex + 1].personName.text = sci.contentList[index + 1].name;
                            }
                            if (LR.Equals("0"))
                            {
                                dm[nameIndex + 1].L_head.color = Color.gray;
                            }else
                            {
                                dm[nameIndex + 1].R_head.color = Color.gray;
                            }                          
                        }                                               
                    }
                    else
                    {
                        // An unseated speaker overwrites slot i in white; if a filled slot
                        // follows, the next pass finds them and grays the partner.
                        if (LR.Equals("0"))
                        {
                            dm[i].L_head.sprite = sprite;
                            dm[i].L_head.color = Color.white;
                        }else
                        {
                            dm[i].R_head.sprite = sprite;
                            dm[i].R_head.color = Color.white;
                        }
                        dm[i].personName.text = name;
                    }
                }          
            }
        }
    }
     
    public bool IsEnd()
    {
        return isEnd;
    }
    //判断玩家是否点击到了
    public bool IsInputDele()
    {
        // Only the frame the left button goes down counts, so a held button advances one line.
        if (Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;
    }
}
