/*
 * Plain data for one _YD scenario block and its ordered speaker entries, each with portrait and
 * audio names, a side flag and lines.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScenarioContentInfo_YD
{
    //一个相对于人物或者Tag的编号
    public int id;
    //这个编号所对应的描述
    public string explain;
    //下方每一个人物需要顺序显示的内容
    public List<EveryContentInfo_YD> contentList = new List<EveryContentInfo_YD>();
}
/// <summary>
/// 每个人物显示的姓名和对白数据，通过图片名字查找图片资源
/// </summary>
public class EveryContentInfo_YD
{
    public string name;
    public string headPortrait;
    public string audioClip;
    /// <summary>
    /// "0" picks the left portrait in ScenarioDialog_YD; anything else picks the right.
    /// </summary>
    public string leftRight;
    public List<string> contentTextList = new List<string>();
}
