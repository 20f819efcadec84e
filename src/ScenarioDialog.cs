/*
 * Plays one scenario block as a dialog. For each speaker entry in order, ExecuteIE updates
 * portraits and names through HeadAssignment, runs the base ShowText on the first slot, and waits
 * for isEndIE. Afterwards it hides the slots and ScenarioManager's canvas, counts the run in step,
 * and fires the callback once. ScenarioManager builds one instance and reuses it for later blocks
 * by calling Init and then Execute. Clicks are read with Input.GetMouseButtonDown(0).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ScenarioDialog:Scenario
{
    private ScenarioContentInfo sci;
    private DialogModule[] dm;

    private ScenarioDele dialogDele;

    /// <summary>
    /// True while a playback coroutine is running, despite its name; IsEnd exposes it.
    /// </summary>
    private bool isEnd;

    /// <summary>
    /// Incremented after each finished playback.
    /// </summary>
    public int step;

    public ScenarioDialog(ScenarioContentInfo sci,DialogModule[] dm,ScenarioDele action = null)
    {
        this.sci = sci;
        this.dm = dm;
        isEnd = false;
        dialogDele = action;
        // ShowText calls this delegate on every waiting frame, so it is set once here for the
        // instance's lifetime.
        isInputDele = IsInputDele;
    }

    /// <summary>
    /// Init clears isEnd, so Execute after Init starts a new coroutine even if an earlier run is
    /// still going.
    /// </summary>
    public void Init(ScenarioContentInfo sci,ScenarioDele diaDele = null)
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
        ScenarioManager._Instance.StartCoroutine(ExecuteIE());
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
        // The for loop raises index to Count, so this while body runs once, followed by one
        // frame's wait. An empty contentList goes straight to closing.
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
                ScenarioManager._Instance.StartCoroutine(ShowText(sci.contentList[i].contentTextList,dm[0]));
                // Every entry's lines go to dm[0], whichever slot holds the portrait. If
                // contentTextList is empty, ShowText sets isEndIE before its first yield, so no
                // frame is spent here.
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
        ScenarioManager._Instance.canvas.SetActive(false);
        step++;

        //播放完成，即该对话组动画播放完成
        //赋值已查看对话
        isEnd = false;
        if (dialogDele != null)
        {
            ScenarioDele dele = dialogDele;
            // The callback is cleared before it fires, so Init has to supply a new one for each
            // group.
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
        // R_head is not shown here; HeadAssignment turns it on when a speaker sits on the right.
        for (int i = 0; i < dm.Length; i++)
        {
            dm[i].dialogBox.gameObject.SetActive(true);
            dm[i].L_head.gameObject.SetActive(true);
            dm[i].personName.gameObject.SetActive(true);
        }
    }

    private void HeadAssignment(Sprite sprite,string name,int index,string LR)
    {
        if (dm.Length< 1) return;
        // With one slot, the speaker's side is shown in white and the other portrait hidden. With
        // two or more slots, speakers are seated by personName text, which this class never
        // clears, so occupied slots carry over between blocks.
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
            // A right-side speaker switches on R_head in every slot.
            if (!LR.Equals("0"))
            {
                for (int k = 0; k < dm.Length; k++)
                {
                    dm[k].R_head.gameObject.SetActive(true);
                }
            }
            // Worked case with two empty slots and entries A, B, A, all on side "0". At i=0, slot
            // 0 gets A and slot 1 is preloaded with B in gray. At i=1, B is found in slot 1 and
            // turns white, and slot 0 gets entry 2 (A) in gray. At i=2, A is found in slot 0 and
            // turns white, and slot 1 goes gray with no preload, since no entry follows.
            for (int i = 0; i < dm.Length; i++)
            {
                //找到第一个为空的执行赋值操作
                if (string.IsNullOrEmpty(dm[i].personName.text))
                {
                    // The first empty slot takes the speaker and the method returns; the portrait
                    // color is left unchanged.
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
                        // Slot 1 receives the first entry in the block whose name differs from the
                        // speaker's, grayed, on the speaker's side.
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
                    // A filled slot searches all slots for the speaker. This branch has no return,
                    // so the same work repeats for each remaining slot.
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
                        // Slot 1 pairs with slot 0, and any other slot pairs with the next one.
                        // The partner takes the following entry's portrait and name when one
                        // exists, and is grayed in every case.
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
                        // A speaker not yet seated overwrites slot i in white; if a filled slot
                        // follows, the next pass finds them there and updates the partner.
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
        // True only on the frame the left mouse button goes down, so holding it does not advance
        // several lines.
        if (Input.GetMouseButtonDown(0))
        {
            return true;
        }
        return false;
    }
}
