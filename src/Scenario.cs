/*
 * Base for the dialog steps. ShowText types each line into the box one character per at least 0.1
 * s and shows the whole line as soon as input arrives. It then reveals L_next and waits for a
 * further input before the next line, and sets isEndIE once every line is done. Input comes from
 * isInputDele, which must be assigned before ShowText runs. GetSprite loads portraits from
 * Resources under Scenario/Head.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Scenario
{
    /// <summary>
    /// Cleared when ShowText starts and set when it finishes; callers poll it frame by frame to
    /// learn when playback is over.
    /// </summary>
    protected bool isEndIE;

    public IsInput isInputDele;

    public Scenario()
    {
      
    }

    public virtual void Execute() {

    }
    #region 播放对白内容

    /// <summary>
    /// 协程 - 播放动画
    /// </summary>
    /// <param name="textStr">对话内容</param>
    /// <param name="dm">对话框</param>
    /// <returns></returns>
    public IEnumerator ShowText(List<string> textStr, DialogModule dm)
    {
        isEndIE = false;
        for (int i = 0; i < textStr.Count; i++)
        {
            //用于存储当前播放的 对话语句
            //在播放过程中动态生成
            //当前面板上看到的对白信息
            dm.L_next.SetActive(false);
            //标记是否播放完毕
            bool isTemp = false;
            while (!isTemp)
            {
                StringBuilder tempText = new StringBuilder();
                for (int j = 0; j < textStr[i].Length; j++)
                {
                    //每一次添加一个文字 放入到最终语句中
                    tempText.Append(textStr[i][j]);
                    //改变文本内容
                    dm.dialogBox.text = tempText.ToString();
                    //设置你每句话播放的时间
                    float timer = 0;
                    // Per-character delay, e.g. a 20-character line takes about 2 s unless input
                    // cuts it short.
                    while (timer < 0.1f)
                    {
                        //一帧过后 timer + 这一帧的时间
                        timer += Time.deltaTime;
                        //当玩家点击界面
                        if (isInputDele())
                        {
                            //赋值为最后一个数就结束了循环
                            j = textStr[i].Length;
                            //并且当前文本框显示 最后的语句
                            dm.dialogBox.text = textStr[i];
                        }
                        // After a skip, j equals the line length, so the for loop ends once this
                        // 0.1 s wait runs out.
                        yield return null;
                    }
                }
                isTemp = true;
            }
            if (dm.L_next.activeSelf == false)
            {
                dm.L_next.SetActive(true);
            }
            //为了保证每次玩家点击 过于灵敏
            yield return new WaitForSeconds(0.2f);
            // The 0.2 s pause keeps the click that skipped the typing from also advancing; after
            // it, input is polled once per frame.
            while (!isInputDele())
            {
                yield return null;
            }
        }
        //表示播放结束
        isEndIE = true;
    }

    #endregion

    #region head

    /// <summary>
    /// 获得头像图片
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public Sprite GetSprite(string name)
    {
        string imgPath = "Scenario/Head/" + name;
        return Resources.Load(imgPath,typeof(Sprite)) as Sprite;
    }
    #endregion
}
