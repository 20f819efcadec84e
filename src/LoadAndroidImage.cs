/*
 * Reads an image file from a local path, shows it as the head sprite, keeps its PNG bytes in a
 * static list keyed by file name, and uploads those bytes. getImage runs as a coroutine. After a
 * successful read it starts UpdataImage for display, encodes the texture to PNG, records the bytes
 * through addAndroidHead, then posts them through upDataImageToServers. Later, saveAndroidHead
 * passes the bytes matching an id to MyHttp.downLoad under a new name and drops them from the
 * list.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


public class LoadAndroidImage : MonoBehaviour
{
    public static LoadAndroidImage instance;
    /// <summary>
    /// Static, so it is shared across scene loads and instances; Awake clears it so entries from an
    /// earlier instance are discarded.
    /// </summary>
    public static List<readAndroidHeadData> list_head = new List<readAndroidHeadData>();//已经下载完毕用户上传的图片。但是还没有请求服务器。
    public class readAndroidHeadData
    {
        public string idName;
        public byte[] bytes;

        public readAndroidHeadData(string idName, byte[] bytes)
        {
            this.idName = idName;
            this.bytes = bytes;
        }
    }
    public void Awake()
    {
        // Whichever instance wakes last becomes the one reachable through instance.
        instance = this;
        list_head.Clear();//先清空下载的图片请求
    }

    public IEnumerator getImage(string path)
    {
        string tmpPath1 = path;
        string filePath = "file://" + DealString(tmpPath1);

        //**********************字符串处理

        Debug.Log("开始读取图片信息------filePath-----------" + filePath);


        WWW www = new WWW(filePath);

        yield return www;

        // On failure the error is only logged; nothing is displayed, stored or uploaded.
        if (www != null && string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = www.texture;

            Debug.Log("读取到图片信息-----------------");

            // Display runs in its own coroutine, so PNG encoding and the upload continue in this
            // same frame without waiting for it.
            StartCoroutine(UpdataImage(tex));

            Debug.Log("转化完毕到图片信息-----------------");

            //*******在存储一份bytes数组
            byte[] bytes = tex.EncodeToPNG();
            // The key comes from the raw path argument. The same key is sent as iconid and is what
            // saveAndroidHead later matches against.
            string iconID = getIconName(path);
            addAndroidHead(iconID, bytes);
            //*******在存储一份bytes数组

            //******上传服务
            upDataImageToServers(bytes, iconID);
            //******上传服务
        }
        else
        {
            Debug.Log("www.error======" + www.error);
        }


    }
    /// <summary>
    /// 图片上传到服务器
    /// </summary>
    /// <param name="b"></param>
    void upDataImageToServers(byte[] b, string iconID)
    {
        WWWForm paramDic = new WWWForm();
        // The suid comes from the current login data, so this needs a completed login.
        paramDic.AddField("suid", LoginManage.Instant.loginData.suid);
        paramDic.AddField("iconid", iconID);
        paramDic.AddBinaryData("bytes", b);
        StartCoroutine(MyHttp.Instance.SendIconInfo(LoginManage.Instant.loginData.suid, paramDic));
    }
    //获取文件名称，供上传服务器时用
    public string getIconName(string newPath)
    {
        // For "/sdcard/a/head01.png", start=9 and end=16, which gives "head01". With no '/', start
        // is -1 and the name begins at index 0. The path must contain a '.' after its
        // last '/', or Substring gets a negative length and throws.
        int start = newPath.LastIndexOf("/");
        int end = newPath.LastIndexOf(".");
        Debug.Log("newPath=" + newPath + "   start=" + start + " end=" + end);
        string name = newPath.Substring(start + 1, end - (start + 1));
        Debug.Log("name=" + name + "   start=" + start + " end=" + end);
        return name;
    }

    //文本字符串处理
    public string DealString(string str)
    {
        str = str.Replace(@"\", @"/");
        return str;
    }

    IEnumerator UpdataImage(Texture2D texture)
    {

        Debug.Log("开始转化为精灵Start");

        Sprite newSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

        setUIHead(newSprite);

        Debug.Log("开始转化为精灵end");

        // The unload of unused assets waits a short delay after the sprite is handed to the UI.
        yield return new WaitForSeconds(0.01f);

        Resources.UnloadUnusedAssets();

    }


    /// <summary>
    /// 获取到路径，设置头像
    /// </summary>
    /// <param name="sprite"></param>
    void setUIHead(Sprite sprite)
    {
        xiugaitouxiangScript.Instance.xuanquchenggong(sprite);
    }



    //保存下载好的图片文件
    public void saveAndroidHead(string idName,string newName)
    {
        // The i-- after RemoveAt re-checks the entry that shifted into index i, so every entry
        // with this id is saved and removed; two duplicates are both written under newName.
        for (int i = 0; i < list_head.Count; i++)
        {
            if (idName.Equals(list_head[i].idName))
            {
                MyHttp.downLoad(newName, list_head[i].bytes);
                list_head.RemoveAt(i);
                i--;
            }

        }
    }

    public void addAndroidHead(string idName,byte[] bytes)
    {
        LoadAndroidImage.readAndroidHeadData item = new LoadAndroidImage.readAndroidHeadData(idName, bytes);
        LoadAndroidImage.list_head.Add(item);
    }
}
