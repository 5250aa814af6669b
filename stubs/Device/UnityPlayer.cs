// Stand-in for the Android side's com.unity3d.player.UnityPlayer: it holds the app's activity (the device
// stand-in, VideoActivity) and delivers UnitySendMessage to a named GameObject on the main loop.
// Not Unity's code.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static Device.VideoActivity currentActivity = new Device.VideoActivity();

        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            Engine.Post(() =>
            {
                GameObject target = GameObject.Find(gameObjectName);
                if (target == null)
                {
                    Debug.LogWarning("UnitySendMessage: no GameObject " + gameObjectName + " for " + methodName);
                    return;
                }
                target.SendMessage(methodName, message, SendMessageOptions.DontRequireReceiver);
            });
        }
    }
}
