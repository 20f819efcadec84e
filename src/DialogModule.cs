/*
 * Serializable UI references for one dialog slot: two portraits, a name label, dialog text and
 * next-page markers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class DialogModule
{
    //第一行左右头像
    public Image L_head;

    public Image R_head;
    //姓名框
    public Text personName;
    //对话框文本内容
    public Text dialogBox;
    //翻页下一条
    public GameObject L_next;
    public GameObject R_next;

}
