// Stand-in for the stand-alone player's native objects (Java package com.dralavik.picowing): the surface
// that takes the decoded frames (VRSurface), the media player (VRPlayerInMediaPlayer) and its event callback
// (MediaPlayerEvent). They record what they are asked in the device's calls. The player's length is the
// device's video duration (DEVICE_VIDEO_DURATION); its time moves on with the frame clock while it plays, and
// it sends its events to the object named by setPositionObject (CallbackMedaiPlayerEvent: 260 playing,
// 261 paused, 262 stopped, 265 end reached). Nothing is decoded or drawn. Not the device's code.
using System;
using com.unity3d.player;
using UnityEngine;

namespace com.dralavik.picowing
{
    public class VRSurface
    {
        public void init() { Picowing.Record("VRSurface.init"); }
        public int getTextureId() { return 1; }
        public void updateTexImage() { }
        public void releaseVRSurface() { Picowing.Record("VRSurface.releaseVRSurface"); }
    }

    public class MediaPlayerEvent
    {
        public void initEventCallback() { Picowing.Record("MediaPlayerEvent.initEventCallback"); }
        public void releaseEventCallback() { Picowing.Record("MediaPlayerEvent.releaseEventCallback"); }
    }

    public class VRPlayerInMediaPlayer
    {
        // The player's states, as getPlayerState numbers them.
        public const int Idle = 0, Opening = 1, Playing = 3, Paused = 4, Stopped = 5, Ended = 6;

        public string uri;
        public string positionObject;
        public int state;
        public long length;
        long time;
        float since;

        public void initMediaPlayer(AndroidJavaObject activity, string uri, AndroidJavaObject surface)
        {
            Picowing.Record("VRPlayerInMediaPlayer.initMediaPlayer", uri);
            this.uri = uri;
            length = UnityPlayer.currentActivity.duration * 1000L;
            time = 0;
            state = Opening;
        }

        public void setPositionObject(string name) { Picowing.Record("VRPlayerInMediaPlayer.setPositionObject", name); positionObject = name; }
        public int getPlayerState() { getTime(); return state; }
        public long getLength() { return length; }

        /// <summary>In milliseconds; the end is reached when it comes to the length.</summary>
        public long getTime()
        {
            if (state == Playing)
            {
                time = Math.Min(length, time + (long)((Time.time - since) * 1000));
                since = Time.time;
                if (time >= length)
                {
                    state = Ended;
                    Send(265);
                }
            }
            return time;
        }

        public void setTime(long value)
        {
            Picowing.Record("VRPlayerInMediaPlayer.setTime", value);
            getTime();
            time = Math.Max(0, Math.Min(value, length));
        }

        public void play()
        {
            Picowing.Record("VRPlayerInMediaPlayer.play");
            if (state == Ended) time = 0;
            Run();
        }

        public void pause()
        {
            Picowing.Record("VRPlayerInMediaPlayer.pause");
            getTime();
            if (state != Playing) return;
            state = Paused;
            Send(261);
        }

        public void resume()
        {
            Picowing.Record("VRPlayerInMediaPlayer.resume");
            if (state == Paused) Run();
        }

        public void forward(long step) { Picowing.Record("VRPlayerInMediaPlayer.forward", step); setTime(getTime() + step); }
        public void backward(long step) { Picowing.Record("VRPlayerInMediaPlayer.backward", step); setTime(getTime() - step); }

        public void stop()
        {
            Picowing.Record("VRPlayerInMediaPlayer.stop");
            getTime();
            state = Stopped;
            Send(262);
        }

        public void releaseMediaPlayer() { Picowing.Record("VRPlayerInMediaPlayer.releaseMediaPlayer"); state = Idle; }

        void Run()
        {
            state = Playing;
            since = Time.time;
            Send(260);
        }

        void Send(int playerEvent)
        {
            if (positionObject != null) UnityPlayer.UnitySendMessage(positionObject, "CallbackMedaiPlayerEvent", playerEvent.ToString());
        }
    }

    static class Picowing
    {
        public static void Record(string name, params object[] args)
        {
            UnityPlayer.currentActivity.calls.Add(name + "(" + string.Join(", ", args) + ")");
        }
    }
}
