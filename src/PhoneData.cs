/*
 * Keeps device and SDK details in static string fields. They hold either fixed test values from
 * initCeShi or values read from a JSON string by setPhoneData. getPhoneData writes the same 19
 * keys back out as JSON, so its output can be fed back into setPhoneData. initCeShi also sets
 * several MyData identity fields, while setPhoneData changes only MyData.merchant.
 */
using UnityEngine;
using LitJson;


public class PhoneData {
    public static string sdkid, cpid, appid, sdktype, sdkversion, channelid, packageName, versionCode, versionName, appName;
    public static string mac, imei, imsi, operator1, androidId, model, level, version, screensize;
    public static void initCeShi()
    {
        sdkid = "1.0";
        cpid = "c001";
        appid = "100";
        sdktype = "uk";
        sdkversion = "1.0";
        channelid = "0";
        packageName = "com.fenvovex.zhuzhuxia";
        versionCode = "1";
        versionName = "1.0";
        appName = "zzx-qhdmx";
        mac = "00:00:5e:00:53:01";
        imei = string.Empty;
        imsi = string.Empty;
        operator1 = "cm";
        androidId = "null";
        model = "dev的电脑";
        level = string.Empty;
        version = string.Empty;
        screensize = "1920x1080";
        // myUid takes the Unity device identifier; the other MyData values are fixed.
        MyData.myUid = SystemInfo.deviceUniqueIdentifier;
        MyData.gameUid = "18";
        MyData.gameCid = "10051";
        MyData.gameVer = "1.0";
        MyData.merchant = "cm";
        Debug.Log("SystemInfo.deviceUniqueIdentifier==" + SystemInfo.deviceUniqueIdentifier + " SystemInfo.deviceModel=" + SystemInfo.deviceModel);

    }
    public static void setPhoneData(string jsonString)
    {
        try
        {
            // A malformed string or a missing key jumps to the catch. Fields assigned before that
            // key keep their new values and later ones keep their old, so bad input can leave a
            // mix.
            JsonData jsonD = LitJson.JsonMapper.ToObject(jsonString);

            sdkid = jsonD["sdkid"].ToString();
            cpid = jsonD["cpid"].ToString();
            appid = jsonD["appid"].ToString();
            sdktype = jsonD["sdktype"].ToString();
            sdkversion = jsonD["sdkversion"].ToString();
            channelid = jsonD["channelid"].ToString();
            packageName = jsonD["packageName"].ToString();
            versionCode = jsonD["versionCode"].ToString();
            versionName = jsonD["versionName"].ToString();
            appName = jsonD["appName"].ToString();
            mac = jsonD["mac"].ToString();
            imei = jsonD["imei"].ToString();
            imsi = jsonD["imsi"].ToString();
            operator1 = jsonD["operator1"].ToString();
            androidId = jsonD["androidId"].ToString();
            model = jsonD["model"].ToString();
            level = jsonD["level"].ToString();
            version = jsonD["version"].ToString();
            screensize = jsonD["screensize"].ToString();

            // merchant is copied last, so it changes only when every key was read.
            MyData.merchant = operator1;

        }
        catch(System.Exception error){
            // Errors are logged, not rethrown, so callers cannot tell whether parsing succeeded.
            Debug.LogError("setPhoneData=>error:=>" + error);
        }
    }
    public static string getPhoneData()
    {
        string mRes = string.Empty;

        // A new JsonData is built on each call, so callers never share it with one another or with
        // the static fields.
        JsonData json = new JsonData();
        json["sdkid"] = sdkid;
        json["cpid"] = cpid;
        json["appid"] = appid;
        json["sdktype"] = sdktype;
        json["sdkversion"] = sdkversion;
        json["channelid"] = channelid;
        json["packageName"] = packageName;
        json["versionCode"] = versionCode;
        json["versionName"] = versionName;
        json["appName"] = appName;
        json["mac"] = mac;
        json["imei"] = imei;
        json["imsi"] = imsi;
        json["operator1"] = operator1;
        json["androidId"] = androidId;
        json["model"] = model;
        json["level"] = level;
        json["version"] = version;
        json["screensize"] = screensize;

        mRes = json.ToJson();

        return mRes;
    }
}
