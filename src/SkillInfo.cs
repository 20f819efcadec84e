/*
 * Holds one skill's settings parsed from a single pipe-separated text record.
 */
using UnityEngine;

/**
 * 技能信息
 */
public class SkillInfo
{
    public int id;            //自增，主键
    public string name;       //技能名字
    public string icon;   //技能图标路径
    public int roleId;        //技能归属的人物
    public string roleName;   //归属人物的名字
    public string skillEffect; //技能效果
    public float skillTime;   //技能时间
    public float alterHP;     // 血量改变
    public float alterSpeed;  //移动速度改变
    public ReleaseType releaseType;  // 释放类型
    public string skillTag;   //技能tag
    /// <summary>
    /// 1|伤害技能|0000.ab|1|牛脸总管|播放伤害效果|2|20|2|5|root01
    /// </summary>
    /// <param name="info">Info.</param>
    public SkillInfo(string info)
    {
        // Fields are read by position 0 to 10: fewer than 11 fields throws
        // IndexOutOfRangeException, extra fields are ignored, and a non-numeric value in a numeric
        // slot throws FormatException.
        string[] strs = info.Split('|');
        this.id = int.Parse(strs[0]);
        this.name = strs[1];
        this.icon = strs[2];
        this.roleId = int.Parse(strs[3]);
        this.roleName = strs[4];
        this.skillEffect = strs[5];
        // float.Parse uses the current culture, so a decimal separator in the record has to match
        // it.
        this.skillTime = float.Parse(strs[6]);
        this.alterHP = float.Parse(strs[7]);
        this.alterSpeed = float.Parse(strs[8]);
        // The number is cast directly to ReleaseType; in the sample record the fields "2|20|2|5"
        // give skillTime 2, alterHP 20, alterSpeed 2 and release type 5.
        this.releaseType = (ReleaseType)int.Parse(strs[9]);
        this.skillTag = strs[10];
    }

}
