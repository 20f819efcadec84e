/*
 * Static helpers for byte conversion, vector text and angle geometry. The byte routines reverse
 * BitConverter's host-order bytes, which gives big-endian order on little-endian hardware. A
 * Vector3 round-trips through a '>'-separated string rounded to two decimals. The angle routines
 * work in degrees measured from the +x axis, on the x/y plane or, for Vector3 inputs, on the x/z
 * plane; this matches AngleToNormal, GetVector3 and the quadrant numbering used by
 * getStartAngelToEndAngleType. GetTimestampe gives whole seconds since a fixed epoch, and DataSign
 * holds a shared code and a position record.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Net.NetworkInformation;

public class Utility
{
    /// <summary>
    /// 将一个整数变成byte[]
    /// </summary>
    public static byte[] IntToByte(int value)
    {
        // Example on little-endian hardware: IntToByte(1) returns {0, 0, 0, 1}.
        byte[] src = BitConverter.GetBytes(value);
        Array.Reverse(src);
        return src;
    }
    /// <summary> 
    /// byte转一个整数
    /// </summary>
    public static int ByteToInt(byte[] value)
    {
        // Reverses the caller's array in place before reading, so the array passed in is left in
        // the opposite order. It must hold at least 4 bytes; with a longer array, the value comes
        // from its last four bytes.
        Array.Reverse(value);
        return BitConverter.ToInt32(value, 0);
    }

    /// <summary>
    /// 将一个short变成byte[]
    /// </summary>
    public static byte[] ShortToByte(short value)
    {
        // On little-endian hardware the most significant byte comes first: ShortToByte(258) gives
        // {1, 2}.
        byte[] src = BitConverter.GetBytes(value);
       
        Array.Reverse(src);
        return src;
    }

    /// <summary> 
    /// byte数组转short
    /// </summary>
    public static short ByteToShort(byte[] value)
    {
        // Uses the same in-place reversal as ByteToInt and needs at least 2 bytes.
        Array.Reverse(value);
        return BitConverter.ToInt16(value, 0);
    }

    /// <summary>
    /// 将string变为byte[]
    /// </summary>
    public static byte[] StringToByte(string value)
    {
        // Returns UTF-8 bytes with no length prefix or terminator; a null string throws
        // ArgumentNullException.
        byte[] src = Encoding.UTF8.GetBytes(value);
        return src;
    }

    /// <summary>
    /// Realxml.
    /// </summary>
    /// <returns>Always null.</returns>
    /// <param name="path">Path.</param>
    public static System.Collections.Generic.List<string> RealXML(string path)
    {
        return null;
    }

    /// <summary>
    /// Vector3->String字符类.
    /// </summary>
    /// <returns>The vector3.</returns>
    /// <param name="vec">Vec.</param>
    public static string Vector3ToString(Vector3 vec)
    {
        // Each component is rounded to two decimals by scaling by 100, rounding and dividing back,
        // then joined with '>'. For example, (1.234, 0, -2.5) becomes 1.23>0>-2.5.
        return string.Empty + Mathf.Round(vec.x * 100) / 100 + '>' + Mathf.Round(vec.y * 100) / 100 + '>' + Mathf.Round(vec.z * 100) / 100;
    }
    /// <summary>
    /// String转换为Vectore3数据类型
    /// </summary>
    /// <returns>The vector3.</returns>
    /// <param name="str">String.</param>
    public static Vector3 StringToVector3(string str)
    {
        // Expects the format of Vector3ToString. Fewer than three parts throws
        // IndexOutOfRangeException, extra parts are ignored, and float.Parse uses the current
        // culture.
        string[] st = str.Split('>');
        return new Vector3(float.Parse(st[0]), float.Parse(st[1]), float.Parse(st[2]));
    } 
    /// <summary>
    /// Gets the x.
    /// 得到一个向量的X值，半径，r
    /// 0，90，180，270为相应坐标轴上的座标
    /// </summary>
    /// <returns>The x.</returns>
    /// <param name="r">The radius.</param>
    public static float getX_(float angle, float r)
    {
        // Degrees are converted to radians before the cosine: angle 0 with r 2 gives 2, and angle
        // 90 gives about 0.
        return Mathf.Cos(angle * Mathf.PI / 180) * r;
    }
	/// <summary>
	/// Gets the vector3.
	/// </summary>
	/// <returns>The vector3.</returns>
	/// <param name="r">The radius.</param>
	public static Vector3 GetVector3(float r)
	{
        // Random.Range with int arguments excludes the max, so the direction is a whole degree
        // from 0 to 359. The point lies on the x/z plane at distance r from the origin.
        var angle = UnityEngine.Random.Range(0, 360) * Mathf.PI / 180;
        var x = Mathf.Cos(angle) * r;
		var y = 0f;
        var z = Mathf.Sin(angle) * r;
        return new Vector3(x, y, z);
    }

    /// <summary>
    /// Gets the y.
    /// 得到一个向量的Y值，半径，r
    /// 0，90，180，270为相应坐标轴上的座标
    /// </summary>
    /// <returns>The y.</returns>
    /// <param name="r">The radius.</param>
    public static float getY_(float angle, float r)
    {
        // The sine counterpart of getX_: angle 90 with r 2 gives 2.
        return Mathf.Sin(angle * Mathf.PI / 180) * r;
    }
    /// <summary>
    /// Gets the angle. 取得相对于X angle
    /// </summary>
    /// <returns>The angle.</returns>
    /// <param name="x1">X1.</param>
    /// <param name="y1">Y1.</param>
    /// <param name="x2">X2.</param>
    /// <param name="y2">Y2.</param>
    public static float getAngle(float x1, float y1, float x2, float y2)
    {
        // Rounds to two decimals, with the result between -180 and 180; for example, (0,0) to
        // (0,1) gives 90.
        return (float)System.Math.Round(getAngle_radian(x1, y1, x2, y2) * 180 / Mathf.PI, 2);//取小数点后两位四舍五入
    }
    public static float GetAngle(Vector3 pos1, Vector3 pos2)
    {
        // Same as getAngle, but reads the vectors' x and z and ignores y.
        return (float)System.Math.Round(GetAngleRadian(pos1, pos2) * 180 / Mathf.PI, 2);//取小数点后两位四舍五入
    }
    /// <summary>
    /// Gets the angle radian. 取得XY坐标系的弧度
    /// </summary>
    /// <returns>The angle radian.</returns>
    /// <param name="x1">X1.</param>
    /// <param name="y1">Y1.</param>
    /// <param name="x2">X2.</param>
    /// <param name="y2">Y2.</param>
    public static float getAngle_radian(float x1, float y1, float x2, float y2)
    {
        // Atan2 takes the y difference first. Scaling both differences by 1000 leaves the angle
        // unchanged, and equal points give 0.
        return Mathf.Atan2((y2 - y1) * 1000, (x2 - x1) * 1000);
    }
    public static float GetAngleRadian(Vector3 pos1, Vector3 pos2)
    {
        return Mathf.Atan2((pos2.z - pos1.z) * 1000, (pos2.x - pos1.x) * 1000);
    }
    /// <summary>
    /// X轴，Y轴是否大于X轴， Y轴象限
    /// </summary>
    /// <returns>The quartile.</returns>
    /// <param name="angle">Angle.</param>
    public static int getQuartile(float angle)
    {
        // Adding 360 before the modulo maps angles from -360 upward into 0..360, so -30 becomes
        // 330, which is quadrant 4. Below -360 the C# remainder stays negative (-450 gives -90),
        // and NaN fails every range, so both return 0.
        angle += 360;
        angle = angle % 360;
        if (angle >= 0 && angle < 90)
        {
            return 1;
        }
        else if (angle >= 90 && angle < 180)
        {
            return 2;
        }
        else if (angle >= 180 && angle < 270)
        {
            return 3;
        }
        else if (angle >= 270 && angle < 360)
        {
            return 4;
        }
        return 0;
    }

    /// <summary>
    /// End a - begin x.
    /// 从a 到 x 的角度计算
    /// </summary>
    /// <returns>The start angel to end angle.</returns>
    /// <param name="startAngle">Start angle.</param>
    /// <param name="endAngle">End angle.</param>
    /// <param name="angleMax">Angle max.</param>
    public static int getStartAngelToEndAngleType(float startAngle, float endAngle, float angleMax)
    {
        // Returns 0 when both angles share a quadrant and differ by less than angleMax, 1 to turn
        // toward increasing angle, and -1 toward decreasing angle. Adjacent quadrants get a fixed
        // sign and the same quadrant uses the sign of endAngle - startAngle. Opposite quadrants
        // compare the gap with 180, so the shorter way round is chosen.
        int type = 0;
        startAngle += 360;
        startAngle = startAngle % 360;
        // The normalization matches getQuartile's, so an angle below -360 yields quadrant 0; then
        // no branch matches and type stays 0.
        int sQuartile = getQuartile(startAngle);
        endAngle += 360;
        endAngle = endAngle % 360;
        int eQuartile = getQuartile(endAngle);

        if (eQuartile == 1)
        {
            if (sQuartile == 1)
            {
                if (Mathf.Abs(endAngle - startAngle) < angleMax)
                {
                    type = 0;
                }
                else if (endAngle > startAngle)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
            else if (sQuartile == 2)
            {
                type = -1;
            }
            else if (sQuartile == 3)
            {
                // Example: start 200, end 10. Since 200 - 10 = 190 > 180, going up through 360
                // (170 degrees) is shorter, so the result is 1. A gap of exactly 180 gives -1.
                if (startAngle - endAngle > 180)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
            else if (sQuartile == 4)
            {
                // Example: start 350, end 10. Crossing 360 upward is the short way, so the result
                // is 1.
                type = 1;
            }
        }
        else if (eQuartile == 2)
        {
            if (sQuartile == 1)
            {
                type = 1;
            }
            else if (sQuartile == 2)
            {
                if (Mathf.Abs(endAngle - startAngle) < angleMax)
                {
                    type = 0;
                }
                else if (endAngle > startAngle)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
            else if (sQuartile == 3)
            {
                type = -1;
            }
            else if (sQuartile == 4)
            {
                if (startAngle - endAngle > 180)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
        }
        else if (eQuartile == 3)
        {
            if (sQuartile == 1)
            {
                // Example: start 10, end 200. Since 190 > 180, going down through 0 is shorter, so
                // the result is -1.
                if (endAngle - startAngle > 180)
                {
                    type = -1;
                }
                else
                {
                    type = 1;
                }
            }
            else if (sQuartile == 2)
            {
                type = 1;
            }
            else if (sQuartile == 3)
            {
                if (Mathf.Abs(endAngle - startAngle) < angleMax)
                {
                    type = 0;
                }
                else if (endAngle > startAngle)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
            else if (sQuartile == 4)
            {
                type = -1;
            }
        }
        else if (eQuartile == 4)
        {
            if (sQuartile == 1)
            {
                type = -1;
            }
            else if (sQuartile == 2)
            {
                if (endAngle - startAngle > 180)
                {
                    type = -1;
                }
                else
                {
                    type = 1;
                }
            }
            else if (sQuartile == 3)
            {
                type = 1;
            }
            else if (sQuartile == 4)
            {
                if (Mathf.Abs(endAngle - startAngle) < angleMax)
                {
                    type = 0;
                }
                else if (endAngle > startAngle)
                {
                    type = 1;
                }
                else
                {
                    type = -1;
                }
            }
        }
        return type;
    }
    //计算两个坐标的夹角
    /// <summary>
    /// Gets the angle. px2-px1, py2-py1
    /// </summary>
    /// <returns>The angle.</returns>
    /// <param name="px1">Px1.</param>
    /// <param name="py1">Py1.</param>
    /// <param name="px2">Px2.</param>
    /// <param name="py2">Py2.</param>
    public static float GetAngle(float px1, float py1, float px2, float py2)
    {
        float dx = px2 - px1;   //获取两点之间的横坐标差
        float dy = py2 - py1;   //获取两点之间的纵坐标差
        // Dividing dx by the distance gives the cosine, whose Acos lies in 0..π, so the sign has
        // to come from dy below. The result is in degrees above -180 and up to 180; for example,
        // (0,0) to (0,-1) gives -90. Coincident points divide 0 by 0, so the result is NaN.
        float x = dx / (Mathf.Sqrt(Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2)));   //计算余弦值
        float hudu = Mathf.Acos(x);//计算弧度
        // Converts radians to degrees. When hudu is 0, π / 0 is infinity and 180 divided by it
        // gives 0, so a target straight along +x yields 0.
        float angle = 180 / (Mathf.PI / hudu); //换算角度   
        if (dy < 0)
        {
            angle = -angle;  //如果是y轴负方向  角度计算出来后应该也变为负数
        }
        else if ((dy == 0) && (dx < 0))
        {
            angle = 180;  //当两坐标点 orgin 与 target共线时，因为存在原点，会返回0   但正确角度应该是     180 度 ，直接赋值
        }
        return angle; //返回角度值
    }
    public static float GetAngles(Vector3 pos1, Vector3 pos2)
    {
        // Same calculation as GetAngle(float, float, float, float) using x and z. AngleToNormal of
        // the result therefore points from pos1 toward pos2 on the x/z plane.
        float dx = pos2.x - pos1.x;   //获取两点之间的横坐标差
        float dy = pos2.z - pos1.z;   //获取两点之间的纵坐标差
        float x = dx / (Mathf.Sqrt(Mathf.Pow(dx, 2) + Mathf.Pow(dy, 2)));   //计算余弦值
        float hudu = Mathf.Acos(x);//计算弧度
        float angle = 180 / (Mathf.PI / hudu); //换算角度   
        if (dy < 0)
        {
            angle = -angle;  //如果是y轴负方向  角度计算出来后应该也变为负数
        }
        else if ((dy == 0) && (dx < 0))
        {
            angle = 180;  //当两坐标点 orgin 与 target共线时，因为存在原点，会返回0   但正确角度应该是     180 度 ，直接赋值
        }
        return angle; //返回角度值
    }
    /// <summary>
    /// 将单位圆上的一个角度，转化为Vector3的normal单位向量
    /// </summary>
    /// <returns>The normal.</returns>
    /// <param name="angle">Angle.</param>
	public static Vector3 AngleToNormal(float angle)
	{
        // Angle 90 gives about (0, 0, 1); y is always 0, so the vector has unit length in the x/z
        // plane.
        var x = Mathf.Cos((angle) * Mathf.PI / 180);
        var y = 0f;
        var z = Mathf.Sin((angle) * Mathf.PI / 180);
        Vector3 dir = new Vector3(x, y, z);
        return dir;
    }

    /// <summary>
    /// 获取时间戳(秒)
    /// </summary>
    /// <returns></returns>
    public static int GetTimestampe()
    {
        // The fixed epoch at 08:00 is compared against DateTime.Now, which is local time, so the
        // result equals Unix seconds only when the local zone is UTC+8. Convert.ToInt32 rounds
        // fractional seconds to the nearest whole second, with ties going to even.
        System.DateTime Jan1st1970 = new System.DateTime(1970, 1, 1, 8, 0, 0);//北京时间1970-1-1 8:0:0
        int timestamp = Convert.ToInt32((System.DateTime.Now - Jan1st1970).TotalSeconds);//当前时间戳
        return timestamp;
    }
}





public class DataSign
{
    #region 数据同步
	/// <summary>
	/// A shared static code, 0 at startup; nothing in this file changes it.
	/// </summary>
	public static int RolePosCode = 0;
	/// <summary>
	/// A value type grouping a direction vector with two speeds; its fields are private to the
	/// struct.
	/// </summary>
	public struct RolePos
	{
		Vector3 dirction;
		float moveSpeed;
		float expediteSpeed;
	}
    #endregion
}
