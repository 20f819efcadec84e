/*
 * Keeps one static JsonData that gameDataToJsonData clears and returns, so every caller gets the
 * same emptied object.
 */
using LitJson;
using UnityEngine;

public class RawData  {
	private static string gold;
	private static  string lv;
	private static  string diamond;
	private static  string nickname;
	private static  string gameUid;
	private static  string uid;
	private static  string tag;
	private static  long ram;
	private static JsonData json = new JsonData();
	private static string channel;


    public static JsonData gameDataToJsonData()
    {
        // Clearing first drops whatever an earlier caller added, and any reference kept from a
        // previous call sees the change too.
        json.Clear();

        return json;
    }
	private static string getGameData(){
		string res = string.Empty;
		JsonData json = new JsonData();




		res = json.ToJson ();
		Debug.Log ("getGameData===>" + res);
		return res;
	}

	private static void setGameData(string tagData){
		JsonData jsonD = LitJson.JsonMapper.ToObject(tagData);

	}

    public static void jsonDataToGameData(JsonData jsonD)
    {

    }
}
