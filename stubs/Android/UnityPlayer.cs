// Stand-in for com.unity3d.player.UnityPlayer on the phone: currentActivity (the game's activity)
// and UnitySendMessage, by which the Java side answers the game: SendMessage on the named object.
using UnityEngine;

namespace Android
{
    public class UnityPlayer
    {
        public const string ClassName = "com.unity3d.player.UnityPlayer";

        public UnityPlayerActivity currentActivity = new UnityPlayerActivity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null) Debug.LogError("UnitySendMessage: object " + objectName + " not found");
            else go.SendMessage(methodName, message);
        }
    }
}
