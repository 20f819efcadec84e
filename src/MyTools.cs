/*
 * Static helpers: load a text file from the download folder with a fallback to Resources, read and
 * write files, split text into lines or integers, and test whether a point lies inside a box.
 */
using System;
using UnityEngine;
using System.IO;

public class MyTools
{
    static string text = string.Empty;
    public static string loadTxt(string fileName)
    {
        string str1 = string.Empty;
        Debug.Log("loadTxt=>" + FrameworkInit.downPath + fileName + ".txt");
        // The path is plain concatenation, so downPath must already end with a separator.
        if (File.Exists(FrameworkInit.downPath + fileName + ".txt"))//下载路径下没有这个剧本时 读取工程自带的剧本
        {
            str1 = LoadFileTxt(FrameworkInit.downPath + fileName + ".txt");
            Debug.Log(FrameworkInit.downPath + fileName + ".txt 外部读取完毕");
        }
        else
        {
            string path = "Data/" + fileName;

            // Resources.Load takes the path without extension. A missing asset yields null, and
            // the .text access below then throws.
            TextAsset item1 = (TextAsset)Resources.Load(path, typeof(TextAsset));

            // Only the built-in copy is trimmed; the external file is returned exactly as read.
            str1 = item1.text.Trim();
            Debug.Log("fileName=/Resources/Data/" + fileName + ".txt 内部读取完毕");

        }
        return str1;
    }

    public static string LoadFileTxt(string path)
    {
        string s = string.Empty;
        // Any exception is only logged, and the method returns whatever s held, usually the empty
        // string.
        try
        {
            StreamReader sr = null;
            sr = File.OpenText(path);
            s = sr.ReadToEnd();

            Debug.LogError("MyTools=>line = " + s);
            sr.Close();
            sr.Dispose();

        }
        catch (Exception)
        {
            Debug.LogError("MyTools=>LoadFileTxtErr = " + s);
        }
        return s;
    }

   

    public static void saveTxt(string path, string text)
    {
        // FileMode.Create truncates an existing file or creates a new one.
        FileStream fs = new FileStream(path, FileMode.Create);
        StreamWriter sw = new StreamWriter(fs);
        sw.Write(text);
        sw.Flush();
        sw.Close();
        fs.Close();
    }

    public static string[] splitTxt(string txt)
    {
        string[] line1 = null;
        // The text is trimmed and then split on '\n' only, so "a\r\nb" gives "a\r" and "b".
        line1 = txt.Trim().Split(new char[1] { '\n' });
        return line1;
    }

    public static bool collisions(Vector3 aPoint, Vector3 aBox, Vector3 bPoint)
    {
        bool result = false;
        // Inclusive test against an axis-aligned box, with aBox as its full size: centre 0 and
        // size 2 accept x from -1 to 1.
        if (bPoint.x >= (aPoint.x - aBox.x / 2f) && bPoint.x <= (aPoint.x + aBox.x / 2f) && bPoint.y >= (aPoint.y - aBox.y / 2f) && bPoint.y <= (aPoint.y + aBox.y / 2f) && bPoint.z >= (aPoint.z - aBox.z / 2f) && bPoint.z <= (aPoint.z + aBox.z / 2f))
        {
            result = true;
        }
        return result;
    }
    public static int[] getArrayInt(string txt, char split = ',')
    {
        string[] strArr = txt.Split(split);
        int[] intArr = new int[strArr.Length];
        for (int i = 0; i < strArr.Length; i++)
        {
            // int.Parse throws on an empty or non-numeric piece; "1,,2" fails on the empty middle
            // element.
            intArr[i] = int.Parse(strArr[i]);
        }
        return intArr;
    }
}
