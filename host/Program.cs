// The start: does the engine's part of running the app and no more. It registers the scenes, sets the
// Android platform, hands the launch action to the device stand-in and runs frames until the app quits
// or the frame count is reached.
//   dotnet run --project host -- [action] [frames]
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        string action = args.Length > 0 ? args[0] : "0";
        int frames = args.Length > 1 ? int.Parse(args[1]) : int.MaxValue;
        Scenes.Start(action);
        for (int i = 0; i < frames && !Engine.quitRequested; i++)
        {
            Engine.Frame();
            Thread.Sleep(TimeSpan.FromSeconds(Engine.deltaTime / 4));
        }
        return 0;
    }
}
