/*
 * Base for the _YD dialog steps. ShowText puts each line into the box in one go after turning
 * color markers into rich-text tags. It then shows L_next, pauses 0.2 s and waits for input before
 * the next line, and isEndIE marks the end. isInputDele must be set before ShowText runs, and
 * GetSprite loads portraits from Resources under Scenario/Head.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scenario_YD
{
    protected bool isEndIE;




    public IsInput isInputDele;

    public Scenario_YD()
    {

    }

    public virtual void Execute() {

    }
    #region 播放对白内容

    /// <summary>
    /// 协程 - 播放对白
    /// </summary>
    /// <param name="textStr">对话内容</param>
    /// <param name="dm">对话框</param>
    /// <returns></returns>
    public IEnumerator ShowText(List<string> textStr, DialogModule_YD dm)
    {
        isEndIE = false;
        for (int i = 0; i < textStr.Count; i++)
        {
            //当前面板上看到的对白信息
            dm.L_next.SetActive(false);
            //标记是否播放完毕
            bool isTemp = false;
            while (!isTemp)
            {
                string text = textStr[i];
                 // 'a' and 'b' open two color tags and '~' closes one, with every occurrence
                 // replaced: "aOK~ now" becomes "<color=#0cff00ff>OK</color> now".
                 text = text.Replace("a","<color=#0cff00ff>");
             
                text = text.Replace("b", "<color=#0cffffff>");
                text = text.Replace("~", "</color>");
                dm.dialogBox.text = text;
                Debug.Log("text=="+ text);
              isTemp = true;
            }
            if (dm.L_next.activeSelf == false)
            {
                dm.L_next.SetActive(true);
            }
            //为了保证每次玩家点击 过于灵敏
            yield return new WaitForSeconds(0.2f);
            // Polled each frame after the 0.2 s pause, so the click that advanced the previous
            // line is not counted again.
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
