// Stand-in for the DataEye analytics SDK (DCAgent, DCAccount, DCCoin, DCItem, DCVirtualCurrency,
// DCTask, DCLevels, DCEvent), with the members the game calls. Nothing leaves the machine: the
// SDK keeps what it was told in DCAgent.Told, one line a call such as
// "DCEvent.onEvent(id, {key: value})", and writes each line to the log. The game's enums
// (DCGender, DCAccountType, DCTaskType) come in as System.Enum.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DCAgent
{
    /// <summary>What the SDK was told, one line a call.</summary>
    public static List<string> Told = new List<string>();

    static readonly DCAgent s_Instance = new DCAgent();

    internal static void Tell(string call, params object[] args)
    {
        string line = call + "(" + string.Join(", ", args.Select(Text)) + ")";
        Told.Add(line);
        Console.WriteLine("DataEye: " + line);
    }

    static string Text(object arg)
    {
        var map = arg as Dictionary<string, string>;
        if (map != null) return "{" + string.Join(", ", map.Select(kv => kv.Key + ": " + kv.Value)) + "}";
        return arg == null ? "null" : arg.ToString();
    }

    public static DCAgent getInstance() { return s_Instance; }
    public static void setVersion(string version) { Tell("DCAgent.setVersion", version); }
    public static void setDebugMode(bool debug) { Tell("DCAgent.setDebugMode", debug); }
    public void initWithAppIdAndChannelId(string appId, string channelId) { Tell("DCAgent.initWithAppIdAndChannelId", appId, channelId); }
    public static void onKillProcessOrExit() { Tell("DCAgent.onKillProcessOrExit"); }

    /// <summary>The device's user id at DataEye: the same on every start.</summary>
    public static string getUID() { return SystemInfo.deviceUniqueIdentifier; }
}

public class DCAccount
{
    public static void setAge(int age) { DCAgent.Tell("DCAccount.setAge", age); }
    public static void setGender(Enum gender) { DCAgent.Tell("DCAccount.setGender", gender); }
    public static void setAccountType(Enum type) { DCAgent.Tell("DCAccount.setAccountType", type); }
    public static void setGameServer(string server) { DCAgent.Tell("DCAccount.setGameServer", server); }
    public static void setLevel(int level) { DCAgent.Tell("DCAccount.setLevel", level); }
}

public class DCCoin
{
    public static void gain(string reason, string coinType, long gain, long left) { DCAgent.Tell("DCCoin.gain", reason, coinType, gain, left); }
    public static void lost(string reason, string coinType, long lost, long left) { DCAgent.Tell("DCCoin.lost", reason, coinType, lost, left); }
}

public class DCItem
{
    public static void buy(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint)
    {
        DCAgent.Tell("DCItem.buy", itemId, itemType, itemCount, virtualCurrency, currencyType, consumePoint);
    }

    public static void get(string itemId, string itemType, int itemCount, string reason) { DCAgent.Tell("DCItem.get", itemId, itemType, itemCount, reason); }
    public static void consume(string itemId, string itemType, int itemCount, string reason) { DCAgent.Tell("DCItem.consume", itemId, itemType, itemCount, reason); }
}

public class DCVirtualCurrency
{
    public static void paymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType)
    {
        DCAgent.Tell("DCVirtualCurrency.paymentSuccess", orderId, iapId, currencyAmount, currencyType, paymentType);
    }
}

public class DCTask
{
    public static void begin(string taskId, Enum type) { DCAgent.Tell("DCTask.begin", taskId, type); }
    public static void complete(string taskId) { DCAgent.Tell("DCTask.complete", taskId); }
    public static void fail(string taskId, string reason) { DCAgent.Tell("DCTask.fail", taskId, reason); }
}

public class DCLevels
{
    public static void begin(string levelId) { DCAgent.Tell("DCLevels.begin", levelId); }
    public static void complete(string levelId) { DCAgent.Tell("DCLevels.complete", levelId); }
    public static void fail(string levelId, string reason) { DCAgent.Tell("DCLevels.fail", levelId, reason); }
}

public class DCEvent
{
    public static void onEvent(string eventId) { DCAgent.Tell("DCEvent.onEvent", eventId); }
    public static void onEvent(string eventId, Dictionary<string, string> map) { DCAgent.Tell("DCEvent.onEvent", eventId, map); }
    public static void onEvent(string eventId, string label) { DCAgent.Tell("DCEvent.onEvent", eventId, label); }
    public static void onEventCount(string eventId, int count) { DCAgent.Tell("DCEvent.onEventCount", eventId, count); }
    public static void onEventDuration(string eventId, Dictionary<string, string> map, long duration) { DCAgent.Tell("DCEvent.onEventDuration", eventId, map, duration); }
    public static void onEventDuration(string eventId, string label, long duration) { DCAgent.Tell("DCEvent.onEventDuration", eventId, label, duration); }
    public static void onEventBegin(string eventId) { DCAgent.Tell("DCEvent.onEventBegin", eventId); }
    public static void onEventEnd(string eventId) { DCAgent.Tell("DCEvent.onEventEnd", eventId); }
}
