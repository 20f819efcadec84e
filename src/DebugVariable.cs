/*
 * Holds game tuning values as public static fields, so every script reads and may overwrite one
 * shared copy for the whole run. Nothing here reads or checks them, so any range rule lives with
 * the code that uses them.
 */
using UnityEngine;

public class DebugVariable  {

    public  static float xuliNum = 0.1f;
    //高度最大的角速度
    public static float maxRotetSpeed = 3000;
    public  static float minRotateSpeed = 1000;
    //在这个数值之下，控制
    public static float deadRotateSpeed = 0;
    //最大的倾斜
    public static float maxIncline = 10;
    /// <summary>
    /// deadIncline (55) is larger than maxIncline (10), while deadRotateSpeed (0) sits below
    /// minRotateSpeed (1000) and maxRotetSpeed (3000); keep these orders in mind when retuning.
    /// </summary>
    public static  float deadIncline = 55;
    public static float deadTime = 1;
    public  static float minSpeed = 0;
    public static float cutBeltSpeed = 5;
    public static float shiledSpeed = 5;
    public static float joysSpeed = 10;
    public static float skillSpeed = 20;
    public static float addBeltSpeed = 25;
    /// <summary>
    /// The (float) casts turn double literals such as 0.8 into float, giving the same value that
    /// 0.8f would.
    /// </summary>
    public static float speedDamp = (float)0.8;
    public static int maxHp = 3000;
    public static int maxPower = 1000;
    public static int defenPower = 10;
    public static int defenFactor = 1;
    public static  int attackPower = 30;
    public static int attackFactor = 1;
    public static  int blastPower = 80;
    public static float shieldFactor = (float)0.5;
    public static float moveFactor = (float)0.4;
    /// <summary>
    /// propPower and jumpPower are Vector3 structs, so assigning one to a local copies it, and
    /// edits to that local leave the field unchanged.
    /// </summary>
    public static Vector3 propPower = new Vector3(0,0,30);
    public static float wallPower = 30;
    public static Vector3 jumpPower = new Vector3(0, 30, 0);
    public static float bigHp=(float)0.3;
    public static float smallHp=(float)0.1;
    public static  float bigPower=(float)0.5;
    public static  float smallPower=(float)0.2;
    public static  int cutPower=300;
    public static  int addPower=100;
    public static  float shiledCutPower=(float)0.3;
    public static  float skillCutPower=(float)0.3;
    public static  int battleTime=180;
    public static int addAttackRate=45;
    public  static int propBallRate=10;
    public  static float shiledCD=5;
    public  static float skillCD=5;
    public  static float speedAdd=1;
    public static float powerAddFactor=(float)0.5;
    public static  float Pskill8Rate=(float)0.2;
    public static float rebound=1;


}
