using System;
using System.IO;
using System.Reflection;
using com.unity3d.player;
using Device;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh engine, a fresh device and no project singletons.
/// </summary>
public abstract class AppTest : IDisposable
{
    protected AppTest()
    {
        Engine.Reset();
        Engine.persistentDataPath = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
        ForgetSingletons();
        UnityPlayer.currentActivity = new VideoActivity();
        // Statics of the app that outlive a launch.
        UserData.clearUserInfo();
        VelbebexData.HMD = BaseAPI.hmdType.unknown;
        IOSAPI.FlyScreenMark = 0;
        IOSAPI.FlyScreenUrl = string.Empty;
    }

    public virtual void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(Engine.persistentDataPath)) Directory.Delete(Engine.persistentDataPath, true);
    }

    protected static VideoActivity Device { get { return UnityPlayer.currentActivity; } }

    /// <summary>Runs frames until the condition holds; fails after the given count.</summary>
    protected static void RunUntil(Func<bool> condition, int frames = 1000)
    {
        for (int i = 0; i < frames; i++)
        {
            if (condition()) return;
            Engine.Frame();
            System.Threading.Thread.Sleep(2);
        }
        Assert.True(condition(), "condition not reached in " + frames + " frames");
    }

    /// <summary>Runs frames as RunUntil does, for what must not change meanwhile.</summary>
    protected static void RunFor(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(2);
        }
    }

    // SingleTon<T>, SingletonForInstance<T> and the native bridge keep statics between tests.
    protected static void ForgetSingletons()
    {
        foreach (Type t in typeof(SceneManager).Assembly.GetTypes())
        {
            if (t.ContainsGenericParameters) continue;
            foreach (Type generic in new[] { typeof(SingleTon<>), typeof(SingletonForInstance<>) })
            {
                Type closed;
                try { closed = generic.MakeGenericType(t); }
                catch (ArgumentException) { continue; }
                FieldInfo f = closed.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic);
                if (f != null) f.SetValue(null, null);
            }
        }
        typeof(SDKNative.DeviceAPI).GetField("api", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        PicoUnityActivity.callNativeObject = null;
    }
}
