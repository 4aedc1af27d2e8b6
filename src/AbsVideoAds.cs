/*
 * Lazily created singleton for video ads. It tracks whether a video is ready, keeps a count per
 * key, and records the id being shown. It asks the Android activity to play a video by that id.
 * Subclasses supply each key's maximum count and decide how to reset and reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbsVideoAds<T> where T : new()
{
    /// <summary>
    /// There is one instance per closed type T, created by GetInstance on first use.
    /// </summary>
    private static T sInstance;
    private Dictionary<string, int> counts = new Dictionary<string, int>();
    protected string currentId;
    public bool isReady;

    public static T GetInstance()
    {
        if (sInstance == null)
        {
            sInstance = new T();
        }
        return sInstance;
    }

    public virtual void VideoReady()
    {
        isReady = true;
    }

    public virtual void VideoUnready()
    {
        isReady = false;
    }

    public virtual void ShowVideo(string id)
    {
        // Any failure of the Java call is logged and swallowed, and currentId is already set by
        // then.
        try
        {
            currentId = id;

            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("ShowVideo", id);
        }
        catch (Exception e)
        {
            Dev.Log.D(e);
        }
    }

    public virtual int GetCurrentCount(string key)
    {
        int count;
        // A key that was never set reads as 0.
        counts.TryGetValue(key, out count);
        return count;
    }

    public virtual void SetCurrentCount(string key, int count)
    {
        counts[key] = count;
    }

    public abstract int GetMaxCount(string key);

    public abstract void Reset();

    public abstract void Reward(string key);
}
