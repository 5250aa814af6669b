// Stand-in for the headset SDK under its other name (DralaVikManager, DralaVikAndroidDevice,
// DralaVikEyeManager, in the global namespace): the SDK singleton with the head pose and the current
// device, whose activity is the Java activity reached through the engine's Java bridge. Not the SDK's
// code.
using UnityEngine;

public class DralaVikManager : MonoBehaviour
{
    static DralaVikManager sdk;

    public DralaVikPose headPose = new DralaVikPose();
    public DralaVikAndroidDevice currentDevice = new DralaVikAndroidDevice();

    /// <summary>The manager in the scene, made on first use if there is none.</summary>
    public static DralaVikManager SDK
    {
        get
        {
            if (sdk == null) sdk = FindObjectOfType<DralaVikManager>();
            if (sdk == null) sdk = new GameObject("DralaVikManager").AddComponent<DralaVikManager>();
            return sdk;
        }
    }
}

/// <summary>The head's pose; a test may set Orientation.</summary>
public class DralaVikPose
{
    public Quaternion Orientation = Quaternion.identity;
}

public class DralaVikAndroidDevice
{
    AndroidJavaObject javaActivity;

    /// <summary>The Unity player's current activity, fetched on Android on first use; null when the Java
    /// side has no such class. A test may set it.</summary>
    public AndroidJavaObject activity
    {
        get
        {
            if (javaActivity == null && Application.platform == RuntimePlatform.Android)
            {
                try
                {
                    javaActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
                }
                catch (AndroidJavaException e)
                {
                    Debug.LogError("DralaVikAndroidDevice: " + e.Message);
                }
            }
            return javaActivity;
        }
        set { javaActivity = value; }
    }
}

public class DralaVikEyeManager : MonoBehaviour
{
}
