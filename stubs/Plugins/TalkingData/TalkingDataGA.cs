// Stands in for the TalkingData game analytics SDK: events are logged, nothing is sent.
using System.Collections.Generic;
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { Debug.Log("TalkingData start " + appId + " " + channelId); }
    public static void OnEnd() { Debug.Log("TalkingData end"); }

    public static void OnEvent(string actionId, Dictionary<string, object> parameters)
    {
        var s = "TalkingData event " + actionId;
        foreach (var p in parameters) s += " " + p.Key + "=" + p.Value;
        Debug.Log(s);
    }

    /// <summary>
    /// Here the device id is the host machine's name, whereas the SDK returns an identifier of its
    /// own.
    /// </summary>
    public static string GetDeviceId() { return System.Environment.MachineName; }
}

public class TDGAAccount
{
    public string accountId;

    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
        return new TDGAAccount { accountId = accountId };
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId) { Debug.Log("TalkingData mission begin " + missionId); }
    public static void OnCompleted(string missionId) { Debug.Log("TalkingData mission completed " + missionId); }
    public static void OnFailed(string missionId, string cause) { Debug.Log("TalkingData mission failed " + missionId + " " + cause); }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        Debug.Log("TalkingData charge request " + orderId + " " + iapId + " " + currencyAmount + currencyType + " " + virtualCurrencyAmount + " " + paymentType);
    }

    public static void OnChargeSuccess(string orderId) { Debug.Log("TalkingData charge success " + orderId); }
}
