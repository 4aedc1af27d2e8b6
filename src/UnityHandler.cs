/*
 * Each message method turns the device's string into a typed value and raises the matching event.
 * Handle parses an enum name, PurchaseSuccess parses an integer, and the six video methods pass
 * the id through unchanged. An event with no subscriber is skipped, and Clear drops the
 * subscribers of all eight events at once.
 */
using System;
using UnityEngine;

/// <summary>
/// 接收Android端的消息：设备以方法名调用，参数为一个字符串
/// </summary>
public class UnityHandler : MonoBehaviour
{
    public enum Message { QUIT, PAUSE, RESUME, FULLSCREEN_CLOSED }

    public event Action<Message> onHandle;
    public event Action<int> onPurchaseSuccess;
    public event Action<string> onVideoCompleted;
    public event Action<string> onVideoStarted;
    public event Action<string> onVideoShow;
    public event Action<string> onVideoHide;
    public event Action<string> onVideoFetchCompleted;
    public event Action<string> onVideoFetchFailed;

    public void Clear()
    {
        onHandle = null;
        onPurchaseSuccess = null;
        onVideoCompleted = onVideoStarted = onVideoShow = onVideoHide = onVideoFetchCompleted = onVideoFetchFailed = null;
    }

    public void Handle(string message)
    {
        // Enum.Parse is case-sensitive here: "PAUSE" works, while "pause" or an unknown name
        // throws ArgumentException.
        onHandle?.Invoke((Message)Enum.Parse(typeof(Message), message));
    }

    public void PurchaseSuccess(string id)
    {
        // A non-numeric id such as "abc" makes int.Parse throw FormatException.
        onPurchaseSuccess?.Invoke(int.Parse(id));
    }

    public void VideoCompleted(string id)
    {
        onVideoCompleted?.Invoke(id);
    }

    public void VideoStarted(string id)
    {
        onVideoStarted?.Invoke(id);
    }

    public void VideoShow(string id)
    {
        onVideoShow?.Invoke(id);
    }

    public void VideoHide(string id)
    {
        onVideoHide?.Invoke(id);
    }

    public void VideoFetchCompleted(string id)
    {
        onVideoFetchCompleted?.Invoke(id);
    }

    public void VideoFetchFailed(string id)
    {
        onVideoFetchFailed?.Invoke(id);
    }
}
